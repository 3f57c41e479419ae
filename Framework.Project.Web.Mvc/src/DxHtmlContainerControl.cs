using System.Web.UI;
using DevExpress.Web.ASPxClasses;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Control that writes a ready piece of HTML as it is, so that markup (a rendered table, a
    /// script) can stand where a DevExpress control is expected.
    /// </summary>
    public class DxHtmlContainerControl : ASPxWebControl
    {
        public DxHtmlContainerControl(string html)
        {
            this.Html = html;
        }

        public string Html { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(this.Html);
        }
    }
}
