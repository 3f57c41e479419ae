/*
 * Edits an IP address as a row of text boxes owned by CIPEditorControl. On the server, Value joins
 * the boxes with dots and splits a dotted string back into them; GetStartupScript gives the client
 * object SetValue, GetValue and Focus functions that do the same in the browser. In both places a
 * single empty box makes the whole value empty.
 */
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using DevExpress.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using System.Drawing.Drawing2D;
using DevExpress.XtraCharts;
using System.Web.UI.HtmlControls;
using Framework.Utils;
using System.Web.Mvc.Html;
using System.Web.Mvc;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Класс представляет редактор IP - адреса
    /// </summary>
    public class CIPEditor : ASPxEdit
    {
        protected CIPEditorControl EditControl = null;

        public CIPEditor()
        {
            // The child control is built here so its Editors are available to Value and the
            // startup script; it joins the control tree only in CreateControlHierarchy.
            this.EditControl = new CIPEditorControl(this);
            this.Width = Unit.Pixel(220);
        }

        protected override EditPropertiesBase CreateProperties()
        {
            return new CIPEditorProperties(this);
        }

        protected override void CreateControlHierarchy()
        {
            base.CreateControlHierarchy();
            Controls.Add(EditControl);
        }

        public EditClientSideEvents ClientSideEvents
        {
            get { return ClientSideEventsInternal as EditClientSideEvents; }
        }

        public new CIPEditorProperties Properties
        {
            get { return base.Properties as CIPEditorProperties; }
        }

        public override object Value
        {
            get
            {
                // Any empty segment empties the whole value: boxes "10", "0", "" and "1" give "".
                foreach (ASPxTextBox Editor in this.EditControl.Editors)
                    if (CUtils.IsNullOrEmptyString(Editor.Value))
                        return "";
                string s = "";
                for (int i = 0; i < EditControl.Editors.Length; i++)
                {
                    s += EditControl.Editors[i].Value;
                    if (i != EditControl.Editors.Length - 1)
                        s += ".";
                }
                return s;
            }
            set
            {
                string s = CUtils.GetNotNullStringValue(value);
                ASPxTextBox Editor;
                ASPxTextBox[] Editors = this.EditControl.Editors;
                // The loop body picks the box, and the increment step then assigns it the next
                // token taken from s by CUtils.GetToken, which receives s by ref.
                for (int i = 0; i < Editors.Length; Editor.Value = CUtils.GetToken(ref s, "."), i++)
                    Editor = Editors[i];
            }
        }
        protected override string GetStartupScript()
        {
            string Script;
            // split caps the parts at four, and box i receives values[i].
            Script = 
                "window." + this.ClientID + ".SetValue = function(value){" +
                "var values = value.split('.', 4);";
            for (int i = 0; i < EditControl.Editors.Length; i++)
                Script +=
                    "window." + EditControl.Editors[i].ClientID + ".SetValue(values[" + i + "]);";
            Script += "};" +
                "window." + ClientID + ".GetValue = function(){";
            // Null and '' are both normalised to '' before the check below.
            for (int i = 0; i < EditControl.Editors.Length; i++)
                Script += "var Value" + i + " = window." + EditControl.Editors[i].ClientID + ".GetValue();" +
                "if (Value" + i + " == null || Value" + i + " === '') Value" + i + " = '';";
            // Mirrors the server getter: the dotted join is returned only when every box is
            // non-empty.
            Script += "if (";
            for (int i = 0; i < EditControl.Editors.Length; i++)
            {
                Script += "Value" + i + " !== ''";
                if (i != EditControl.Editors.Length - 1)
                    Script += " && ";
            }
            Script += ") return ";
            for (int i = 0; i < EditControl.Editors.Length; i++)
            {
                Script += "Value" + i;
                if (i != EditControl.Editors.Length - 1)
                    Script += " + '.' + ";
            }
            // Focus goes to the first box, so at least one box is required.
            Script += "; else return '';};" +
                "window." + this.ClientID + ".Focus = function(){" +
                "window." + this.EditControl.Editors[0].ClientID + ".Focus();};";
            // The generated functions are appended after the base script.
            return base.GetStartupScript() + Script;
        }
    }
}
