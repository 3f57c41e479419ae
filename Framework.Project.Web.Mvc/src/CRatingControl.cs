using System;
using System.Web.UI;
using DevExpress.Web.ASPxEditors;
using Framework.Utils;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Rating editor: ItemCount stars, the first Value of them filled. A click on a star makes its
    /// number the value; the value is kept in a hidden input.
    /// </summary>
    public class CRatingControl : ASPxEdit
    {
        public CRatingControl()
        {
            // The stars set the value through the client object.
            EnableClientSideAPI = true;
        }

        protected override EditPropertiesBase CreateProperties()
        {
            return new CRatingControlProperties(this);
        }

        public new CRatingControlProperties Properties
        {
            get { return base.Properties as CRatingControlProperties; }
        }

        public EditClientSideEvents ClientSideEvents
        {
            get { return ClientSideEventsInternal as EditClientSideEvents; }
        }

        public int ItemCount
        {
            get { return Properties.ItemCount; }
            set { Properties.ItemCount = value; }
        }

        protected string StarID(int Index)
        {
            return ClientID + "_S" + Index;
        }

        protected override void RenderEditor(HtmlTextWriter writer)
        {
            int Rating = CUtils.IsNull(Value) ? 0 : Convert.ToInt32(Value);
            AddInputAttributes(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Rating.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            bool Editable = IsEnabled && ClientEnabled && !ReadOnly;
            for (int i = 1; i <= ItemCount; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, StarID(i));
                if (Editable)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, String.Format("var o = window.{0}; o.SetValue({1}); if (o.onValueChanged) o.onValueChanged(o, {{}});", ClientID, i));
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.Write(i <= Rating ? "&#9733;" : "&#9734;");
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// On the client the value is the number of filled stars; setting it refills the stars.
        /// </summary>
        protected override string GetStartupScript()
        {
            return base.GetStartupScript() +
                "window." + ClientID + ".GetValue = function(){ return parseInt(this.input.value, 10) || 0; };" +
                "window." + ClientID + ".SetValue = function(value){ var v = parseInt(value, 10) || 0; this.input.value = v; " +
                "for (var i = 1; i <= " + ItemCount + "; i++) document.getElementById('" + ClientID + "_S' + i).innerHTML = i <= v ? '\\u2605' : '\\u2606'; };";
        }
    }
}
