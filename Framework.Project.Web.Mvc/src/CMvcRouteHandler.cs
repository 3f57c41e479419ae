using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Compilation;
using System.Web.Mvc;
using System.Web.Routing;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Route handler of the catch-all route: finds the request's entry in the application's
    /// handler table and creates its handler. A framework page gets the entry's master page,
    /// template and authentication settings; an MVC entry gets its controller and action. A URL
    /// with no entry is answered by the page-not-found page with status 404.
    /// </summary>
    public class CMvcRouteHandler : IRouteHandler
    {
        /// <summary>
        /// HttpContext.Items keys of the controller, route data and request context of the
        /// request.
        /// </summary>
        public const string newController = "newController";
        public const string newRouteData = "newRouteData";
        public const string newRequestContext = "newRequestContext";

        private const string ControllerSuffix = "Controller";

        public static bool IsMatchUrl(string url, out KeyValuePair<string, CHttpHandlerRouteProp> handler)
        {
            handler = CHttpApplication.Current.GetHandlerByUrl(url);
            return !String.IsNullOrEmpty(handler.Key);
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            HttpContextBase context = requestContext.HttpContext;
            context.Items[newRouteData] = requestContext.RouteData;
            context.Items[newRequestContext] = requestContext;

            Uri requestUrl = context.Items[CUrlRoutingModule.newReqUrl] as Uri;
            string url = requestUrl != null ? requestUrl.AbsolutePath : CPageBase.GetUrlWithOutVirtualPath(context.Request.Path);

            KeyValuePair<string, CHttpHandlerRouteProp> handler;
            if (!IsMatchUrl(url, out handler))
            {
                context.Response.StatusCode = 404;
                return (IHttpHandler)Activator.CreateInstance(CHttpApplication.Current.PageNotFoundPageHandler);
            }
            return CreateHandler(handler.Value, requestContext);
        }

        protected virtual IHttpHandler CreateHandler(CHttpHandlerRouteProp route, RequestContext requestContext)
        {
            switch (route.handlerType)
            {
                case CHttpHandlerType.MvcHandler:
                    IController controller = (IController)Activator.CreateInstance(route.controller);
                    string controllerName = route.controller.Name;
                    if (controllerName.EndsWith(ControllerSuffix, StringComparison.Ordinal))
                        controllerName = controllerName.Substring(0, controllerName.Length - ControllerSuffix.Length);
                    requestContext.RouteData.Values["controller"] = controllerName;
                    requestContext.RouteData.Values["action"] = route.action;
                    requestContext.HttpContext.Items[newController] = controller;
                    return new CMvcHttpHandler(requestContext, controller);

                case CHttpHandlerType.Asp_Net_Handler:
                    if (route.httpHandler == null)
                        return (IHttpHandler)BuildManager.CreateInstanceFromVirtualPath(route.TemplatePageName, typeof(IHttpHandler));
                    break;
            }

            IHttpHandler httpHandler = (IHttpHandler)Activator.CreateInstance(route.httpHandler);
            CPageBase page = httpHandler as CPageBase;
            if (page != null)
            {
                page.IsUseMasterPage = route.IsUseMasterPage;
                if (route.IsUseMasterPage)
                    page.MasterPageFileName = !String.IsNullOrEmpty(route.MasterPageName) ? route.MasterPageName
                        : (route.IsUseAppMasterPage ? CHttpApplication.Current.MasterPageName : "");
                page.IsUseTemplatePage = route.IsUseTemplatePage;
                page.TemplatePageFileName = route.TemplatePageName;
                page.IsRequiredAuthentication = route.IsRequiredAuthentication;
                // The page reads its own address from these (CPartPage.ParseUrl, CRecordListPage, the
                // update-panel callback URL); newReqUrl holds the request URL without the virtual path.
                Uri requestUrl = requestContext.HttpContext.Items[CUrlRoutingModule.newReqUrl] as Uri;
                if (requestUrl != null)
                {
                    page.urlWithOutVirtualPath = requestUrl.AbsolutePath;
                    page.urlWithVirtualPath = CPageBase.GetUrlWithVirtualPath(requestUrl.AbsolutePath);
                    page.urlWithVirtualPathWithParameters = CPageBase.GetUrlWithVirtualPath(requestUrl.PathAndQuery);
                }
            }
            return httpHandler;
        }
    }
}
