// Stand-in for the report designers of DevExpress XtraReports (DevExpress.XtraReports.Design), which are not served.
// Plain component designers with nothing of their own.
using System.ComponentModel.Design;

namespace DevExpress.XtraReports.Design
{
	public class XRControlDesigner : ComponentDesigner { }

	public class XRLabelDesigner : XRControlDesigner { }

	public class XRSubreportDesigner : XRControlDesigner { }
}
