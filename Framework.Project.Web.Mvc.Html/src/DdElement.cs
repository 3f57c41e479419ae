/*
 * Renders a dd tag, always in paired mode: both overrides discard the mode argument and pass
 * NormalWithValue, so Starting or SelfClosing cannot be requested through them.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class DdElement : DivElement
    {
        public DdElement() : base()
		{
			this.elementName = "dd";
		}
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
			return base.GetHtmlString(RenderMode.NormalWithValue);
		}
        public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.NormalWithValue)
        {
            base.Render(strBuilder, RenderMode.NormalWithValue);
		}
    }
}
