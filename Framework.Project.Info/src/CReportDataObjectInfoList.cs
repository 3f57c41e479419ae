/*
 * Named list of report data objects whose Load and Clear reach down to the items: Load runs the
 * base load and then loads each item, and Clear clears each item before clearing the list.
 */
namespace Framework.Project.Info
{
    public class CReportDataObjectInfoList : CNamedObjectList<CReportDataObjectInfo>
    {
        public CReportDataObjectInfoList() : base() { }

        public CReportDataObjectInfoList(System.Collections.Generic.IEnumerable<CReportDataObjectInfo> collection) : base(collection) { }

        public CReportDataObjectInfoList(System.EventHandler OnLoadItems) : base(OnLoadItems) { }

        public CReportDataObjectInfoList(Framework.Utils.CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }

        public override void Load()
        {
            base.Load();
            foreach (CReportDataObjectInfo Item in this) Item.Load();
        }

        public override void Clear()
        {
            // Items are cleared first, while the list still holds them.
            foreach (CReportDataObjectInfo Item in List) Item.Clear();
            base.Clear();
        }
    }
}
