/*
 * Handler that leaves every response untouched; IsReusable is true, so ASP.NET may reuse one
 * instance.
 */
using System.Web;

namespace Framework.Project.Web.Mvc
{
    public class CTestHandler : IHttpHandler
    {
        #region IHttpHandler 成员

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            
        }

        #endregion
    }
}
