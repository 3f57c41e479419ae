/*
 * Subclasses MvcHandler so that a handler can be built with a controller supplied up front; the
 * two-argument constructor stores it in the protected icontroller field, which the one-argument
 * constructor leaves null.
 */
using System.Web;
using System.Web.Compilation;
using System.Web.Mvc;
using System.Web.Routing;
using Framework.Project.Web.Extension;

namespace Framework.Project.Web.Mvc
{
    public class CMvcHttpHandler : MvcHandler
    {
        protected IController icontroller;
        public CMvcHttpHandler(RequestContext req) : base(req)
        {
        }

        public CMvcHttpHandler(RequestContext req, IController controller) : this(req)
        {
            icontroller = controller;
        }
    }
}
