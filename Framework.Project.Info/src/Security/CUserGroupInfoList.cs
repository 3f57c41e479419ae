/*
 * Named list of user groups whose Load first runs the base list load and then loads every group
 * the list holds at that point, including groups added by that load.
 */
namespace Framework.Project.Info.Security
{
    public class CUserGroupInfoList : CNamedObjectList<CUserGroupInfo>
    {
        public CUserGroupInfoList() : base() { }

        public CUserGroupInfoList(System.Collections.Generic.IEnumerable<CUserGroupInfo> collection) : base(collection) { }

        public CUserGroupInfoList(System.EventHandler OnLoadItems) : base(OnLoadItems) { }

        public CUserGroupInfoList(Framework.Utils.CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }

        public override void Load()
        {
            base.Load();
            foreach (CUserGroupInfo Item in this) Item.Load();
        }
    }
}
