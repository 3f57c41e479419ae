/*
 * Label that adds CSS positioning and a background image to its HTML export. For non-static
 * positions, the cell's first content control is placed in a div positioned by HtmlLeft and
 * HtmlTop. That div sits inside a 1px-wide div with hidden overflow, on a cell set to 1px width.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting.HtmlExport.Controls;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;

namespace Framework.XtraReports {
  [ToolboxBitmap(typeof(XRHtmlLabel), "XRHtmlLabel.bmp")]
  [XRDesigner("Framework.XtraReports.XRHtmlLabelDesigner,Framework.XtraReports")]
  [Designer("Framework.XtraReports.XRHtmlLabelDesigner,Framework.XtraReports")]
  [ToolboxItem(true)]
  public class XRHtmlLabel : XRLabel {
    [DefaultValue(HtmlPosition.Static)]
    public HtmlPosition HtmlPosition { get; set; }

    [DefaultValue(typeof(Unit), "")]
    public Unit HtmlLeft { get; set; }

    [DefaultValue(typeof(Unit), "")]
    public Unit HtmlTop { get; set; }

    [DefaultValue("")]
    public string BackgroundImage { get; set; }

    [DefaultValue(RepeatType.NoRepeat)]
    public RepeatType ImageRepeatType { get; set; }

    protected override void OnHtmlItemCreated(HtmlEventArgs e) {
      base.OnHtmlItemCreated(e);
      if (HtmlPosition != HtmlPosition.Static) {
        DXHtmlGenericControl child = new DXHtmlGenericControl(DXHtmlTextWriterTag.Div);
        // Assumes the cell already holds at least one control.
        child.Controls.Add(e.ContentCell.Controls[0]);
        foreach (string str in e.ContentCell.Attributes.Keys) {
          child.Attributes[str] = e.ContentCell.Attributes[str];
        }
        foreach (string str2 in e.ContentCell.Style.Keys) {
          child.Style[str2] = e.ContentCell.Style[str2];
        }
        // Attributes and styles are copied to the div before the cell's are cleared, so that
        // styling now applies to the positioned div.
        e.ContentCell.Attributes.Clear();
        e.ContentCell.Style.Clear();
        // The enum name gives the CSS keyword, for example Absolute. An empty HtmlLeft or HtmlTop
        // writes no offset.
        child.Style["position"] = HtmlPosition.ToString();
        child.Style["overflow"] = "hidden";
        if (!(HtmlLeft.IsEmpty)) {
          child.Style["left"] = HtmlLeft.ToString();
        }
        if (!(HtmlTop.IsEmpty)) {
          child.Style["top"] = HtmlTop.ToString();
        }
        e.ContentCell.Width = new DXWebUnit(1.0, DXWebUnitType.Pixel);
        DXHtmlGenericControl control2 = new DXHtmlGenericControl(DXHtmlTextWriterTag.Div);
        control2.Style["width"] = "1px";
        control2.Style["overflow"] = "hidden";
        control2.Controls.Add(child);
        e.ContentCell.Controls.Add(control2);
      }
      if (!(string.IsNullOrEmpty(this.BackgroundImage))) {
        e.ContentCell.Style["background-image"] = "url(" + this.BackgroundImage + ")";
        if (ImageRepeatType != RepeatType.Inherit) {
          // Inherit writes no background-repeat; RepeatY, for instance, maps to repeat-y via
          // RepeatTypeNames.
          e.ContentCell.Style["background-repeat"] = CXtraReportsHelper.RepeatTypeNames[(int)ImageRepeatType];
        }
      }
    }
  }
}
