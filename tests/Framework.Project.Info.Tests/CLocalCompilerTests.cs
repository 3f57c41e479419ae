/*
 * Compiles C# source with CLocalCompiler into a project list's script domain, then checks which
 * methods are found there. Each test instance gets its own CProjectInfoList and its own temporary
 * folder. Dispose unloads the script domain and deletes the folder. CreateCompiler points the
 * output assembly into that folder.
 */
using System;
using System.IO;
using Framework.Project.Info;
using Xunit;

namespace Framework.Project.Info.Tests
{
    /// <summary>
    /// A C# script compiled by the local compiler in the projects' script domain, as CProjectInfo
    /// compiles its scripts: to an assembly file whose bytes are then loaded there.
    /// </summary>
    public class CLocalCompilerTests : IDisposable
    {
        readonly CProjectInfoList Projects = new CProjectInfoList();
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so every instance writes to its own
        /// folder.
        /// </summary>
        readonly string Folder = Path.Combine(Path.GetTempPath(), "t_info_" + Guid.NewGuid().ToString("N"));

        public CLocalCompilerTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Projects.UnloadScriptDomain();
            // The recursive delete removes every assembly the tests wrote.
            Directory.Delete(Folder, true);
        }

        CLocalCompiler CreateCompiler(string AssemblyName)
        {
            CLocalCompiler Compiler = new CLocalCompiler(Projects.ScriptDomain, CScriptLanguage.CSharp);
            Compiler.OutputAssembly = Path.Combine(Folder, AssemblyName + ".dll");
            return Compiler;
        }

        [Fact]
        public void CSharpScriptCompilesAndLoadsInScriptDomain()
        {
            CLocalCompiler Compiler = CreateCompiler("t_info_script");
            var Results = Compiler.CompileAssemblyFromSource(
                "public class __Script__ { public static int Twice(int Value) { return typeof(Framework.Project.Info.CProjectInfo) == null ? 0 : Value * 2; } }");
            Assert.False(Results.Errors.HasErrors, Results.Errors.Count > 0 ? Results.Errors[0].ToString() : "");
            Assert.Equal("cs", Compiler.FileExtension);

            // The assembly is loaded from its bytes, read from the written file.
            Compiler.LoadAssembly(File.ReadAllBytes(Compiler.OutputAssembly));
            // The lookup takes the assembly name as given to CreateCompiler, not the file path.
            Assert.True(Compiler.IsMethodExists("t_info_script", "Twice"));
            Assert.False(Compiler.IsMethodExists("t_info_script", "Thrice"));
        }

        [Fact]
        public void ScriptWithErrorsReportsThemAndLoadsNothing()
        {
            CLocalCompiler Compiler = CreateCompiler("t_info_broken");
            var Results = Compiler.CompileAssemblyFromSource("public class __Script__ { int X() { return \"a\"; } }");
            Assert.True(Results.Errors.HasErrors);
            // Nothing was compiled or loaded, so the lookup throws instead of returning false.
            Assert.Throws<CProjectException>(() => Compiler.IsMethodExists("t_info_broken", "X"));
        }
    }
}
