/*
 * Subreport control that stores a report name chosen through ReportSourceEditor and exposes static
 * events for name changes and printing. ReportSource is hidden from the property grid.
 */
using System;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;
using System.Drawing.Design;
using System.ComponentModel;
using Framework.Globalization;
using System.Drawing;
using Framework.Utils;

namespace Framework.XtraReports {
  [ToolboxBitmap(typeof(XRSubReport), "XRSubReport.bmp")]
  [Designer("Framework.XtraReports.XRSubReportDesigner,Framework.XtraReports")]
  [ToolboxItem(true)]
  [XRDesigner("Framework.XtraReports.XRSubReportDesigner,Framework.XtraReports")]
  public class XRSubReport : DevExpress.XtraReports.UI.XRSubreport {
    protected string FReportName = "";

    public static event EventHandler OnSetReportName = null;

    [Editor(typeof(ReportSourceEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue("")]
    public string ReportName {
      get { return FReportName; }
      set {
        // Handlers run on every assignment, even when the value is unchanged.
        FReportName = value;
        if (OnSetReportName != null) OnSetReportName(this, EventArgs.Empty);
      }
    }

    [Browsable(false)]
    public new XtraReport ReportSource {
      get { return base.ReportSource; }
      set { base.ReportSource = value; }
    }

    /// <summary>
    /// Static and hiding the base event: its handlers fire for every instance, with the instance as
    /// sender, before base.OnBeforePrint runs.
    /// </summary>
    public static new event System.Drawing.Printing.PrintEventHandler BeforePrint = null;

    protected override void OnBeforePrint(System.Drawing.Printing.PrintEventArgs e) {
      if (BeforePrint != null) BeforePrint(this, e);
      base.OnBeforePrint(e);
    }
  }
}
