/*
 * Renders the html root tag, with the XHTML namespace attribute only when htmlVersion is XHtml_v1;
 * GetHtmlString ignores its mode and always uses NormalWithValue.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class HtmlElement : BaseElementWithAttribute
    {
        private const string xmlnsAttributeKeyword = "xmlns";
        private const string xmlnsAttributeValue = "http://www.w3.org/1999/xhtml";
		public HtmlElement() : base()
		{
			this.elementName = "html";
		}
        public override string GetHtmlString(RenderMode rendermode)
        {
            if (this.htmlVersion == HtmlVersion.XHtml_v1)
			{
                AddOrChangeAttributes(xmlnsAttributeKeyword, xmlnsAttributeValue);
			}
			return base.GetHtmlString(RenderMode.NormalWithValue);
		}
		public override void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
			// If the base Render calls GetHtmlString, this SelfClosing is dropped there in favour
			// of NormalWithValue.
			base.Render(strBuilder,RenderMode.SelfClosing);
		}
    }
}
