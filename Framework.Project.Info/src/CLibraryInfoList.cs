/*
 * Named list of library entries whose Load runs the base list load and then calls Load on each
 * library it holds, so loading the list also loads every entry.
 */
using System;
using System.Collections.Generic;

namespace Framework.Project.Info
{
    public class CLibraryInfoList : CNamedObjectList<CLibraryInfo>
    {
        public CLibraryInfoList() : base()
        {
        }

        public CLibraryInfoList(IEnumerable<CLibraryInfo> collection) : base(collection)
        {
        }

        public CLibraryInfoList(EventHandler OnLoadItems) : base(OnLoadItems)
        {
        }

        public CLibraryInfoList(Framework.Utils.CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems)
        {
        }
        
        public override void Load()
        {
            // Fills the list first so the loop below sees the loaded entries.
            base.Load();
            foreach (CLibraryInfo LInfo in this)
            {
                LInfo.Load();
            }
        }
    }
}
