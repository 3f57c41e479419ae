/*
 * Extension checks that classify an ASP.NET request: as an XMLHttpRequest by its header, as one of
 * two callback kinds by a request parameter, or by HTTP method.
 */
namespace Framework.Project.Web.Extension
{
    public static class HttpRequestExtension
    {
        public static bool IsAjaxRequest(this System.Web.HttpRequest httpReq)
        {
            if (httpReq != null)
            {
                // A missing header gives false, and the value must match exactly, case included.
                if (httpReq.Headers["X-Requested-With"] != null)
                    return httpReq.Headers["X-Requested-With"] == "XMLHttpRequest";
            }
            return false;
        }

        public static bool IsFrameworkAjaxCall(this System.Web.HttpRequest httpReq)
        {
            string ajaxParamName = "tordaza";

            // True only when the "frm" value is exactly "tordaza"; a missing value counts as false.
            return httpReq.Params["frm"] == null ? false : httpReq.Params["frm"] == ajaxParamName ? true : false;
        }

        public static bool IsDevExAjaxCall(this System.Web.HttpRequest httpReq)
        {
            // Params searches the query string, form, cookies and server variables, so the name
            // may come from any of them; an empty value counts as false.
            return httpReq.Params["DXCallbackName"] == null ? false : (httpReq.Params["DXCallbackName"] != "") ? true : false;
        }

        public static bool IsGetRequest(this System.Web.HttpRequest httpReq)
        {
            // RequestType is compared to upper-case "GET"; a null request gives false here and in
            // IsPostRequest.
            if (httpReq != null)
                return httpReq.RequestType == "GET";
            else
                return false;
        }

        public static bool IsPostRequest(this System.Web.HttpRequest httpReq) {
            if (httpReq != null)
                return httpReq.RequestType == "POST";
            else
                return false;
        }
    }
}
