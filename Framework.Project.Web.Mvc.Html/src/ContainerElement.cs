/*
 * Passes a stored HTML fragment through untouched: GetHtmlString and Render both emit ContainHtml
 * as is and ignore the mode, the tag name and any tag format, so no wrapping tag is written.
 */
using System.Linq;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class ContainerElement : DivElement
    {
        public string ContainHtml
        {
            get { return _containHtml; }
            set { _containHtml = value; }
        }

        private string _containHtml="";
        public override string GetHtmlString(RenderMode rendermode)
        {
            return _containHtml;
        }
        protected override string GetTagFormat(RenderMode renderMode)
        {
            return "";
        }
        public override void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
            strBuilder.Append(_containHtml);
        }

    }
}
