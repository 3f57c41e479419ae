/*
 * Switches the DevExpress compression settings by writing four DXEnable keys into
 * ConfigurationManager.AppSettings.
 */
using System.Web.Configuration;
using System.Configuration;
using DevExpress;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.Mvc;

namespace Framework.Project.Web.Mvc
{
    public enum CdxCompressStatusType
    {
        DxCompress_Disabled,
        DxCompress_Enabled
    }

    public class CdxCompression
    {
        public static void ChangeStatus(CdxCompressStatusType compType)
        {
            switch (compType)
            {
                // Disabled turns HTML, callback and resource compression off, but keeps resource
                // merging on.
                case CdxCompressStatusType.DxCompress_Disabled:
                    ConfigurationManager.AppSettings["DXEnableHtmlCompression"] = "false";
                    ConfigurationManager.AppSettings["DXEnableCallbackCompression"] = "false";
                    ConfigurationManager.AppSettings["DXEnableResourceCompression"] = "false";
                    ConfigurationManager.AppSettings["DXEnableResourceMerging"] = "true";
                    break;
                // Enabled differs only in turning callback and resource compression on; HTML
                // compression stays off and merging stays on in both cases. Any other enum value
                // leaves the settings unchanged.
                case CdxCompressStatusType.DxCompress_Enabled:
                    ConfigurationManager.AppSettings["DXEnableHtmlCompression"] = "false";
                    ConfigurationManager.AppSettings["DXEnableCallbackCompression"] = "true";
                    ConfigurationManager.AppSettings["DXEnableResourceCompression"] = "true";
                    ConfigurationManager.AppSettings["DXEnableResourceMerging"] = "true";
                    break;
            }
        }

    }
}
