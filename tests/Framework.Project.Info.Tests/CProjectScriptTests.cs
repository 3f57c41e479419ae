using System;
using Framework.Compression;
using Framework.Project.Info;
using Xunit;

namespace Framework.Project.Info.Tests
{
    /// <summary>
    /// A project's script, wrapped in the language's class and method templates, compiled by
    /// CProjectInfo.Compile (C# in process, VB.NET through the `vbnc` of stubs/vbnc) and run from the
    /// assembly it hands to AfterCompile.
    /// </summary>
    public class CProjectScriptTests : IDisposable
    {
        readonly CProjectInfoList Projects = new CProjectInfoList();
        readonly CProjectInfo Project;

        public CProjectScriptTests()
        {
            Project = new CProjectInfo(Projects, 7, "t_info_script_" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            Project.DeleteScriptsDirectory();
            Projects.UnloadScriptDomain();
        }

        // Round, PI, Sqrt and Max come from the templates' import of System.Math.
        [Theory]
        [InlineData(CScriptLanguage.CSharp, "return Round(PI * ((CProjectInfo)__Object__).No, 2);", 21.99)]
        [InlineData(CScriptLanguage.VBNet, "Return Sqrt(CType(__Object__, CProjectInfo).No * 7) + Max(1, 2)", 9.0)]
        public void ProjectScriptCompilesAndRuns(CScriptLanguage Language, string Script, double Expected)
        {
            Project.ScriptLanguage = Language;
            byte[] Compiled = null;
            Projects.AfterCompile = (Sender, e) => Compiled = e.Assembly;
            // Method scripts are joined with a line end, as CFieldInfo and CChildObjectInfo join them.
            Project.Compile(Project, Project.GetMethodScript("Area", Script) + Environment.NewLine);
            Assert.NotEmpty(Compiled);

            // Stored compressed, as CScriptHelper.SetAssemblyToField keeps it in the database.
            Project.Assembly = CCompression.Compress(Compiled);
            object Result = CScriptHelper.Default.Invoke(Project.ScriptClass.GetMethod("Area"), Project, null, null, typeof(double), null);
            Assert.Equal(Expected, Result);
        }

        // A compile run that stopped at the project resumes there: the project compiles again.
        [Fact]
        public void ResumedRunCompilesTheObjectItStoppedAt()
        {
            Project.ScriptLanguage = CScriptLanguage.CSharp;
            Projects.CompileFromFirstObject = false;
            Projects.LastCompiledObject = Project;
            byte[] Compiled = null;
            Projects.AfterCompile = (Sender, e) => Compiled = e.Assembly;
            Project.Compile(Project, Project.GetMethodScript("Area", "return 1.0;") + Environment.NewLine);
            Assert.NotEmpty(Compiled);
        }

        // The right type is optional: without it the helper counts every special right.
        [Theory]
        [InlineData("", "__Helper__.GetSpecialRightCount(__Object__)")]
        [InlineData("User", "__Helper__.GetSpecialRightCount(__Object__, \"User\")")]
        public void SpecialRightCountConvertsWithOrWithoutRightType(string RightType, string Expected)
        {
            string[] Parameters = RightType == "" ? new string[0] : new[] { RightType };
            var e = new CGetCustomCommandValueEventArgs(new CCustomCommandInfo("SpecialRightCount", Parameters, 0, 0));
            Assert.Equal(Expected, CScriptHelper.GetCustomCommandValue(Project, null, CScriptType.FieldExpression, null, null, e));
        }
    }
}
