using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using System.Web.Hosting;
using Framework.Project.Web.Mvc;

namespace Framework.Project.Web.Tests
{
    /// <summary>
    /// Runs a request through the framework without a web server: the test domain is marked as
    /// an ASP.NET application rooted at the test folder, and each request gets an HttpContext
    /// whose application instance is a CHttpApplication (built without its constructor, which
    /// would rewrite Web.config).
    /// </summary>
    public static class CWebTestHost
    {
        static CWebTestHost()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            domain.SetData(".appVPath", "/");
            domain.SetData(".appPath", domain.BaseDirectory);
            domain.SetData(".appId", "FrameworkProjectWebTests");
            domain.SetData(".hostingVirtualPath", "/");
            domain.SetData(".hostingInstallDir", domain.BaseDirectory);
            // Mono's HttpApplication.Request is only available once an application factory exists.
            Type factoryType = typeof(HttpApplication).Assembly.GetType("System.Web.HttpApplicationFactory");
            FieldInfo factory = factoryType.GetField("theFactory", BindingFlags.NonPublic | BindingFlags.Static);
            if (factory.GetValue(null) == null)
                factory.SetValue(null, FormatterServices.GetUninitializedObject(factoryType));
            factoryType.GetField("app_start_needed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(factory.GetValue(null), false);
        }

        public static HttpContext Begin(string Path, string Query, TextWriter Output)
        {
            return Begin(new SimpleWorkerRequest(Path, Query, Output));
        }

        public static HttpContext Begin(HttpWorkerRequest Request)
        {
            HttpContext context = new HttpContext(Request);
            CHttpApplication application = (CHttpApplication)FormatterServices.GetUninitializedObject(typeof(CHttpApplication));
            typeof(HttpApplication).GetField("context", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(application, context);
            context.ApplicationInstance = application;
            HttpContext.Current = context;
            application.MultiLanguageEnabled = false;
            return context;
        }
    }
}
