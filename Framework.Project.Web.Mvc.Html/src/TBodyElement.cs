/*
 * Renders a tbody tag; the overrides forward the caller's mode unchanged, so Starting and Ended
 * can wrap rows that are rendered separately.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class TBodyElement : DivElement
    {
        public TBodyElement() : base()
		{
            this.elementName = "tbody";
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
