/*
 * Row component. WriteStartHtml builds a tr with HtmlAttributes and the optional id as the
 * MainElement. FlushHtml writes it after base.FlushHtml, so WriteStartHtml must run first.
 */
using System.Web.Mvc;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Table row; its children are TORDAZATableCell components.
    /// </summary>
    public class TORDAZATableRow : CViewComponentBaseContainer
    {
        private IHtmlNode _wrapper;

        public TORDAZATableRow(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
        }

        public override void WriteStartHtml()
        {
            _wrapper = new HtmlElement("tr").Attributes(HtmlAttributes);
            if (!string.IsNullOrEmpty(Id))
                _wrapper.Attribute("id", Id);
            MainElement = _wrapper;
        }

        public override void FlushHtml(System.Web.UI.HtmlTextWriter writer)
        {
            base.FlushHtml(writer);
            _wrapper.WriteTo(writer);
        }
    }
}
