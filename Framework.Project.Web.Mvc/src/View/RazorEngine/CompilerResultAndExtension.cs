/*
 * Holds a class name together with a CodeDom CompilerResults value.
 */
using System.CodeDom.Compiler;

namespace Framework.Project.Web.Mvc.View.RazorEngine
{
    public struct CompilerResultAndExtension
    {
        public string className;
        public CompilerResults compilerResult;
    }//public struct CompilerResultAndExtension
}
