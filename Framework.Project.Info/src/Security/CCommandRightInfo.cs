/*
 * Holds security right types: a command right, a part form button right, and a list of right
 * dependencies that resolves access to a target object. The dependency list picks out the entries
 * for the target and combines their answers: for access levels the lowest result wins, and for
 * accessibility the first accessible answer wins.
 */
namespace Framework.Project.Info.Security
{
    public class CCommandRightInfo : CAccessibleCompanyPeriodRightInfo<CCommandInfo>
    {
        public CCommandRightInfo() : base() { }
    }

    public class CRightDependencyInfoList : CAutoLoadList<CRightDependencyInfo>
    {
        public CRightDependencyInfoList() : base() { }

        public CRightDependencyInfoList(System.Collections.Generic.IEnumerable<CRightDependencyInfo> collection) : base(collection) { }

        public CRightDependencyInfoList(System.EventHandler OnLoadItems) : base(OnLoadItems) { }

        public CRightDependencyInfoList(Framework.Utils.CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }

        /// <summary>
        /// Every entry whose TargetObject equals the given object is collected in list order; if
        /// none matches, the array is empty.
        /// </summary>
        public CRightDependencyInfo[] GetByTargetObject(CNamedObject TargetObject)
        {
            System.Collections.Generic.List<CRightDependencyInfo> Result = new System.Collections.Generic.List<CRightDependencyInfo>();
            foreach (CRightDependencyInfo Item in this)
                if (Item.TargetObject == TargetObject) Result.Add(Item);
            return Result.ToArray();
        }

        public CListAccessLevel GetAccessLevel(CNamedObject TargetObject, CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, CListAccessLevel DefaultAccessLevel, bool ForUserAccess, ref bool Found)
        {
            CRightDependencyInfo[] List = GetByTargetObject(TargetObject);
            // Found tells the caller whether any dependency applies; when none does, the passed
            // default comes back unchanged.
            Found = List.Length > 0;
            if (Found)
            {
                foreach (CRightDependencyInfo Item in List)
                {
                    CListAccessLevel Level = Item.GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, DefaultAccessLevel, ForUserAccess);
                    // The lowest enum value wins: the running level starts at the default and each
                    // dependency can only lower it, e.g. a default of 3 with results 2 and 4 ends
                    // at 2.
                    if (Level < DefaultAccessLevel) DefaultAccessLevel = Level;
                }
            }
            return DefaultAccessLevel;
        }

        public CObjectAccessible GetAcessible(CNamedObject TargetObject, CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, CObjectAccessible DefaultAccessible, bool ForUserAccess, ref bool Found)
        {
            CRightDependencyInfo[] List = GetByTargetObject(TargetObject);
            Found = List.Length > 0;
            if (Found)
            {
                // One accessible answer grants access at once; otherwise the default is returned,
                // even when every dependency answered with something else.
                foreach (CRightDependencyInfo Item in List)
                    if (Item.GetAccessible(UserInfo, CompanyInfo, PeriodInfo, DefaultAccessible, ForUserAccess) == CObjectAccessible.Accessible) return CObjectAccessible.Accessible;
            }
            return DefaultAccessible;
        }
    }
    
    public class CPartFormButtonRightInfo : CAccessibleObjectRightInfo
    {
        public CPartFormButtonInfo ButtonInfo
        {
            get { return FButtonInfo; }
            set { FButtonInfo = value; }
        }
        protected CPartFormButtonInfo FButtonInfo = null;

        public CPartFormButtonRightInfo() : base() { }
    }
}
