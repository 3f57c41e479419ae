/*
 * Renders a table cell component as a "td" element. WriteStartHtml builds the element from the
 * alignment, span, size, color and border properties and makes it the main element. FlushHtml
 * writes the base output and then that element. Properties left at their defaults add no attribute
 * or style.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using Telerik.Web.Mvc.UI;
using BorderStyle = System.Web.UI.WebControls.BorderStyle;

namespace Framework.Project.Web.Mvc
{
    public class TORDAZATableCell : CViewComponentBaseContainer
    {
        private IHtmlNode _wrapper;

        public static int counter = 1;

        /// <summary>
        /// Defaults: empty style collection, zero width (which writes no width), wrapping on and no
        /// border style.
        /// </summary>
        public TORDAZATableCell(System.Web.Mvc.ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
            Style = CssStyleTools.Create();
            Width = Unit.Pixel(0);
            Wrap = true;
            BorderStyle = BorderStyle.None;
        }

        public override void WriteInitializationScript(TextWriter writer)
        {
            base.WriteInitializationScript(writer);
        }

        public override void VerifySettings()
        {
            base.VerifySettings();
        }

        /// <summary>
        /// The cell is built here, so the properties must be set before rendering starts. FlushHtml
        /// relies on _wrapper having been set by this call.
        /// </summary>
        public override void WriteStartHtml()
        {
            _wrapper = Wrapper();
            MainElement = _wrapper;
        }

        public override void WriteChildrenContent()
        {
            base.WriteChildrenContent();
        }

        public override void WriteEndHtml()
        {
            base.WriteEndHtml();
        }

        public override void FlushHtml(HtmlTextWriter writer)
        {
            base.FlushHtml(writer);
            _wrapper.WriteTo(writer);
        }

        /// <summary>
        /// Copies HtmlAttributes, sets the id, and emits align, valign, colspan and rowspan using
        /// enum member names. Alignments set to None and spans set to 0 are omitted.
        /// </summary>
        public IHtmlNode Wrapper()
        {
            IHtmlNode cell = new HtmlElement("td");
            cell.Attributes<string, object>(HtmlAttributes);
            cell.Attribute("id", Id);

            if (Align != TORDAZACellAlign.None)
                cell.Attribute("align", Enum.GetName(typeof(TORDAZACellAlign), Align));
            if (VAlign != TORDAZAVerticalAlign.None)
                cell.Attribute("valign", Enum.GetName(typeof(TORDAZAVerticalAlign), VAlign));
            if (ColumnSpan != 0)
                cell.Attribute("colspan", Convert.ToString(ColumnSpan));
            if (RowSpan != 0)
                cell.Attribute("rowspan", Convert.ToString(RowSpan));

            // Style properties are appended after any style already given in HtmlAttributes. A
            // 120-pixel width with wrapping off adds " width:120px;  white-space: nowrap; ". If
            // nothing is added and no style existed, no style attribute is written.
            string style = "";
            cell.Attributes().TryGetValue("style", out style);

            if (Width.Value != 0d)
                style = style + " width:" + Width.ToString() + "; ";
            if (!Wrap)
                style += " white-space: nowrap; ";
            if (!string.IsNullOrEmpty(Style.ToString()))
                style += Style.Value;
            if (!BackColor.IsEmpty)
                style = style + " background-color: " + ColorTranslator.ToHtml(BackColor) + "; ";
            if (!ForeColor.IsEmpty)
                style = style + " color: " + ColorTranslator.ToHtml(ForeColor) + "; ";
            if (!BorderColor.IsEmpty)
                style = style + " border-color: " + ColorTranslator.ToHtml(BorderColor) + "; ";
            // The border style name is lowercased for CSS, so Solid becomes "solid".
            if (BorderStyle != BorderStyle.None)
                style = style + " border-style: " + Enum.GetName(typeof(BorderStyle), BorderStyle).ToLower() + "; ";

            if (!string.IsNullOrEmpty(style))
                cell.Attribute("style", style);

            return cell;
        }

        public override string ContentId
        {
            get { return Id + "_content"; }
        }

        public TORDAZACellAlign Align { get; set; }

        public TORDAZAVerticalAlign VAlign { get; set; }

        public int ColumnSpan { get; set; }

        public int RowSpan { get; set; }

        public Unit Width { get; set; }

        public CssStyleCollection Style { get; set; }

        public bool Wrap { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public Color BorderColor { get; set; }

        public BorderStyle BorderStyle { get; set; }
    }
}
