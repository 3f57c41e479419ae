/*
 * Layout table component. WriteStartHtml builds a table with zero cell spacing and padding, plus
 * the optional id and width, and makes it the MainElement. FlushHtml writes that element after
 * base.FlushHtml has run, so WriteStartHtml must run first.
 */
using System.Web.Mvc;
using System.Web.UI.WebControls;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Layout table; its children are TORDAZATableRow components.
    /// </summary>
    public class TORDAZATable : CViewComponentBaseContainer
    {
        private IHtmlNode _wrapper;

        public TORDAZATable(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
        }

        public static TORDAZATable CreateTable(ViewContext viewContext)
        {
            // Each call gets a new client-side object writer factory.
            return new TORDAZATable(viewContext, new ClientSideObjectWriterFactory());
        }

        /// <summary>
        /// The row and column counts only size the children list; rows are added by the caller.
        /// </summary>
        public static TORDAZATable CreateTable(ViewContext viewContext, int rowCount, int columnCount)
        {
            TORDAZATable table = CreateTable(viewContext);
            // Only rowCount is used here, as the starting capacity of ChildrenList.
            table.ChildrenList.Capacity = rowCount;
            return table;
        }

        public Unit Width { get; set; }

        public override void WriteStartHtml()
        {
            _wrapper = new HtmlElement("table").Attributes(HtmlAttributes).Attribute("cellspacing", "0").Attribute("cellpadding", "0");
            if (!string.IsNullOrEmpty(Id))
                _wrapper.Attribute("id", Id);
            // Unit.ToString gives the CSS value. Example: Unit.Pixel(300) gives "300px" and
            // Unit.Percentage(50) gives "50%". An empty Unit leaves the width out.
            if (!Width.IsEmpty)
                _wrapper.Css("width", Width.ToString());
            MainElement = _wrapper;
        }

        public override void FlushHtml(System.Web.UI.HtmlTextWriter writer)
        {
            base.FlushHtml(writer);
            // _wrapper is only set by WriteStartHtml, so FlushHtml depends on WriteStartHtml
            // having run first.
            _wrapper.WriteTo(writer);
        }
    }
}
