/*
 * Memo editor with a MaxLength kept on its CMemoEditorProperties; when it is positive, the startup
 * script routes the key events to the client function OnMemoKeyEvent and sets a MaxLength field on
 * the client object.
 */
using System;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.UI.WebControls;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using System.Drawing.Drawing2D;
using DevExpress.XtraCharts;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Класс представляет memo-edit от DevExpress
    /// </summary>
    public class CMemoEditor : ASPxMemo
    {
        public CMemoEditor()
            : base()
        { }

        protected override EditPropertiesBase CreateProperties()
        {
            return new CMemoEditorProperties(this);
        }

        protected internal new CMemoEditorProperties Properties
        {
            get { return base.Properties as CMemoEditorProperties; }
        }

        protected override string GetStartupScript()
        {
            // Zero or negative means no limit: no handlers and no client field. With 200 the
            // script ends in "window.<ClientID>.MaxLength = 200;".
            if (this.MaxLength > 0)
            {
                ClientSideEvents.KeyDown = "OnMemoKeyEvent";
                ClientSideEvents.KeyUp = "OnMemoKeyEvent";
                ClientSideEvents.KeyPress = "OnMemoKeyEvent";
            }
            return base.GetStartupScript() +
                (this.MaxLength > 0 ? "window." + this.ClientID + ".MaxLength = " + this.MaxLength + ";" : "");
        }

        public Int32 MaxLength
        {
            // Reads and writes go through Properties, so the editor and its properties share one
            // value.
            get { return Properties.MaxLength; }
            set { Properties.MaxLength = value; }
        }
    }
}
