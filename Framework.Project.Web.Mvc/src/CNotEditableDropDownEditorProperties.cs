/*
 * Drop-down properties that keep the cultural display-text handling of
 * CCulturalDropDownEditorProperties and only change the editor they create to
 * CNotEditableDropDownEditor.
 */
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using System.Web.UI.WebControls;
using Framework.Project.Data;
using Framework.Web.UI.CulturalEditor;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Класс для культурных свойств нередактируемых выпадающих списков
    /// </summary>
    public class CNotEditableDropDownEditorProperties : CCulturalDropDownEditorProperties
    {
        public CNotEditableDropDownEditorProperties()
            : base()
        { }
        
        public CNotEditableDropDownEditorProperties(IPropertiesOwner owner)
            : base(owner)
        { }
        /// <summary>
        /// The only override; both constructors simply pass through to the cultural base.
        /// </summary>
        protected override ASPxEditBase CreateEditInstance()
        {
            return new CNotEditableDropDownEditor();
        }
    }
}
