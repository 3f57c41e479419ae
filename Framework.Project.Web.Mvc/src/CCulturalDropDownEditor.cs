/*
 * Drop-down edit editor whose properties object is a CCulturalDropDownEditorProperties built for
 * it, so its settings come from that class.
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

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Базовый класс для выпадающих списков с культурой
    /// </summary>
    public class CCulturalDropDownEditor : ASPxDropDownEdit
    {
        protected override EditPropertiesBase CreateProperties()
        {
            // The editor passes itself as the properties object's owner argument.
            return new CCulturalDropDownEditorProperties(this);
        }
    }
}
