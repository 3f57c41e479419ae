/*
 * Carries the root report to report-list handlers, which return names through Reports; null lists
 * no names.
 */
using System;

namespace Framework.XtraReports {
  public class ReportSourceListEventArgs : EventArgs {
    protected DevExpress.XtraReports.UI.XtraReport FReport = null;
    protected string[] FReports = null;

    public ReportSourceListEventArgs(DevExpress.XtraReports.UI.XtraReport Report) {
      FReport = Report;
    }

    public DevExpress.XtraReports.UI.XtraReport Report { get { return FReport; } }

    public string[] Reports {
      get { return FReports; }
      set { FReports = value; }
    }
  }
}
