/*
 * Keeps a list of data object rights; Load fills the list through the base class and then asks
 * each right to load its own data.
 */
using System;
using System.Collections.Generic;
using Framework.Utils;

namespace Framework.Project.Info.Security
{
    /// <summary>
    /// Loads the list, then loads every right in it.
    /// </summary>
    public class CDataObjectRightInfoList : CAutoLoadList<CDataObjectRightInfo>
    {
        public CDataObjectRightInfoList()
        {
        }

        public CDataObjectRightInfoList(IEnumerable<CDataObjectRightInfo> collection) : base(collection)
        {
        }

        public CDataObjectRightInfoList(EventHandler OnLoadItems) : base(OnLoadItems)
        {
        }

        public CDataObjectRightInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems)
        {
        }

        public override void Load()
        {
            base.Load();
            // This runs after base.Load, so it reaches only the rights the list loaded.
            foreach (CDataObjectRightInfo iItem in this)
                iItem.Load();
        }
    }
}
