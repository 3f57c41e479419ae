using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Properties of the relation editor with a choose button; the display text goes through the
    /// cultural helper of CCulturalButtonEditorProperties.
    /// </summary>
    public class CObjectRelationEditorProperties : CCulturalButtonEditorProperties
    {
        public CObjectRelationEditorProperties() : base() { }
        public CObjectRelationEditorProperties(IPropertiesOwner owner) : base(owner) { }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CObjectRelationEditor();
        }
    }
}
