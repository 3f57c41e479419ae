/*
 * Editor properties that create a CIPEditor as their edit instance; both constructors only pass
 * through to the base.
 */
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    public class CIPEditorProperties : EditProperties
    {
        public CIPEditorProperties()
            : base()
        {
        }

        public CIPEditorProperties(IPropertiesOwner owner)
            : base(owner)
        {
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CIPEditor();
        }
    }
}
