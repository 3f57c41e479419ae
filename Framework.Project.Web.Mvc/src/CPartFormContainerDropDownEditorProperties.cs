using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Properties of the drop-down editor that shows a part form; FormName names that form.
    /// </summary>
    public class CPartFormContainerDropDownEditorProperties : CNotEditableDropDownEditorProperties
    {
        protected string FFormName = "";

        public CPartFormContainerDropDownEditorProperties() : base() { }
        public CPartFormContainerDropDownEditorProperties(IPropertiesOwner owner) : base(owner) { }

        public string FormName
        {
            get { return FFormName; }
            set { FFormName = value; }
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CPartFormContainerDropDownEditor();
        }
    }
}
