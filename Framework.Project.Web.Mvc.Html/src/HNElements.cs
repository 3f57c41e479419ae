using System;
using System.Collections.Generic;

namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// h1 text의 요소를 표시하는 태그
    /// </summary>
    public class H1Element : DivElement
    {
        /// <summary>
        /// 클래스 초기화 루틴.
        /// </summary>
        public H1Element()
        {
            elementName = "h1";
        }
        /// <summary>
        /// 이 Element를 문자열로 돌려준다.
        /// </summary>
        /// <param name="rendermode">닫는 방식</param>
        /// <returns>문자열</returns>
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
           // Each heading override only adds a NormalWithValue default; the base decides how the
           // tag closes.
           return base.GetHtmlString(rendermode);
        }
    }
    /// <summary>
    /// h2 text의 요소를 표시하는 태그
    /// </summary>
    public class H2Element : DivElement
    {
        /// <summary>
        /// 클래스 초기화 루틴.
        /// </summary>
        public H2Element()
        {
            elementName = "h2";
        }
        /// <summary>
        /// 이 Element를 문자열로 돌려준다.
        /// </summary>
        /// <param name="rendermode">닫는 방식</param>
        /// <returns>문자열</returns>
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            return base.GetHtmlString(rendermode);
        }
    }
    /// <summary>
    /// h3 text의 요소를 표시하는 태그
    /// </summary>
    public class H3Element : DivElement
    {
        /// <summary>
        /// 클래스 초기화 루틴.
        /// </summary>
        public H3Element()
        {
            elementName = "h3";
        }
        /// <summary>
        /// 이 Element를 문자열로 돌려준다.
        /// </summary>
        /// <param name="rendermode">닫는 방식</param>
        /// <returns>문자열</returns>
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            return base.GetHtmlString(rendermode);
        }
    }
    /// <summary>
    /// h4 text의 요소를 표시하는 태그
    /// </summary>
    public class H4Element : DivElement
    {
        /// <summary>
        /// 클래스 초기화 루틴.
        /// </summary>
        public H4Element()
        {
            // H4Element has no override, so it has no default mode and callers must pass one.
            elementName = "h4";
        }
    }
    /// <summary>
    /// h5 text의 요소를 표시하는 태그
    /// </summary>
    public class H5Element : DivElement
    {
        /// <summary>
        /// 클래스 초기화 루틴.
        /// </summary>
        public H5Element()
        {
            elementName = "h5";
        }
        /// <summary>
        /// 이 Element를 문자열로 돌려준다.
        /// </summary>
        /// <param name="rendermode">닫는 방식</param>
        /// <returns>문자열</returns>
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            return base.GetHtmlString(rendermode);
        }
    }
    /// <summary>
    /// h6 text의 요소를 표시하는 태그
    /// </summary>
    public class H6Element : DivElement
    {
        /// <summary>
        /// 클래스 초기화 루틴.
        /// </summary>
        public H6Element()
        {
            elementName = "h6";
        }
        /// <summary>
        /// 이 Element를 문자열로 돌려준다.
        /// </summary>
        /// <param name="rendermode">닫는 방식</param>
        /// <returns>문자열</returns>
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            return base.GetHtmlString(rendermode);
        }
    }
    
    /// <summary>
    /// HN 클래스를 Reflection으로 읽어들이기 위해 List를 중앙관리한다
    /// </summary>
    public static class CElements
    {
        /// <summary>
        /// 요소들 명단
        /// </summary>
        public static Dictionary<string, Type> List = new Dictionary<string, Type>()
        { 
            { "a", typeof(AElement) },
	        { "body", typeof(BodyElement) },
	        { "br", typeof(BrElement) },
	        { "button", typeof(ButtonElement) },
	        { "center", typeof(centerElement)},
	        { "code", typeof(CodeElement) },
	        { "div", typeof(DivElement) },
	        { "form", typeof(FormElement) },
	        { "head", typeof(HeadElement) },
	        { "html", typeof(HtmlElement) },
	        { "img", typeof(ImgElement) },
	        { "input", typeof(InputElement) },
	        { "label", typeof(LabelElement) },
	        { "li", typeof(liElement) },
	        { "link", typeof(LinkElement) },
	        { "meta", typeof(MetaElement) },
	        { "ol", typeof(olElement) },
	        { "option", typeof(OptionElement) },
	        { "script", typeof(ScriptElement) },
	        { "select", typeof(SelectElement) },
	        { "span", typeof(SpanElement) },
	        { "style", typeof(StyleElement) },
	        { "sub", typeof(SubElement) },
	        { "sup", typeof(SupElement) },
	        { "td", typeof(TableCellElement) },
	        { "table", typeof(TableElement) },
            { "th", typeof(TableHeaderElement) },
	        { "tr", typeof(TableRowElement) },
	        { "textarea", typeof(TextAreaElement) },
	        { "title", typeof(TitleElement) },
	        { "ul", typeof(ulElement) },
	        { "dl", typeof(DlElement) },
	        { "dt", typeof(DtElement) },
	        { "dd", typeof(DdElement) },
	        { "h1", typeof(H1Element) },
	        { "h2", typeof(H2Element) },
	        { "h3", typeof(H3Element) },
	        { "h4", typeof(H4Element) },
	        { "h5", typeof(H5Element) },
	        { "h6", typeof(H6Element) },
            { "colgroup", typeof(ColGroupElement) },
	        { "col", typeof(ColElement) },
	        { "tbody", typeof(TBodyElement) },
	        { "b", typeof(BElement) },
	        { "p", typeof(PElement) },
	        { "strong", typeof(StrongElement) },
	        { "iframe", typeof(IFrameElement) },
	        { "http:", typeof(MailHttpElement) },
	        { "mailto:", typeof(MailMailToElement) },
	        { "font", typeof(FontElement) },
	        { "i", typeof(iElement) },
	        { "header", typeof(HeaderElement) }
	    };
    }
}
