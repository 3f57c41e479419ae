using System;
using System.Web.Mvc;
using System.Web;
using Telerik.Web.Mvc.UI;
using System.Resources;
using Framework.Project.Web.Extension;
using System.Text;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;
using Framework.Project.Common;
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxEditors;
using Framework.Project.Info;
using DevExpress.Web.ASPxClasses.Internal;

namespace Framework.Project.Web.Mvc
{
    public class CViewDxAspNetComponentBase : CViewComponentBaseContainer
    {
        private ASPxWebControl _dxcontrol = null;
        private string _id = "";
        public static string containerExtensionName = "aspnet_container";



        public CViewDxAspNetComponentBase(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
            Parent = null;
        }

        public override void WriteHtml(HtmlTextWriter writer)
        {
            string r = GetHtml();
            writer.Write(r);
        }
   
        public bool IsAjaxRequest()
        {
            return CHttpApplication.Current.Request.IsAjaxRequest();
        }

        public override string GetHtml(bool isAddContainerDiv = true)
        {
            // Every component rendered through CHttpApplication.Current uses this same builder, so
            // it is cleared before rendering and again before returning.
            CHttpApplication.Current.HtmlVirtualHelper_StringBuilder.Clear();
            _dxcontrol.RenderControl(CHttpApplication.Current.HtmlVirtualHelper_HtmlTextWriter);
            string w = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder.ToString();

            if (w.Contains("/*DX*/")) return w;

            string s1 = "";
            string s2 = "";
            string s3 = "";
            string s4 = "";
            // On a non-Ajax request, only the HTML from SeparateHtmlJsAndInstallScript is kept,
            // and s3 stays empty.
            if (IsAjaxRequest())
            {
                CViewDxComponentBase.SeparateHtmlAndJavascript(w, out s1, out s2);
                // The script in s2 is split into setup (s3) and install (s4) parts; s4 is not
                // included in the result.
                CViewDxComponentBase.SeparateSetupAndInstallJavascript(s2, out s3, out s4);
            }
            else CViewDxComponentBase.SeparateHtmlJsAndInstallScript(w, out s1);

            StringBuilder sb = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder;
            sb.Clear();
            sb.Append(s1);
            sb.Append(s3);

            w = sb.ToString();

            // Clearing after ToString leaves the shared builder empty for the next component.
            sb.Clear();
            return w;

        }

        public string ToHtmlStringWithInitScript(HtmlTextWriter writer = null)
        {
            string result = GetHtml();
            if (writer != null) writer.Write(result);
            return result;
        }

        public ASPxWebControl DxControl
        {
            get { return _dxcontrol; }
            set { _dxcontrol = value; }
        }

        public string Id
        {
            get { return _id; }
            set
            {
                // Appends containerExtensionName only once: "grid" becomes "gridaspnet_container",
                // while a value that already contains it is kept as is. A null value throws
                // NullReferenceException.
                if (value.Contains(containerExtensionName)) _id = value;
                else _id = value + containerExtensionName;
            }
        }

        private CViewComponentBaseContainer parent;
        public CViewComponentBaseContainer Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }
    }
}
