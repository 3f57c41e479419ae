/*
 * Renders a label tag; the constructor sets the name "label" and both overrides forward the
 * caller's mode to DivElement unchanged.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class LabelElement : DivElement
    {
		public LabelElement() : base()
		{
			this.elementName = "label";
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
