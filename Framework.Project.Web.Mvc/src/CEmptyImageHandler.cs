using System;
using System.Web;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Serves a transparent 1x1 GIF, the placeholder for empty image fields and spacers.
    /// </summary>
    public class CEmptyImageHandler : IHttpHandler
    {
        private const string ImageBase64 = "R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7";

        public static byte[] Image
        {
            get { return Convert.FromBase64String(ImageBase64); }
        }

        /// <summary>
        /// The handler's URL when one is registered under EmptyImageHandlerUrlName, else the
        /// image itself as a data URL.
        /// </summary>
        public static string GetUrl()
        {
            string urlName = CHttpApplication.Current != null ? CHttpApplication.Current.EmptyImageHandlerUrlName : "";
            if (!String.IsNullOrEmpty(urlName))
                return CPageBase.GetUrlWithVirtualPath(urlName);
            return "data:image/gif;base64," + ImageBase64;
        }

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            byte[] image = Image;
            context.Response.ContentType = "image/gif";
            context.Response.OutputStream.Write(image, 0, image.Length);
        }
    }
}
