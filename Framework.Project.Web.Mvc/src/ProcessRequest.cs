/*
 * Delegate that handles a request given only its HttpContext.
 */
using System.Web;

namespace Framework.Project.Web.Mvc
{
    public delegate void ProcessRequestDelegate(HttpContext context);
}
