/*
 * Renders a b tag: the constructor sets the name "b" and both overrides pass the caller's mode
 * unchanged to DivElement.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class BElement : DivElement
    {
        public BElement() : base()
		{
			this.elementName = "b";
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
