/*
 * Combo box that differs from CCulturalComboBoxEditor only in creating
 * CObjectRelationComboBoxEditorProperties, which derive from the cultural properties and so keep
 * the cultural display text.
 */
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using System.Drawing.Drawing2D;
using DevExpress.XtraCharts;
using Framework.Web.UI.CulturalEditor;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Редактор для выбора объекта для связи
    /// </summary>
    public class CObjectRelationComboBoxEditor : CCulturalComboBoxEditor
    {
        protected override EditPropertiesBase CreateProperties()
        {
            return new CObjectRelationComboBoxEditorProperties(this);
        }
    }
}
