// Stand-in for Microsoft.JScript's JScriptCodeProvider, which is neither in Mono nor served as a
// package. It names the provider and its file extension; there is no JScript compiler here, so
// asking it to generate or compile code raises NotSupportedException.
using System;
using System.CodeDom.Compiler;

namespace Microsoft.JScript
{
    public class JScriptCodeProvider : CodeDomProvider
    {
        public override string FileExtension
        {
            get { return "js"; }
        }

        [Obsolete]
        public override ICodeGenerator CreateGenerator()
        {
            throw new NotSupportedException("JScript code generation is not available on this platform.");
        }

        [Obsolete]
        public override ICodeCompiler CreateCompiler()
        {
            throw new NotSupportedException("JScript compilation is not available on this platform.");
        }
    }
}
