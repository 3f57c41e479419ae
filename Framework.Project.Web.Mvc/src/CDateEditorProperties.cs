using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Editor properties whose edit instance is a CDateEditor (the date editor of grids and forms).
    /// </summary>
    public class CDateEditorProperties : DateEditProperties
    {
        public CDateEditorProperties() : base() { }
        public CDateEditorProperties(IPropertiesOwner owner) : base(owner) { }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CDateEditor();
        }
    }
}
