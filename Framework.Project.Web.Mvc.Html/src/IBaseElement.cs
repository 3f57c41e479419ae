using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// Element의 최상위 interface
    /// </summary>
    public interface IBaseElement
    {
        /// <summary>
        /// 이 Element를 문자열로 돌려준다.
        /// </summary>
        /// <param name="rendermode">닫는 방식</param>
        /// <returns>문자열</returns>
        string GetHtmlString(RenderMode rendermode);
        /// <summary>
        /// 이 Element를 추가한다.
        /// </summary>
        /// <param name="strBuilder">추가시킬 곳</param>
        /// <param name="rendermode">닫는 방식</param>
        void Render(StringBuilder strBuilder, RenderMode rendermode);
        /// <summary>
        /// 이 Element를 다른 HTML 버전으로 바꾼다.
        /// </summary>
        /// <param name="htmlversion">바꿀 버전</param>
        void SetHtmlVersion(HtmlVersion htmlversion);
    }
}
