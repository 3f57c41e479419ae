/*
 * Caption label component for Telerik MVC views. WriteHtml builds a div around a label and writes
 * it. The label carries InputAttributes, a state class for disabled or warning, and the caption
 * text. WriteInitializationScript creates the client object from TordazaLabel.js, which the
 * constructor registers, and passes it the enable flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;
using Telerik.Web.Mvc.Infrastructure;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Telerik view component for a caption label. The client object is created as tTORDAZALabel
    /// from TordazaLabel.js. A required field shows a trailing "*", a warning field is marked with
    /// a class.
    /// </summary>
    public class TORDAZALabel : ViewComponentBase, IHGOLabelHtmlBuilder
    {
        /// <summary>
        /// Has no setter, so callers fill this dictionary in place. LabelTag copies its entries
        /// onto the label, not onto the outer div.
        /// </summary>
        private readonly IDictionary<string, object> _inputAttributes = new Dictionary<string, object>();

        public TORDAZALabel(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
            // Starting from an empty caption means LabelTag adds text to "" and not to null when
            // no caption is set.
            this.caption = "";
            this.enable = true;
            this.ScriptFileNames.Add("TordazaLabel.js");
        }

        public override void WriteInitializationScript(TextWriter writer)
        {
            IClientSideObjectWriter objWriter = ClientSideObjectWriterFactory.Create(this.Id, "tTORDAZALabel", writer);
            objWriter.Start();
            // The third argument is the default that Telerik's writer compares against. Enable is
            // only written when it is false.
            objWriter.Append("enable", this.enable, true);
            objWriter.Complete();
        }

        public override void WriteHtml(System.Web.UI.HtmlTextWriter writer)
        {
            Guard.IsNotNull(writer, "writer");
            // The settings are checked before any markup is built. The component's own markup is
            // written before base.WriteHtml runs.
            VerifySettings();
            Build().WriteTo(writer);
            base.WriteHtml(writer);
        }

        /// <summary>
        /// A div wrapping the label; a width of 0 leaves the size to the stylesheet.
        /// </summary>
        public IHtmlNode Build()
        {
            // PrependClass puts t-widget and t-hgolabel ahead of any class that comes from
            // HtmlAttributes. The id is set after the copied attributes.
            IHtmlNode tag = new HtmlElement("div").PrependClass("t-widget", "t-hgolabel").Attributes(this.HtmlAttributes).Attribute("id", this.Id);
            if (this.width != 0)
                tag.Css("width", this.width.ToString() + "px");
            // Example: width 120 gives style width:120px on the div, and the label is appended
            // inside the div.
            this.LabelTag().AppendTo(tag);
            return tag;
        }

        public IHtmlNode LabelTag()
        {
            IHtmlNode tag = new HtmlElement("label").Attributes(this.InputAttributes).AddClass("t-label");
            if (!this.enable)
                tag.AddClass("t-state-disabled");
            if (this.warningField)
                tag.AddClass("t-warning");
            // Example: caption "Name" with requiredField set gives the text "Name *". Without
            // requiredField the text is just "Name".
            tag.Text(this.caption + (this.requiredField ? " *" : ""));
            return tag;
        }

        #region Properties

        public int width { get; set; }

        public string caption { get; set; }

        public bool enable { get; set; }

        public bool requiredField { get; set; }

        public bool warningField { get; set; }

        public IDictionary<string, object> InputAttributes
        {
            get { return _inputAttributes; }
        }

        #endregion
    }
}
