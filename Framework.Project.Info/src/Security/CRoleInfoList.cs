/*
 * Named list of roles that can tell whether a role name grants positive authority; its
 * constructors pass their arguments straight to the base list.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info.Security
{
    public class CRoleInfoList : CNamedObjectList<CRoleInfo>
    {
        public CRoleInfoList()
            : base()
        {
        }

        public CRoleInfoList(IEnumerable<CRoleInfo> collection)
            : base(collection)
        {
        }

        public CRoleInfoList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }

        public CRoleInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        /// <summary>
        /// An unknown name gives false, as does a role that is found but lacks PositiveAuthority.
        /// </summary>
        public bool HasPositiveAuthorityRole(string RoleName)
        {
            CRoleInfo LRoleInfo =this[RoleName];
            if ((LRoleInfo != null) && LRoleInfo.PositiveAuthority) return true;
            else return false;
        }
    }
}
