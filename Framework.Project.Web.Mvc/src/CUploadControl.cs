using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// File upload editor; its inner control uploads the chosen file at once into the session's
    /// uploaded file list.
    /// </summary>
    public class CUploadControl : ASPxEdit
    {
        protected WebControl EditControl = null;

        public CUploadControl()
        {
            this.EditControl = CreateEditControl();
        }

        protected virtual WebControl CreateEditControl()
        {
            return new CUploadControlControl(this);
        }

        protected override EditPropertiesBase CreateProperties()
        {
            return new CUploadControlProperties(this);
        }

        protected override void CreateControlHierarchy()
        {
            base.CreateControlHierarchy();
            Controls.Add(EditControl);
        }
    }
}
