using System;
using Framework.Compression;
using Framework.Project.Info;
using Xunit;

namespace Framework.Project.Info.Tests
{
    /// <summary>
    /// A C# project's script, wrapped in the language's class and method templates, compiled by
    /// CProjectInfo.Compile and run from the assembly it hands to AfterCompile.
    /// </summary>
    public class CProjectScriptTests : IDisposable
    {
        readonly CProjectInfoList Projects = new CProjectInfoList();
        readonly CProjectInfo Project;

        public CProjectScriptTests()
        {
            Project = new CProjectInfo(Projects, 7, "t_info_csharp_" + Guid.NewGuid().ToString("N"));
            Project.ScriptLanguage = CScriptLanguage.CSharp;
        }

        public void Dispose()
        {
            Project.DeleteScriptsDirectory();
            Projects.UnloadScriptDomain();
        }

        [Fact]
        public void CSharpProjectScriptCompilesAndRuns()
        {
            byte[] Compiled = null;
            Projects.AfterCompile = (Sender, e) => Compiled = e.Assembly;
            // Round and PI come from the template's static import of System.Math.
            Project.Compile(Project, Project.GetMethodScript("Area",
                "return Round(PI * ((CProjectInfo)__Object__).No, 2);"));
            Assert.NotEmpty(Compiled);

            // Stored compressed, as CScriptHelper.SetAssemblyToField keeps it in the database.
            Project.Assembly = CCompression.Compress(Compiled);
            object Result = CScriptHelper.Default.Invoke(Project.ScriptClass.GetMethod("Area"), Project, null, null, typeof(double), null);
            Assert.Equal(21.99, Result);
        }
    }
}
