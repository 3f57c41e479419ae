/*
 * Keeps a named list of report infos. Load first runs the base list's load and then loads each
 * report it now contains, in list order.
 */
using System;
using System.Collections.Generic;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CReportInfoList : CNamedObjectList<CReportInfo>
    {
        public CReportInfoList()
        {
        }

        public CReportInfoList(IEnumerable<CReportInfo> collection) : base(collection)
        {
        }

        public CReportInfoList(EventHandler OnLoadItems) : base(OnLoadItems)
        {
        }

        public CReportInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems)
        {
        }

        public override void Load()
        {
            base.Load();
            // The loop walks the items that are present after base.Load returns.
            foreach (CReportInfo iReport in this)
                iReport.Load();
        }
    }
}
