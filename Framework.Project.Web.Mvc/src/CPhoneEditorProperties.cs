/*
 * Supplies EditProperties whose CreateEditInstance override returns a new CPhoneEditor, with both
 * constructors passing straight through to the base class.
 */
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Editor properties whose edit instance is a CPhoneEditor.
    /// </summary>
    public class CPhoneEditorProperties : EditProperties
    {

        public CPhoneEditorProperties()
            : base()
        {
        }

        public CPhoneEditorProperties(IPropertiesOwner owner)
            : base(owner)
        {
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            // Each call builds a fresh editor, so no instance is shared between calls.
            return new CPhoneEditor();
        }
    }

}
