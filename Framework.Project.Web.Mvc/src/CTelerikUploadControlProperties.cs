/*
 * DevExpress edit properties whose CreateEditInstance override creates a CTelerikUploadControl.
 * Both constructors pass straight through to EditProperties, the second with an owner.
 */
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    public class CTelerikUploadControlProperties : EditProperties
    {
        public CTelerikUploadControlProperties() : base() { }
        public CTelerikUploadControlProperties(IPropertiesOwner owner) : base(owner) { }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CTelerikUploadControl();
        }//protected override ASPxEditBase CreateEditInstance()
    }//public class CTelerikUploadControlProperties : EditProperties
}
