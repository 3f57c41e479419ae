/*
 * Properties paired with CObjectRelationComboBoxEditor: they create that editor and otherwise
 * behave as the cultural combo box properties.
 */
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using System.Web.UI.WebControls;
using Framework.Project.Data;
using Framework.Web;
using System.Web.Mvc;
using Framework.Web.UI.CulturalEditor;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Cвойства редактора для выбора объекта связи
    /// </summary>
    public class CObjectRelationComboBoxEditorProperties : CCulturalComboBoxEditorProperties
    {
        public CObjectRelationComboBoxEditorProperties()
            : base()
        {
        }

        public CObjectRelationComboBoxEditorProperties(IPropertiesOwner owner)
            : base(owner)
        {
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CObjectRelationComboBoxEditor();
        }

        /// <summary>
        /// Pure delegation to CCulturalComboBoxEditorProperties, so CulturalEditorHelper still runs
        /// before the standard text; the behaviour matches having no override.
        /// </summary>
        public override string GetDisplayText(CreateDisplayControlArgs args, bool encode)
        {
            return base.GetDisplayText(args, encode);
        }
    }
}
