/*
 * Tests URL routing. It covers the handler table that maps URL names to handler types and
 * parameter segment counts, and the route handler that yields a matching handler or the not-found
 * page. It also covers the module that redirects paths lacking a trailing slash, the helper that
 * strips the virtual path, and installing a handler into a configuration file. Routing tests first
 * start a request with CWebTestHost so that CHttpApplication.Current exists, and call Initialize
 * before any lookup.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Routing;
using Framework.Project.Web.Extension;
using Framework.Project.Web.Mvc;
using Xunit;

namespace Framework.Project.Web.Tests
{
    public class RoutingTests
    {
        [Fact]
        public void HandlerTableMatchesEachUrlToItsHandlerAndParameters()
        {
            CWebTestHost.Begin("ping/", "", new StringWriter());
            CHttpApplication app = CHttpApplication.Current;
            app.Initialize();

            // Each tuple is URL name, parameter suffix, handler type and segment count. For
            // example, the part list page gets the suffix 1/2/3/, three segments, matching its
            // count of 3.
            var expected = new List<Tuple<string, string, Type, int>>
            {
                Tuple.Create(app.PingPageUrlName, "", typeof(CPingPage), 0),
                Tuple.Create(app.LoginPageUrlName, "", typeof(CLoginPage), 0),
                Tuple.Create(app.ChangePasswordPageUrlName, "", typeof(CChangePassword), 0),
                Tuple.Create(app.MainPageUrlName, "", typeof(CMainPage), 0),
                Tuple.Create(app.RecordInfoPageUrlName, "", typeof(CRecordInfoPage), 0),
                Tuple.Create(app.PartRecordListPageUrlName, "1/2/3/", typeof(CPartRecordListPage), 3),
                Tuple.Create(app.PartPageNewRecordUrlName, "1/2/", typeof(CPartPage), 2),
                Tuple.Create(app.PartPageEditRecordUrlName, "1/2/3/4/", typeof(CPartPage), 4),
                Tuple.Create(app.PartPageCopyRecordUrlName, "1/2/3/", typeof(CPartPage), 3),
                Tuple.Create(app.PartImageHandlerUrlName, "", typeof(CPartImageHandler), 0),
                Tuple.Create(app.PartUploadImagePageUrlName, "", typeof(CUploadPartImagePage), 0),
                Tuple.Create(app.PartSettingsPageUrlName, "1/2/", typeof(CPartSettingsPage), 2),
                Tuple.Create(app.PartFileHandlerUrlName, "", typeof(CPartFileHandler), 0),
            };
            foreach (var item in expected)
            {
                KeyValuePair<string, CHttpHandlerRouteProp> handler;
                // The URL with its suffix is the failure message, so a failing entry names itself.
                Assert.True(CMvcRouteHandler.IsMatchUrl(item.Item1 + item.Item2, out handler), item.Item1 + item.Item2);
                Assert.Equal(item.Item1, handler.Key);
                Assert.Equal(item.Item3, handler.Value.httpHandler);
                Assert.Equal(item.Item4, handler.Value.urlParameterSegmentCount);
            }

            KeyValuePair<string, CHttpHandlerRouteProp> none;
            // The edit page takes four parameters, so two are not enough; an unknown path has no entry.
            Assert.False(CMvcRouteHandler.IsMatchUrl(app.PartPageEditRecordUrlName + "1/2/", out none));
            // A miss still sets the out pair, with an empty key rather than the null key of a
            // default pair.
            Assert.False(CMvcRouteHandler.IsMatchUrl("/nothing/", out none));
            Assert.Equal("", none.Key);
        }

        [Fact]
        public void RouteHandlerCreatesTheEntrysHandlerOrThePageNotFoundPage()
        {
            HttpContext context = CWebTestHost.Begin("ping/", "", new StringWriter());
            CHttpApplication.Current.Initialize();
            // RouteData is empty, so the handler is picked from the request path alone: ping/
            // gives the ping page, nothing/ the not-found page.
            var requestContext = new RequestContext(new HttpContextWrapper(context), new RouteData());

            IHttpHandler ping = new CMvcRouteHandler().GetHttpHandler(requestContext);
            Assert.IsType<CPingPage>(ping);
            // The route handler keeps the request context in the HttpContext items under
            // newRequestContext, and the test expects the very same instance.
            Assert.Same(requestContext, context.Items[CMvcRouteHandler.newRequestContext]);

            // A new request is begun and Initialize is called again, so the second lookup sees the
            // nothing/ path.
            context = CWebTestHost.Begin("nothing/", "", new StringWriter());
            CHttpApplication.Current.Initialize();
            IHttpHandler notFound = new CMvcRouteHandler().GetHttpHandler(new RequestContext(new HttpContextWrapper(context), new RouteData()));
            Assert.IsType<CPageNotFoundPage>(notFound);
            // The not-found handler comes back with status 404 already set on the response.
            Assert.Equal(404, context.Response.StatusCode);
        }

        [Fact]
        public void PathWithoutTrailingSlashIsRedirectedPermanently()
        {
            HttpContext context = CWebTestHost.Begin("app/orders", "x=1", new StringWriter());
            // BeginRequest is called directly, with the application instance as sender as the
            // pipeline would pass it.
            new CUrlRoutingModule().BeginRequest(context.ApplicationInstance, EventArgs.Empty);
            Assert.Equal(301, context.Response.StatusCode);
            Assert.Equal("http://127.0.0.1/app/orders/?x=1", context.Response.RedirectLocation);

            // A path with a dot is a file and passes through unchanged.
            context = CWebTestHost.Begin("app/site.css", "", new StringWriter());
            new CUrlRoutingModule().BeginRequest(context.ApplicationInstance, EventArgs.Empty);
            // A status of 200 shows there was no redirect, yet the module still stores the request
            // URL in the items under newReqUrl.
            Assert.Equal(200, context.Response.StatusCode);
            Assert.Equal("/app/site.css", ((Uri)context.Items[CUrlRoutingModule.newReqUrl]).AbsolutePath);
        }

        [Fact]
        public void VirtualPathIsTakenFromThePathOnly()
        {
            // Only the leading app segment is removed, and host, remaining path and query stay. A
            // URL whose path is just the virtual path becomes the root.
            Assert.Equal("http://127.0.0.1/", new Uri("http://127.0.0.1/app").GetUrlWithoutVirtualPath("app").ToString());
            Assert.Equal("http://127.0.0.1/orders/?x=1", new Uri("http://127.0.0.1/app/orders/?x=1").GetUrlWithoutVirtualPath("app").ToString());
        }

        [Fact]
        public void HandlerIsInstalledIntoAConfigurationWithoutSystemWebServer()
        {
            // A uniquely named temp file keeps runs apart, and the finally removes it even when an
            // assertion fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(file, "<?xml version=\"1.0\"?>\n<configuration>\n</configuration>\n");
            try
            {
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None);
                // The file has no system.webServer section, so InstallHandler must create it. The
                // returned configuration is used because the section is read from it.
                config = CHttpHandlerBase.InstallHandler(typeof(CPartFileHandler), CVerbType.GET, "PartFile.axd", config, false);
                Assert.Contains("PartFile.axd", config.GetSection("system.webServer").SectionInformation.GetRawXml());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
