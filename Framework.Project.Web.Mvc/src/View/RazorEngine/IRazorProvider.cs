using System.Web.Razor;
using System.CodeDom.Compiler;

namespace Framework.Project.Web.Mvc.View.RazorEngine
{
    /// <summary>
    /// Razor CodeDom Provider Interface
    /// </summary>
    public interface IRazorProvider
    {
        /// <summary>
        /// Supplies the Razor language and its matching CodeDom compiler; the two must target the
        /// same language.
        /// </summary>
        RazorCodeLanguage CreateRazorCodeLanguage();
        CodeDomProvider CreateCodeDomProvider();
    }//public interface IRazorProvider
}
