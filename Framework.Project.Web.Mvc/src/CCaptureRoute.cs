/*
 * Registers one catch-all route, pattern {*catchall}, under the name CatchAll, so every URL is
 * handed to CMvcRouteHandler. Current creates one shared instance on first read, and Register adds
 * that instance to the global route table inside the table's read lock.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Framework.Project.Common;
using Framework.Project.Web;
using System.Web.UI;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// MVC核心引擎处理类，负责引导MVC的调度功能，处理所有的请求
    /// </summary>
    public class CCaptureRoute : Route
    {
        private static CCaptureRoute _current = null;
        public CCaptureRoute()
            : base("{*catchall}", new CMvcRouteHandler())
        {
        }
                
        public static CCaptureRoute Current
        {
            get
            {
                if (_current == null)
                    _current = new CCaptureRoute();
                return _current;
            }
        }
        public static void Register()
        {
            // RouteCollection.Add throws when the name CatchAll is already present, so a second
            // call to Register fails.
            if (RouteTable.Routes != null)
            {
                using (RouteTable.Routes.GetReadLock())
                {
					RouteTable.Routes.Add("CatchAll", Current);
                }
            }
        }
    }

}
