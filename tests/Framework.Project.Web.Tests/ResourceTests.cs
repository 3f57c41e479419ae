/*
 * Checks that the resource module serves a component script as one bundle: the common script
 * first, then the component's script with comments dropped and extra spaces squeezed. The test
 * writes both source files under the test base directory. It then runs a made-up request through
 * CWebTestHost and reads what the response flushed into a StringWriter.
 */
using System;
using System.IO;
using System.Web;
using Framework.Project.Web.Mvc;
using Xunit;

namespace Framework.Project.Web.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void ComponentBundleJoinsTheCommonScriptAndTheMinifiedFrameworkScript()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string scripts = Path.Combine(baseDir, CFrameworkResourceModule.TelerikJsFolderName);
            string theme = Path.Combine(baseDir, CHttpApplication.FrameworkResourceDirectoryName);
            Directory.CreateDirectory(scripts);
            Directory.CreateDirectory(theme);
            File.WriteAllText(Path.Combine(scripts, "telerik.common.min.js"), "var tCommon=1;");
            File.WriteAllText(Path.Combine(theme, "TordazaTextBox.js"),
                "/* text box */\nfunction   tTORDAZATextBox ( element ) {\n    // shows the box\n    return element + 1;\n}\n");

            StringWriter output = new StringWriter();
            // The query names the requested file as the module reads it, and the bundle is
            // expected to pull in the common script ahead of TordazaTextBox.js.
            HttpContext context = CWebTestHost.Begin("1_0_0_0/" + CHttpApplication.FrameworkResourcePrefix, "file=t$tordaza.js&cmp=23", output);
            new CFrameworkResourceModule().WriteExistResourceFromDirectory();
            // Flushing pushes the buffered response into the StringWriter; without it the bundle
            // text could be empty.
            context.Response.Flush();

            string bundle = output.ToString();
            Assert.Contains("var tCommon=1;", bundle);
            Assert.Contains("function tTORDAZATextBox(", bundle);
            Assert.DoesNotContain("shows the box", bundle);
            Assert.DoesNotContain("/*", bundle);
            // Comparing ordinal positions proves the order: the common script text comes before
            // the component function.
            Assert.True(bundle.IndexOf("tCommon", StringComparison.Ordinal) < bundle.IndexOf("tTORDAZATextBox", StringComparison.Ordinal));
        }
    }
}
