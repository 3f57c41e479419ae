/*
 * An editor that shows its value as the address of an inline frame filling the editor, with border
 * and scrolling settings kept in fields. RenderEditor writes the frame tag on the server.
 * GetStartupScript adds client GetValue and SetValue functions that read and write the frame's
 * src, so client code handles the address as the editor's value.
 */
using System.Web.UI;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Shows the page whose address is the editor's value in an IFRAME filling the editor.
    /// </summary>
    public class CIFrameControl : ASPxEdit
    {
        /// <summary>
        /// The defaults are no border and automatic scrolling.
        /// </summary>
        protected CFrameBorder FFrameBorder = CFrameBorder.No;
        protected CFrameScrolling FScrolling = CFrameScrolling.Auto;

        protected override EditPropertiesBase CreateProperties()
        {
            return new CIFrameControlProperties(this);
        }

        public CFrameBorder FrameBorder
        {
            get { return FFrameBorder; }
            set { FFrameBorder = value; }
        }

        public CFrameScrolling Scrolling
        {
            get { return FScrolling; }
            set { FScrolling = value; }
        }

        protected override void RenderEditor(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, InputID);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ToText(Value));
            // Only Yes gives "1"; any other value renders "0".
            writer.AddAttribute("frameborder", FrameBorder == CFrameBorder.Yes ? "1" : "0");
            // The enum member's name is written in lower case, so Auto renders as
            // scrolling="auto".
            writer.AddAttribute("scrolling", Scrolling.ToString().ToLowerInvariant());
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
            writer.RenderEndTag();
        }

        /// <summary>
        /// On the client the value is the address of the frame.
        /// </summary>
        protected override string GetStartupScript()
        {
            // Both functions look the frame up by InputID on every call and do nothing, or return
            // null, when it is not in the page; SetValue writes an empty src for a null value.
            return base.GetStartupScript() +
                "window." + ClientID + ".GetValue = function(){ var f = document.getElementById('" + InputID + "'); return f ? f.getAttribute('src') : null; };" +
                "window." + ClientID + ".SetValue = function(value){ var f = document.getElementById('" + InputID + "'); if (f) f.setAttribute('src', value == null ? '' : value); };";
        }
    }
}
