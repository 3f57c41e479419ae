/*
 * Label whose HTML export replaces the cell's generated content with a literal control holding the
 * brick text. The text is therefore written as markup, not as encoded text. Brick bounds are left
 * as laid out.
 */
using DevExpress.XtraReports.UI;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.HtmlExport.Controls;
using System.ComponentModel;

namespace Framework.XtraReports {
  [XRDesigner("Framework.XtraReports.XRHtmlDesigner,Framework.XtraReports")]
  [Designer("Framework.XtraReports.XRHtmlDesigner,Framework.XtraReports")]
  [ToolboxBitmap(typeof(XRHtml), "XRHtml.bmp")]
  [ToolboxItem(true)]
  public class XRHtml : XRLabel {

    protected override void OnHtmlItemCreated(HtmlEventArgs e) {
      base.OnHtmlItemCreated(e);
      e.ContentCell.Controls.Clear();
      e.ContentCell.Controls.Add(new DXHtmlLiteralControl(e.Brick.Text));
    }
    protected override void UpdateBrickBounds(VisualBrick brick) {
      //Do Nothing!              
    }
  }

}
