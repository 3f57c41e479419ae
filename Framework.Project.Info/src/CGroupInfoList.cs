/*
 * Named list of group infos that can copy itself, item by item, into another list for a new owner.
 */
namespace Framework.Project.Info
{
    public class CGroupInfoList : CNamedObjectList<CGroupInfo>
    {
        public CGroupInfoList() : base() { }

        public CGroupInfoList(System.EventHandler OnLoadItems) : base(OnLoadItems) { }

        public CGroupInfoList(Framework.Utils.CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }

        public CGroupInfoList CopyTo(IProjectContainer Owner, CGroupInfoList Value)
        {
            // The target is emptied first, so copying replaces its contents rather than appending
            // to them.
            Value.Clear();
            foreach (CGroupInfo Item in this) Value.Add(Item.Copy(Owner, Value));
            // Parent links are rebuilt in a second pass once all copies exist, so each copy points
            // at a parent inside the target list, looked up by number; 0 means no parent.
            foreach (CGroupInfo Item in Value) if (Item.ParentGroupNo != 0) Item.ParentGroupInfo = Value.GetByNo(Item.ParentGroupNo);
            return Value;
        }

        public CGroupInfoList Copy(IProjectContainer Owner) { return CopyTo(Owner, new CGroupInfoList()); }
    }
}
