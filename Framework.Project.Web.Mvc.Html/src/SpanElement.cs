/*
 * Renders a span tag, always in NormalWithValue mode: both overrides discard the mode argument
 * before calling DivElement, so Starting and Ended cannot split a span.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class SpanElement : DivElement
    {
		public SpanElement() : base()
		{
			this.elementName = "span";
		}
		public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
			return base.GetHtmlString(RenderMode.NormalWithValue);
		}
		public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.NormalWithValue)
        {
			base.Render(strBuilder,RenderMode.NormalWithValue);
		}
    }
}
