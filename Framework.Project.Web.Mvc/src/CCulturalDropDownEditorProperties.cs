/*
 * Drop-down properties paired with CCulturalDropDownEditor: they create that editor and run
 * CulturalEditorHelper before the standard display-text logic.
 */
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using System.Web.UI.WebControls;
using Framework.Project.Data;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Базовый класс для культурных свойств выпадающих списков
    /// </summary>
    public class CCulturalDropDownEditorProperties : DropDownEditProperties
    {
        public CCulturalDropDownEditorProperties()
            : base()
        {
        }

        public CCulturalDropDownEditorProperties(IPropertiesOwner owner)
            : base(owner)
        {
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CCulturalDropDownEditor();
        }

        /// <summary>
        /// The helper's result is discarded; it is called first with the same args and encode flag,
        /// so whatever it changes on args is already in place when the base builds the text.
        /// </summary>
        public override string GetDisplayText(CreateDisplayControlArgs args, bool encode)
        {
            CulturalEditorHelper.GetDisplayTextHandler(args, encode);
            return base.GetDisplayText(args, encode);
        }
    }
}
