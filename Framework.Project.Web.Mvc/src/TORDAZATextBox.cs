/*
 * Telerik view component for a text box with an optional delete button. The constructor sets
 * defaults and registers its script; WriteInitializationScript creates the client object, and
 * WriteHtml checks settings, renders markup through TORDAZATextBoxHtmlBuilder and then appends the
 * base output.
 */
using System;
using System.Linq;
using System.IO;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.Extensions;
using Telerik.Web.Mvc.Infrastructure;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Telerik view component for a text box. The client object is created as tTORDAZATextBox from
    /// TordazaTextBox.js.
    /// </summary>
    public class TORDAZATextBox : ViewComponentBase
    {
        private Boolean _showTextDeleteButton;
        private Int32 _height;
        private Int32 _width;
        private String _value;
        private Boolean _enable;
        private TORDAZATextBoxType _type;

        public TORDAZATextBox(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
            // Defaults: zero width and height, delete button shown, enabled, empty value and text
            // type.
            this._width = 0;
            this._height = 0;
            this._showTextDeleteButton = true;
            this._value = "";
            this._enable = true;
            this._type = TORDAZATextBoxType.text;
            this.ScriptFileNames.Add("TordazaTextBox.js");
        }

        public override void WriteInitializationScript(TextWriter writer)
        {
            // Only showTextDeleteButton goes into the client object; size, value, enabled state
            // and type are not written here.
            IClientSideObjectWriter objWriter = ClientSideObjectWriterFactory.Create(this.Id, "tTORDAZATextBox", writer);
            objWriter.Start();
            objWriter.Append("showTextDeleteButton", this._showTextDeleteButton, true);
            objWriter.Complete();
        }

        /// <summary>
        /// Adds no checks of its own beyond the base ones.
        /// </summary>
        public override void VerifySettings()
        {
            base.VerifySettings();
        }

        public override void WriteHtml(System.Web.UI.HtmlTextWriter writer)
        {
            Guard.IsNotNull(writer, "writer");
            // Settings are checked before any markup is built, so nothing has been written if the
            // check throws.
            VerifySettings();
            // The builder receives the whole component and produces one node tree.
            var builder = new TORDAZATextBoxHtmlBuilder(this);
            var node = builder.Build();

            node.WriteTo(writer);

            // Base output follows the text box markup.
            base.WriteHtml(writer);
        }

        #region Properties

        public Boolean showTextDeleteButton
        {
            get { return this._showTextDeleteButton; }
            set { this._showTextDeleteButton = value; }
        }

        public Int32 height
        {
            get { return this._height; }
            set { this._height = value; }
        }

        public Int32 width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        public String value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        public Boolean enable
        {
            get { return this._enable; }
            set { this._enable = value; }
        }

        public TORDAZATextBoxType type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        #endregion
    }
}
