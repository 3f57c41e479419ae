// Stand-in for the report viewer/toolbar (DevExpress.XtraReports.Web) and the web chart control
// (DevExpress.XtraCharts.Web) of DevExpress, which are not served. The callers only name their types.
using System.Web.UI.WebControls;

namespace DevExpress.XtraReports.Web
{
	public class ReportViewer : WebControl { }

	public class ReportToolbar : WebControl { }
}

namespace DevExpress.XtraCharts.Web
{
	public class WebChartControl : WebControl { }
}
