using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports;

namespace Framework.XtraReports {
  public class XRSubReportDesigner : XRSubreportDesigner {
  }
}
