/*
 * A DevExpress hyperlink that acts as a button: it implements IButtonControl, renders as a link
 * that goes nowhere, and moves any client click script into an inline onclick attribute during
 * load. The button settings (validation, command name and argument, postback URL, validation
 * group) live in the base control's property store, with defaults that match their attributes.
 * Click and Command handlers are kept in the control's Events list.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Web.UI.Design;
using Framework.Project.Web.Mvc;
using Framework.Project.Info;

namespace Framework.Project.Web.Mvc
{
    public class CLinkButton : ASPxHyperLink, IButtonControl
    {
        /// <summary>
        /// These objects are used only as keys into the Events list. Each event has its own key, so
        /// the two handler lists stay separate.
        /// </summary>
        private static readonly object EventClick = new object();
        private static readonly object EventCommand = new object();

        public CLinkButton()
        {
            // "javascript:;" gives the anchor a target that does nothing, so following it never
            // leaves the page.
            NavigateUrl = "javascript:;";

            Cursor = "pointer";
        }

        /// <summary>
        /// Replaces the editor's properties object with CLinkButtonProperties bound to this
        /// control.
        /// </summary>
        protected override EditPropertiesBase CreateProperties()
        {
            return new CLinkButtonProperties(this);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The Click script is passed through the project web helper, and "return false;" is
            // appended to cancel the browser's default link action. Clearing
            // ClientSideEvents.Click afterwards leaves the inline onclick attribute as the only
            // place the handler is set. An empty or null script leaves the attributes unchanged.
            if (String.IsNullOrEmpty(this.ClientSideEvents.Click) == false)
            {
                Attributes["onclick"] =
                    CDefaultInstanceObject<CProjectWebHelper>.Default.GetSimpleClientSideEventScript(
                        this.ClientSideEvents.Click) + "return false;";
                this.ClientSideEvents.Click = "";
            }
        }

        [DefaultValue(true)]
        [Description("Gets or sets a value indicating whether validation (client and server) is performed when the button control is clicked. ")]
        [AutoFormatDisable]
        [Category("Behavior")]
        public virtual bool CausesValidation
        {
            // Reads from the base property store and returns true when the value was never set,
            // matching the DefaultValue attribute.
            get { return GetBoolProperty("CausesValidation", true); }
            set { SetBoolProperty("CausesValidation", true, value); }
        }
        [AutoFormatDisable]
        [Description("Gets or sets an optional parameter passed to the ASPxButton.Command event along with the associated ASPxButton.CommandName.")]
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(false)]
        public string CommandArgument
        {
            get { return GetStringProperty("CommandArgument", ""); }
            set { SetStringProperty("CommandArgument", "", value); }
        }

        [Description("Gets or sets the command name associated with the ASPxButton control that is passed to the ASPxButton.Command event.")]
        [Category("Behavior")]
        [DefaultValue("")]
        [AutoFormatDisable]
        [Localizable(false)]
        public string CommandName
        {
            get { return GetStringProperty("CommandName", ""); }
            set { SetStringProperty("CommandName", "", value); }
        }

        [DefaultValue("")]
        [Description("Gets or sets the URL of the page to post to from the current page when the button control is clicked. ")]
        [AutoFormatDisable]
        [Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        [Category("Behavior")]
        [Localizable(false)]
        [UrlProperty]
        public string PostBackUrl
        {
            get { return GetStringProperty("PostBackUrl", ""); }
            set { SetStringProperty("PostBackUrl", "", value); }
        }
        [AutoFormatDisable]
        [DefaultValue("")]
        [Description("Gets or sets the group of controls for which the button control causes validation. ")]
        [Category("Behavior")]
        [Localizable(false)]
        public string ValidationGroup
        {
            get { return GetStringProperty("ValidationGroup", ""); }
            set { SetStringProperty("ValidationGroup", "", value); }
        }
        [Category("Action")]
        public event EventHandler Click
        {
            // Handlers are stored in the control's Events list under EventClick, not in a field.
            add { Events.AddHandler(EventClick, value); }
            remove { Events.RemoveHandler(EventClick, value); }
        }
        [Category("Action")]
        public event CommandEventHandler Command
        {
            add { Events.AddHandler(EventCommand, value); }
            remove { Events.RemoveHandler(EventCommand, value); }
        }
        /// <summary>
        /// An explicit IButtonControl member that forwards to the hyperlink's own Text.
        /// </summary>
        string IButtonControl.Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
    }
}
