/*
 * A self-loading list of part rights whose Load first fills the list through the base and then
 * loads each right it holds.
 */
using System;
using System.ServiceModel;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info.Security
{
    public class CPartRightInfoList : CAutoLoadList<CPartRightInfo>
    {
        public CPartRightInfoList()
            :
            base()
        {
        }

        public CPartRightInfoList(System.Collections.Generic.IEnumerable<CPartRightInfo> collection)
            : base(collection)
        {
        }

        public CPartRightInfoList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }

        public CPartRightInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        /// <summary>
        /// Runs after base.Load so that the rights added by the list's own handler are also loaded.
        /// </summary>
        public override void Load()
        {
            base.Load();
            foreach (CPartRightInfo PartRightInfo in this)
                PartRightInfo.Load();
        }
    }
}
