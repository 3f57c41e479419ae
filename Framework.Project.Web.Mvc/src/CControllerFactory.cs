/*
 * Supplies MVC with a controller that is already stored in the current request's item store under
 * CMvcRouteHandler.newController, instead of building one, and clears that slot when MVC releases
 * the controller.
 */
namespace Framework.Project.Web.Mvc {
	using System.Web.Mvc;
	using System.Web.Routing;
	using System.Web;
	using System.Web.SessionState;

	#region CControllerFactory
	public class CControllerFactory : IControllerFactory {
		public IController CreateController(RequestContext requestContext, string controllerName) {
			return (IController)HttpContext.Current.Items[CMvcRouteHandler.newController];
		}
		public SessionStateBehavior GetControllerSessionBehavior(RequestContext requestContext, string controllerName) {
			// Every controller gets full read-write session state.
			return SessionStateBehavior.Required;
		}
		public void ReleaseController(IController controller) {
			HttpContext.Current.Items[CMvcRouteHandler.newController] = null;
		}
	}
	#endregion CControllerFactory
}
