/*
 * Renders a p tag; the name is set to "p" and both overrides hand the caller's mode to DivElement
 * unchanged.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class PElement : DivElement
    {
        public PElement() : base()
		{
			this.elementName = "p";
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
