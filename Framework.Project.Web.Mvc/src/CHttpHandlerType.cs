/*
 * Four handler kinds: two framework handlers, an MVC handler and an ASP.NET handler.
 */
namespace Framework.Project.Web.Mvc
{
    public enum CHttpHandlerType
    {
        FrameworkHandler,
        FrameworkSimpleHandler,
        MvcHandler,
        Asp_Net_Handler
    }//public enum CHttpHandlerType
}
