/*
 * Reads and writes the Text of a report XRControl for callers that use this helper.
 */
using DevExpress.XtraReports.UI;

namespace Framework.XtraReports {
  public static partial class CXtraReportsHelper {
    public static string GetControlText(XRControl Control) {
      return Control.Text;
    }

    public static void SetControlText(XRControl Control, string Text) {
      Control.Text = Text;
    }
  }
}
