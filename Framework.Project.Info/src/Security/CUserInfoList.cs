/*
 * Named list of users whose Load first loads the list itself and then each user it holds.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info.Security
{
    public class CUserInfoList : CNamedObjectList<CUserInfo>
    {
        public CUserInfoList()
            : base()
        {
        }

        public CUserInfoList(IEnumerable<CUserInfo> collection)
            : base(collection)
        {
        }

        public CUserInfoList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }

        public CUserInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        /// <summary>
        /// The order matters: the base load fills the items before each user's own Load runs over
        /// them.
        /// </summary>
        public override void Load()
        {
            base.Load();
            foreach (CUserInfo LUserInfo in this)
                LUserInfo.Load();
        }
    }
}
