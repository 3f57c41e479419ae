using System;
using System.Linq;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// HTML 문서의 정의(타입)부분을 표시한다.<!DOCTYPE HTML>
    /// </summary>
    public class HtmlDocType : IHtmlDocType
    {
        /// <summary>
        /// 클래스 내부에서만 사용한다.
        /// </summary>
        private const string Html_v401_DocTypeStr = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"" ""http://www.w3.org/TR/html4/loose.dtd"">";
        /// <summary>
        /// Only the 4.01 string has "DTD HTML" and only this one has "DTD XHTML", so GetHtmlType
        /// maps each built string back to its own version.
        /// </summary>
        private const string XHtml_v1_DocTypeStr = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">";
        /// <summary>
        /// GetHtmlType matches this value by exact equality, so any change in case or spacing makes
        /// it detect as XHtml_v1.
        /// </summary>
        private const string Html_v5_DocTypeStr = @"<!DOCTYPE html>";
        /// <summary>
        /// 외부에서 접근, HTML의 타입
        /// </summary>
        public HtmlVersion htmlType
        {
            get { return _htmlType; }
            set { _htmlType = value; }
        }
        /// <summary>
        /// 내부적으로 접근, HTML를 위해 초기화한다.
        /// </summary>
        private HtmlVersion _htmlType = HtmlVersion.XHtml_v1;
        /// <summary>
        /// HTML버전에 맞는 문서 타입을 돌려준다.
        /// </summary>
        /// <returns>완성된 DOCTYPE</returns>
        public string GetHtmlString()
        {
            string docTypeReturn = "";

            // Every declared HtmlVersion has a case; a value outside the enum falls to default and
            // yields an empty string.
            switch (_htmlType)
            {
                case HtmlVersion.Html_v401:
                    docTypeReturn = Html_v401_DocTypeStr;
                    break;
                case HtmlVersion.XHtml_v1:
                    docTypeReturn = XHtml_v1_DocTypeStr;
                    break;
                case HtmlVersion.Html_v5:
                    docTypeReturn = Html_v5_DocTypeStr;
                    break;
                default:
                    break;
            }

            return docTypeReturn;
        }
        /// <summary>
        /// 타입을 돌려준다.
        /// </summary>
        /// <param name="strBuilder">타입을 추가시킬 곳</param>
        public void Render(StringBuilder strBuilder)
        {
            // A null builder is ignored without error.
            if (strBuilder != null)
            {
                // The declaration is appended after what the builder already holds; the pages
                // render it first into their empty builder.
                strBuilder.AppendLine(GetHtmlString());
            }
        }

        /// <summary>
        /// doctype 문자열을 받아 그 문자열로 현재 HTML의 모양을 추정하여 HtmlVersion 타입을 돌려준다.
        /// </summary>
        /// <param name="DOCTypeStr">DOCTYPE 문자열</param>
        /// <returns>추정된 HTML버전</returns>
        public static HtmlVersion GetHtmlType(string DOCTypeStr)
        {
            HtmlVersion result = HtmlVersion.XHtml_v1;

            // A null argument throws here. Input without "DOCTYPE" or matching no branch returns
            // XHtml_v1, the same as the default of a new HtmlDocType.
            if (DOCTypeStr.Contains("DOCTYPE"))
            {
                // XHTML is tested before "DTD HTML"; neither substring contains the other, so the
                // order matters only if new checks are added.
                if (DOCTypeStr.Contains("DTD XHTML"))
                    result = HtmlVersion.XHtml_v1;
                else if (DOCTypeStr.Contains("DTD HTML"))
                    result = HtmlVersion.Html_v401;
                else if (DOCTypeStr.Equals(Html_v5_DocTypeStr))
                    result = HtmlVersion.Html_v5;
            }

            return result;
        }
    }
}
