using System.IO;
using Framework.Project.Web.Mvc;
using Framework.Project.Web.Mvc.Html;
using Xunit;

namespace Framework.Project.Web.Tests
{
    public class PageTests
    {
        [Fact]
        public void PageNotFoundPageRendersItsDocument()
        {
            CWebTestHost.Begin("nothing/", "", new StringWriter());
            string html = new CPageNotFoundPage().GetHtmlString(RenderMode.NormalWithValue);

            Assert.StartsWith("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"", html);
            Assert.Contains("<title>Page Not Found !</title>", html);
            Assert.Contains(CFrameworkResourceModule.GetUrl("PageNotFoundcss.css", false), html);
            Assert.Contains("We're sorry! This page is not available.", html);
            Assert.Contains(CPageNotFoundPage.VersionInfo, html);
        }
    }
}
