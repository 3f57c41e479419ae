/*
 * Renders a dl tag. Whatever mode a caller passes, GetHtmlString and Render replace it with
 * NormalWithValue, so the paired format is always used.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class DlElement : DivElement
    {
        public DlElement() : base()
		{
			this.elementName = "dl";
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
