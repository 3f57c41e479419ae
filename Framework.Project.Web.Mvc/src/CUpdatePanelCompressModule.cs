/*
 * Hooks each request after its handler has run and, for Ajax requests, puts a compressing filter
 * on the response chosen from the Accept-Encoding header. Paths ending in a DevExpress or Telerik
 * handler name, upload progress requests and upload posts are skipped before the header is read.
 * When both gzip and deflate are accepted, gzip is used; with neither, the response is left
 * unchanged. The public static checks read only the request path or query string, so other code
 * can call them too.
 */
using System;
using System.IO.Compression;
using System.Web;
using Framework.Project.Web.Extension;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Compresses the answers of the framework's Ajax calls (update panels, page methods) with
    /// gzip or deflate when the browser accepts it. DevExpress and Telerik handler requests and
    /// upload requests are left as they are.
    /// </summary>
    public class CUpdatePanelCompressModule : CHttpModuleBase
    {
        private const string UploadProgressHandlerPage = "ASPxUploadProgressHandlerPage.ashx";
        private const string DxResourceHandler = "DXR.axd";
        private const string TelerikWebResourceHandler = "Telerik.Web.UI.WebResource.axd";
        private const string TelerikAssetHandler = "asset.axd";
        private const string UploadingCallbackParameter = "DXUploadingCallback";

        public override void Init(HttpApplication HttpApp)
        {
            HttpApp.PostRequestHandlerExecute += PostRequestHandlerExecute;
        }

        private void PostRequestHandlerExecute(object sender, EventArgs e)
        {
            HttpApplication httpApp = (HttpApplication)sender;
            HttpRequest request = httpApp.Request;
            if (!request.IsAjaxRequest() || IsDxHandlerRequest(httpApp) || IsTelerikHandlerRequest(httpApp)
                || IsASPxUploadProgressHttpHandler(httpApp) || IsASPxUploadingCallback())
                return;

            // A missing header becomes "", so neither IndexOf matches and the method returns
            // unchanged. A value of "gzip, deflate" picks gzip.
            string acceptEncoding = request.Headers["Accept-Encoding"] ?? "";
            HttpResponse response = httpApp.Response;
            if (acceptEncoding.IndexOf("gzip", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // The compressor wraps the current Filter, so its compressed output still passes
                // through any filter already set.
                response.Filter = new GZipStream(response.Filter, CompressionMode.Compress);
                response.AppendHeader("Content-Encoding", "gzip");
            }
            else if (acceptEncoding.IndexOf("deflate", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                response.Filter = new DeflateStream(response.Filter, CompressionMode.Compress);
                response.AppendHeader("Content-Encoding", "deflate");
            }
            else
                return;
            // Vary is sent only when a filter was set, so caches keep compressed and plain answers
            // apart by Accept-Encoding.
            response.AppendHeader("Vary", "Accept-Encoding");
        }

        public static bool IsASPxUploadProgressHttpHandler(HttpApplication HttpApp)
        {
            return HttpApp.Request.Path.EndsWith(UploadProgressHandlerPage, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsDxHandlerRequest(HttpApplication HttpApp)
        {
            // The match is a case-insensitive suffix test, so "/app/dxr.axd" matches and
            // "/DXR.axd/x" does not.
            return HttpApp.Request.Path.EndsWith(DxResourceHandler, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsTelerikHandlerRequest(HttpApplication HttpApp)
        {
            string path = HttpApp.Request.Path;
            return path.EndsWith(TelerikWebResourceHandler, StringComparison.OrdinalIgnoreCase)
                || path.EndsWith(TelerikAssetHandler, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for the posts of an upload control (the DXUploadingCallback parameter is set).
        /// </summary>
        public static bool IsASPxUploadingCallback()
        {
            HttpContext context = HttpContext.Current;
            // Without a current context the answer is false, and an empty parameter value counts
            // as not set.
            return context != null && !String.IsNullOrEmpty(context.Request.QueryString[UploadingCallbackParameter]);
        }
    }
}
