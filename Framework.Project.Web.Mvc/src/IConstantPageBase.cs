/*
 * Contract for producing HTML in a given RenderMode, either returned as a string or written into a
 * supplied StringBuilder.
 */
using System.Text;

using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    public interface IConstantPageBase
    {
        string GetHtmlString(RenderMode rendermode);

        void Render(StringBuilder strBuilder, RenderMode rendermode);
    }//public interface IConstantPageBase
}
