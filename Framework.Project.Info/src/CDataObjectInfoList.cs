/*
 * Holds named data object infos and, on Load, runs the list's own loading and then loads each
 * item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CDataObjectInfoList<T> : CNamedObjectList<T> where T : CDataObjectInfo
    {
        public CDataObjectInfoList()
        {
        }

        public CDataObjectInfoList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public CDataObjectInfoList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }

        public CDataObjectInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        /// <summary>
        /// Items are loaded after base.Load, one by one in list order.
        /// </summary>
        public override void Load()
        {
            base.Load();

            foreach(T Item in this)
                Item.Load();
        }
    }
}
