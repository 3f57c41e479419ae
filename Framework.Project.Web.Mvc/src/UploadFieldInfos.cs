/*
 * Holds the field names "FileName", "FileType", "FileSize" and "FileContent" as shared static
 * strings, so code that reads or writes uploaded file records can refer to one name for each
 * field.
 */
using Framework.Project.Info;
using System.Web;
using Framework.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxClasses;
using Framework.Project.Web.Extension;
using Framework.Drawing;
using DevExpress.Web;
using System.Web.UI.HtmlControls;

namespace Framework.Project.Web.Mvc
{
    public static class UploadFieldInfos
    {
        public static string FileName_FieldName = "FileName";
        public static string FileType_FieldName = "FileType";
        public static string FileSize_FieldName = "FileSize";
        public static string FileContent_FieldName = "FileContent";
    }
}
