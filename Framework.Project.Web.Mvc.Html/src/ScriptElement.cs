/*
 * Renders a script tag that either points to a file through src or holds code between its tags.
 * GetHtmlString adds the type and src attributes, copies ScriptCode into elementValue and lets the
 * base format the tag. The overridden GetTagFormat picks the shape: a multi-line or minified block
 * for inline code, or an empty pair for a file link.
 */
using System.Linq;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class ScriptElement : BaseElementWithAttribute
    {
        public string ScriptCode
        {
            get { return _scriptCode; }
            // Setting ScriptCode also updates elementValue at once; GetHtmlString copies it again
            // before each render.
            set { _scriptCode = value; base.elementValue = value; }
        }
        public string ScriptFileLink
        {
            get { return _scriptFileLink; }
            set { _scriptFileLink = value; }
        }

        private string _scriptCode;
        private string _scriptFileLink;
        private string styleTypeName = "type";
        private string styleTypeValue = "text/javascript";
        private string srckeyword = "src";
        private string tabSpace = "  ";

        public ScriptElement()
            : base()
        {
            this.elementName = "script";
        }
        protected override string GetTagFormat(RenderMode renderMode = RenderMode.NormalWithValue)
        {
            StringBuilder strBuilder 
                = null;
            string htmlFormatted = "";
            if (renderMode == RenderMode.NormalWithValue)
            {
                // Inline code is used only when no file link is set. With both set, or with
                // neither, the empty pair is used and the code is left out. In these formats {0}
                // fills both tag names, {1} sits inside the opening tag and {2} between the tags.
                if (string.IsNullOrEmpty(_scriptFileLink) && !string.IsNullOrEmpty(_scriptCode))
                {
                    strBuilder = new StringBuilder();
                    if (renderMode == RenderMode.NormalWithValue)
                    {
                        // Unminified, the code line and the closing tag are each prefixed by
                        // _lineSpace on their own lines; minified, the whole element is one line
                        // with a space on either side.
                        if (!this.HtmlIsMinify)
                        {
                            strBuilder.AppendLine(StartTagFormat);
                            strBuilder.AppendLine(this._lineSpace.ToString() + "{2}");
                            strBuilder.Append(this._lineSpace.ToString() + "</{0}>");
                        }
                        else
                        {
                            // Minifikasi HTML
                            strBuilder.Append(" <{0}{1}>{2}</{0}> ");
                        }
                        htmlFormatted = strBuilder.ToString();
                        strBuilder = null;
                    }
                }
                else
                {
                    htmlFormatted = "<{0}{1}></{0}>";
                }
            }
            else
            {
                // Starting and Ended reuse the inherited start and end formats; any other mode,
                // such as SelfClosing, yields an empty format.
                if (renderMode == RenderMode.Starting)
                {
                    htmlFormatted = StartTagFormat;
                } else 
                {
                    if (renderMode == RenderMode.Ended)
                    {
                        htmlFormatted = EndTagFormat;
                    }
                }
            }
            return htmlFormatted;
        }
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            // The type "text/javascript" is added only for XHtml_v1 and Html_v401; other versions
            // get no type.
            if ( (this.htmlVersion == HtmlVersion.XHtml_v1) || (this.htmlVersion == HtmlVersion.Html_v401))
                AddOrChangeAttributes(styleTypeName, styleTypeValue);
            if (!string.IsNullOrEmpty(this._scriptFileLink))
                AddOrChangeAttributes(srckeyword, this._scriptFileLink);
            base.elementValue = this._scriptCode;
            return base.GetHtmlString(rendermode);
        }
    }

}
