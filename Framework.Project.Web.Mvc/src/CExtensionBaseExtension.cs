/*
 * Renders a DevExpress MVC extension after emptying the context dictionary stored under
 * "DXMvcExtensions", so the render sees none of the extensions registered before it. GetHtmlTo
 * only forwards to RenderTo, so the two give the same output.
 */
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.Mvc;
using System.Collections.Generic;
using DevExpress.Web.ASPxClasses;
using Framework.Logging;
using Framework.Project.Web.Extension;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using Framework.Project.Info;
using Framework.Project.Data.Web.UI;
using System.Web.UI;

namespace Framework.Project.Web.Mvc
{
    public static class CExtensionBaseExtension
    {
        public static void GetHtmlTo(this ExtensionBase ext)
        {
           RenderTo(ext);
        }

        public static void RenderTo(this ExtensionBase ext)
        {
            Dictionary<string, ExtensionBase> extensions = HttpUtils.GetContextObject<Dictionary<string, ExtensionBase>>("DXMvcExtensions");
            extensions.Clear();
            ext.Render();
        }
    }
}
