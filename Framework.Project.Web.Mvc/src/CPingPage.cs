using System.Web;
using System.Web.SessionState;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Server status check: answers "OK" without caching. Pages call it every minute through
    /// PageMethods.ping, which also keeps the session alive.
    /// </summary>
    public class CPingPage : IHttpHandler, IRequiresSessionState
    {
        public const int PingInterval = 60000;

        /// <summary>
        /// Client script defining PageMethods.ping and starting its timer.
        /// </summary>
        public static string GetPingMethodString()
        {
            string url = CPageBase.GetUrlWithVirtualPath(CHttpApplication.Current.PingPageUrlName);
            return "PageMethods.ping = function () { $.ajax({ url: '" + url + "', type: 'GET', cache: false }); }; " +
                   "window.setInterval('PageMethods.ping();', " + PingInterval.ToString() + ");";
        }

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            context.Response.Write("OK");
        }
    }
}
