/*
 * Color-edit properties that create a CColorEditor as their editor instance, so any editor built
 * from them is that subclass.
 */
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;

namespace Framework.Project.Web.Mvc
{
    public class CColorEditorProperties : ColorEditProperties
    {
        public CColorEditorProperties()
            : base()
        {
        }

        public CColorEditorProperties(IPropertiesOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Returns a new editor on each call.
        /// </summary>
        protected override ASPxEditBase CreateEditInstance()
        {
            return new CColorEditor();
        }
    }
}
