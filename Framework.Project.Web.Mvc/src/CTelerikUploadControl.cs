using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// File upload editor rendered with the Telerik upload component (several files, sent
    /// asynchronously to the page).
    /// </summary>
    public class CTelerikUploadControl : CUploadControl
    {
        protected override WebControl CreateEditControl()
        {
            return new CTelerikUploadControlControl(this);
        }

        protected override EditPropertiesBase CreateProperties()
        {
            return new CTelerikUploadControlProperties(this);
        }
    }
}
