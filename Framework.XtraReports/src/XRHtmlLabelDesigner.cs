/*
 * Label designer subclass that XRHtmlLabel names in its designer attributes.
 */
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;

namespace Framework.XtraReports {
  public class XRHtmlLabelDesigner : XRLabelDesigner {
  }
}
