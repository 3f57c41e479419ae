/*
 * Supplies the Visual Basic pair for Razor compilation: a VB Razor code language for parsing
 * templates and a VBCodeProvider for compiling the generated code.
 */
using System.Web.Razor;
using Microsoft.VisualBasic;
using System.CodeDom.Compiler;

namespace Framework.Project.Web.Mvc.View.RazorEngine
{
    public class CVbRazorProvider : IRazorProvider
    {
        public RazorCodeLanguage CreateRazorCodeLanguage()
        {
            return new VBRazorCodeLanguage();
        }

        public CodeDomProvider CreateCodeDomProvider()
        {
            return new VBCodeProvider();
        }
    }
}
