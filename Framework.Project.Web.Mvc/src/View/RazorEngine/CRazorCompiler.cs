/*
 * Razor templates are turned into classes, compiled and run here. Compile generates C# or VB code
 * for a CWebViewPage subclass with a numbered name and compiles it into an in-memory assembly.
 * ParseAndCompile keeps the result per template name in _compiled. It then creates the class,
 * gives it the model, executes it and returns the text. The dictionary and the class counter are
 * shared by all callers of one instance and are only changed under a lock on _compiled.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Razor;
using System.Web.Razor.Generator;
using Microsoft.CSharp;

namespace Framework.Project.Web.Mvc.View.RazorEngine
{
    /// <summary>
    /// Compiles Razor templates (the master page and page templates) into CWebViewPage classes and
    /// runs them with a page as the model, giving back the produced text.
    /// </summary>
    public class CRazorCompiler
    {
        /// <summary>
        /// Folder of the templates under the application's base directory.
        /// </summary>
        public static string MvcMasterPagePath = "Views" + Path.DirectorySeparatorChar;

        /// <summary>
        /// The model the next template runs with.
        /// </summary>
        public static CPageBase DynModel = null;

        /// <summary>
        /// ParseAndCompile builds the type name from this namespace plus the class name. It must
        /// match host.DefaultNamespace in Compile.
        /// </summary>
        private const string TemplateNamespace = "Framework.Project.Web.Mvc.View.RazorEngine.Templates";
        /// <summary>
        /// A null template name is stored under the "" key, so every unnamed template shares one
        /// entry.
        /// </summary>
        private readonly Dictionary<string, CompilerResultAndExtension> _compiled = new Dictionary<string, CompilerResultAndExtension>();
        /// <summary>
        /// Gives each compiled class a distinct name: CTemplate1, CTemplate2, and so on.
        /// </summary>
        private int _classCounter = 0;

        private class CCSharpRazorProvider : IRazorProvider
        {
            public RazorCodeLanguage CreateRazorCodeLanguage() { return new CSharpRazorCodeLanguage(); }
            public CodeDomProvider CreateCodeDomProvider() { return new CSharpCodeProvider(); }
        }

        /// <summary>
        /// VB for .vbhtml templates, C# for any other.
        /// </summary>
        public IRazorProvider GetRazorProviderByTemplateFileName(string TemplateFileName)
        {
            // The comparison ignores case, so "Page.VBHTML" gets VB. A name with no extension gets
            // C#.
            if (string.Equals(Path.GetExtension(TemplateFileName), ".vbhtml", StringComparison.OrdinalIgnoreCase))
                return new CVbRazorProvider();
            return new CCSharpRazorProvider();
        }

        /// <summary>
        /// Compiles the template (once per name when Cache is set) and runs it with Model.
        /// Compile errors throw a CTemplateException.
        /// </summary>
        public string ParseAndCompile(IRazorProvider Provider, string TemplateSource, CPageBase Model, string TemplateName, bool Cache)
        {
            CompilerResultAndExtension compiled;
            bool found;
            lock (_compiled)
                found = _compiled.TryGetValue(TemplateName ?? "", out compiled);
            // With Cache false, every call compiles again and replaces the stored entry. A failed
            // compile throws before anything is stored, so the next call tries again.
            if (!found || !Cache)
            {
                compiled = Compile(Provider, TemplateSource);
                lock (_compiled)
                    _compiled[TemplateName ?? ""] = compiled;
            }

            // Example: the third compiled class is created as
            // "Framework.Project.Web.Mvc.View.RazorEngine.Templates.CTemplate3". The cast holds
            // because Compile makes CWebViewPage the base class.
            CWebViewPage template = (CWebViewPage)compiled.compilerResult.CompiledAssembly.CreateInstance(TemplateNamespace + "." + compiled.className);
            template.Model = Model;
            // InitHelpers is only called when there is an HTTP request.
            if (HttpContext.Current != null)
                template.InitHelpers();
            template.Clear();
            template.Execute();
            return template.ParsedAndCompiledStr();
        }

        private CompilerResultAndExtension Compile(IRazorProvider Provider, string TemplateSource)
        {
            CompilerResultAndExtension result = new CompilerResultAndExtension();
            // Taking the same lock as the dictionary keeps class names unique when several threads
            // compile at once.
            lock (_compiled)
                result.className = "CTemplate" + (++_classCounter).ToString();

            RazorEngineHost host = new RazorEngineHost(Provider.CreateRazorCodeLanguage());
            host.DefaultBaseClass = typeof(CWebViewPage).FullName;
            host.DefaultNamespace = TemplateNamespace;
            host.DefaultClassName = result.className;
            // These are the names the generated code calls: the Execute override, the write
            // methods, the helper result type and DefineSection. CWebViewPage must provide members
            // with these names.
            host.GeneratedClassContext = new GeneratedClassContext("Execute", "Write", "WriteLiteral", "WriteTo", "WriteLiteralTo",
                typeof(System.Web.WebPages.HelperResult).FullName, "DefineSection");
            // Every template gets these namespaces imported, so templates can use them without
            // @using.
            foreach (string name in new[] { "System", "System.Linq", "System.Web", "System.Web.Mvc", "System.Web.Mvc.Html", "Framework.Project.Web.Mvc" })
                host.NamespaceImports.Add(name);

            GeneratorResults generated;
            using (StringReader reader = new StringReader(TemplateSource))
                generated = new RazorTemplateEngine(host).GenerateCode(reader);

            CompilerParameters parameters = new CompilerParameters { GenerateInMemory = true };
            // Every loaded assembly that has a file on disk is referenced. Dynamic and in-memory
            // assemblies have no Location and are skipped. Distinct drops a path that is loaded
            // more than once.
            foreach (string location in AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !string.IsNullOrEmpty(a.Location)).Select(a => a.Location).Distinct())
                parameters.ReferencedAssemblies.Add(location);

            using (CodeDomProvider codeProvider = Provider.CreateCodeDomProvider())
                result.compilerResult = codeProvider.CompileAssemblyFromDom(parameters, generated.GeneratedCode);
            // Throwing here stops ParseAndCompile before it stores the result.
            if (result.compilerResult.Errors.HasErrors)
                throw new CTemplateException(result.compilerResult.Errors);
            return result;
        }
    }
}
