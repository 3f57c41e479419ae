using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Properties of the relation editor that shows the record list in its drop-down window.
    /// </summary>
    public class CObjectRelationDropDownEditorProperties : CNotEditableDropDownEditorProperties
    {
        public CObjectRelationDropDownEditorProperties() : base() { }
        public CObjectRelationDropDownEditorProperties(IPropertiesOwner owner) : base(owner) { }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CObjectRelationDropDownEditor();
        }
    }
}
