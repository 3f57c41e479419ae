/*
 * Produces an HTML comment around Description and implements IBaseElement directly, outside the
 * tag class hierarchy. The render mode is ignored, so Description "note" yields "<!--note-->",
 * inserted without encoding.
 */
using System.Text;
using System.Globalization;

namespace Framework.Project.Web.Mvc.Html
{
    public class CommentElement : IBaseElement
    {
        public string Description
        {
            get { return _description;}
            set { _description = value; }
        }

        private const string CommentFormat = @"<!--{0}-->";
        private string _description = "";
        private HtmlVersion _htmlversion = HtmlVersion.XHtml_v1;

        public string GetHtmlString(RenderMode renderMode=RenderMode.none)
        {
            return string.Format(CultureInfo.InvariantCulture, CommentFormat,_description);
        }
        public void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.none)
        {
            // Unlike the tag elements this appends a line break after the comment; a null builder
            // appends nothing.
            if(strBuilder!=null)
                strBuilder.AppendLine(this.GetHtmlString(RenderMode.none));
        }
        public void SetHtmlVersion(HtmlVersion htmlversion)
        {
            _htmlversion = htmlversion;
        }
    }
}
