/*
 * Renders a style block from InlineStyle. GetHtmlString requires non-empty CSS, passes type
 * "text/css" to AddOrChangeAttributes for every HTML version, stores the CSS as elementValue and
 * formats in NormalWithValue mode. The overridden GetTagFormat ignores the mode and picks a
 * multi-line layout or a one-line minified layout.
 */
using System;
using System.Linq;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class StyleElement : BaseElementWithAttribute
    {
        public string InlineStyle
        {
            get { return _inlineStyle; }
            set { _inlineStyle = value; }
        }

        private string _inlineStyle;
        private RenderMode _rendermode;
        private string styleTypeName = "type";
        private string styleTypeValue = "text/css";

        
        public StyleElement() : base()
		{
            this.elementName = "style";
		}

        protected override string GetTagFormat(RenderMode renderMode = RenderMode.NormalWithValue)
        {
            var strBuilder 
                = new StringBuilder();
            // Unminified, the opening tag, the CSS indented two spaces and the closing tag take
            // three lines ending with a line break; minified, everything is on one line with a
            // space before and after.
            if (!this.HtmlIsMinify)
            {
                strBuilder.AppendLine(StartTagFormat);
                strBuilder.AppendLine("  {2}");
                strBuilder.AppendLine("</{0}>");
            }
            else
            {
                // Minifikasi HTML
                strBuilder.Append(" <{0}{1}>{2}</{0}> ");
            }
            string htmlFormatted = strBuilder.ToString();
            strBuilder = null;
            return htmlFormatted;
        }

        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            // InlineStyle starts as null, so rendering before it is set throws this plain
            // System.Exception.
            if (string.IsNullOrEmpty(this._inlineStyle))
                throw new Exception("Inline Style not exists !");
            AddOrChangeAttributes(styleTypeName, styleTypeValue);
            if (!string.IsNullOrEmpty(this._inlineStyle))
                base.elementValue = this._inlineStyle;
            return base.GetHtmlString(RenderMode.NormalWithValue);
		}
    }

}
