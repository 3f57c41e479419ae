/*
 * Renders a ul tag; the overrides pass the caller's mode straight to DivElement, so Starting and
 * Ended can surround list items.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class ulElement : DivElement
    {
        public ulElement()
            : base()
		{
			this.elementName = "ul";
		}
        public override string GetHtmlString(RenderMode rendermode)
        {
            return base.GetHtmlString(rendermode);
		}
        public override void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
			base.Render(strBuilder,rendermode );
		}
    }
}
