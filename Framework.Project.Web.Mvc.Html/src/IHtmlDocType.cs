using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// HTML 문서를 정의하는 부분의 인터페이스
    /// </summary>
    interface IHtmlDocType
    {
        /// <summary>
        /// Returns the declaration text without appending a line break.
        /// </summary>
        string GetHtmlString();
        /// <summary>
        /// Writes the declaration into the builder given.
        /// </summary>
        void Render(StringBuilder strBuilder);
    }
}
