/*
 * Provides a culture-aware drop-down editor that the shared CProjectWebHelper instance makes
 * non-editable during construction. Its settings come from CNotEditableDropDownEditorProperties.
 * The base constructor runs first, so every subclass starts out non-editable.
 */
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Web.UI;
using Framework.Project.Info;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Rendering;
using Framework.Project.Common;
using Framework.Utils;
using DevExpress.Web.ASPxCallback;
using Framework.Web.UI.CulturalEditor;

namespace Framework.Project.Web.Mvc
{
    public class CNotEditableDropDownEditor : CCulturalDropDownEditor
    {
        public CNotEditableDropDownEditor()
        {
            CDefaultInstanceObject<CProjectWebHelper>.Default.PrepareAsNotEditableEditor(this);
        }
        protected override EditPropertiesBase CreateProperties()
        {
            return new CNotEditableDropDownEditorProperties(this);
        }

    }
}
