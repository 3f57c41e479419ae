/*
 * Property editor that shows a resizable drop-down list of report names. The names come from
 * handlers of the static OnGetReportSourceList event, which receive the edited control's root
 * report. Clicking an entry closes the drop-down, and the selected name becomes the new value.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraReports.UI;
using Framework.Utils;

namespace Framework.XtraReports {
  public delegate void ReportSourceListEventHandler(object sender, ReportSourceListEventArgs e);

  public class ReportSourceEditor : UITypeEditor {
    public static event ReportSourceListEventHandler OnGetReportSourceList = null;

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      return UITypeEditorEditStyle.DropDown;
    }

    public override bool IsDropDownResizable { get { return true; } }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      IWindowsFormsEditorService service = provider.
        GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
      if (service != null) {
        ListBox list = new ListBox();
        // The click handler reads the editor service back from Tag to close the drop-down.
        list.Tag = service;
        list.IntegralHeight = false;
        list.Click += new EventHandler(List_Click);
        if (OnGetReportSourceList != null) {
          // Assumes the edited instance is an XRControl. Without subscribers, the list stays
          // empty.
          ReportSourceListEventArgs RSListArgs = new ReportSourceListEventArgs((context.Instance as XRControl).RootReport);
          OnGetReportSourceList(this, RSListArgs);          
          if (RSListArgs.Reports != null) {
            foreach (string R in RSListArgs.Reports) {
              list.Items.Add(R);
              // Preselects the entry matching the current value, so closing without a click keeps
              // it.
              if ((value != null) && CUtils.InvariantCompare(R, value.ToString())) list.SelectedItem = R;
            }
          }
        }
        service.DropDownControl(list);
        if (list.SelectedItem != null) return list.SelectedItem;
      }
      // Without a selection or editor service, the base editor returns the value unchanged.
      return base.EditValue(context, provider, value);
    }

    protected void List_Click(object sender, EventArgs e) {
      ((sender as Control).Tag as IWindowsFormsEditorService).CloseDropDown();
    }

  }
}
