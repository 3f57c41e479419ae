// Stand-in for the DevExpress ASP.NET web controls (DevExpress.Web.ASPxClasses): the base web control,
// properties, styles, images and client-side-event holders, written from the callers in this tree.
// It is a stand-in, not the vendor's code: each control renders plain HTML of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses.Internal;

namespace DevExpress.Web.ASPxClasses
{
	/// <summary>An object that owns a properties holder and is told when it changes.</summary>
	public interface IPropertiesOwner
	{
		void Changed(PropertiesBase properties);
	}

	/// <summary>Base of every settings holder.</summary>
	public class PropertiesBase
	{
		public PropertiesBase() { }
		public PropertiesBase(IPropertiesOwner owner) { Owner = owner; }

		public IPropertiesOwner Owner { get; private set; }

		protected internal void SetOwner(IPropertiesOwner owner) { Owner = owner; }

		protected void Changed()
		{
			if (Owner != null) Owner.Changed(this);
		}

		/// <summary>Copies the settings of source that the two holders have in common.</summary>
		public virtual void Assign(PropertiesBase source) { SettingsCopier.Copy(source, this); }
	}

	/// <summary>Names a client object and its event handlers (JavaScript function texts).</summary>
	public class ClientSideEventsBase : PropertiesBase
	{
		readonly Dictionary<string, string> FHandlers = new Dictionary<string, string>();

		public ClientSideEventsBase() { }
		public ClientSideEventsBase(IPropertiesOwner owner) : base(owner) { }

		public string Init { get { return GetEventHandler("Init"); } set { SetEventHandler("Init", value); } }

		protected string GetEventHandler(string name)
		{
			string value;
			return FHandlers.TryGetValue(name, out value) ? value : "";
		}

		protected void SetEventHandler(string name, string value)
		{
			FHandlers[name] = value ?? "";
			Changed();
		}

		/// <summary>Handlers that are set, by event name.</summary>
		public IDictionary<string, string> GetHandlers()
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (KeyValuePair<string, string> pair in FHandlers)
				if (!string.IsNullOrEmpty(pair.Value)) result[pair.Key] = pair.Value;
			return result;
		}

		public override void Assign(PropertiesBase source)
		{
			ClientSideEventsBase events = source as ClientSideEventsBase;
			if (events == null) return;
			foreach (KeyValuePair<string, string> pair in events.FHandlers)
				FHandlers[pair.Key] = pair.Value;
		}
	}

	public class ClientSideEvents : ClientSideEventsBase
	{
		public ClientSideEvents() { }
		public ClientSideEvents(IPropertiesOwner owner) : base(owner) { }
	}

	public class CallbackClientSideEventsBase : ClientSideEvents
	{
		public CallbackClientSideEventsBase() { }
	}

	/// <summary>An image reference with its state variants.</summary>
	public class ImagePropertiesBase : PropertiesBase
	{
		public ImagePropertiesBase() { }
		public ImagePropertiesBase(string url) { Url = url; }

		public string Url { get; set; }
		public string UrlDisabled { get; set; }
		public string AlternateText { get; set; }
		public string ToolTip { get; set; }
		public Unit Width { get; set; }
		public Unit Height { get; set; }

		public bool IsEmpty { get { return string.IsNullOrEmpty(Url); } }

		/// <summary>Writes an img tag for the url that fits the state; nothing when there is none.</summary>
		public void Render(HtmlTextWriter writer, bool enabled)
		{
			string url = !enabled && !string.IsNullOrEmpty(UrlDisabled) ? UrlDisabled : Url;
			if (string.IsNullOrEmpty(url)) return;
			writer.AddAttribute(HtmlTextWriterAttribute.Src, RenderUtils.ResolveUrl(url));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, AlternateText ?? "");
			if (!string.IsNullOrEmpty(ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString(CultureInfo.InvariantCulture));
			if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString(CultureInfo.InvariantCulture));
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}
	}

	public class ImageProperties : ImagePropertiesBase
	{
		public ImageProperties() { }
		public ImageProperties(string url) : base(url) { }
	}

	public class Paddings
	{
		public Unit Padding { get; set; }
		public Unit PaddingLeft { get; set; }
		public Unit PaddingRight { get; set; }
		public Unit PaddingTop { get; set; }
		public Unit PaddingBottom { get; set; }

		public void Assign(Paddings source)
		{
			if (source == null) return;
			Padding = source.Padding; PaddingLeft = source.PaddingLeft; PaddingRight = source.PaddingRight;
			PaddingTop = source.PaddingTop; PaddingBottom = source.PaddingBottom;
		}

		internal void AddTo(CssStyleCollection style)
		{
			if (!Padding.IsEmpty) style["padding"] = Padding.ToString(CultureInfo.InvariantCulture);
			if (!PaddingLeft.IsEmpty) style["padding-left"] = PaddingLeft.ToString(CultureInfo.InvariantCulture);
			if (!PaddingRight.IsEmpty) style["padding-right"] = PaddingRight.ToString(CultureInfo.InvariantCulture);
			if (!PaddingTop.IsEmpty) style["padding-top"] = PaddingTop.ToString(CultureInfo.InvariantCulture);
			if (!PaddingBottom.IsEmpty) style["padding-bottom"] = PaddingBottom.ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>A web style with the extra settings the callers use (wrapping, alignment, paddings).</summary>
	public class AppearanceStyleBase : Style
	{
		readonly Paddings FPaddings = new Paddings();

		public DefaultBoolean Wrap { get; set; } = DefaultBoolean.Default;
		public HorizontalAlign HorizontalAlign { get; set; }
		public VerticalAlign VerticalAlign { get; set; }
		public string Cursor { get; set; }
		public Paddings Paddings { get { return FPaddings; } }
		public string BackgroundImageUrl { get; set; }

		public virtual void Assign(Style source)
		{
			if (source == null) return;
			CopyFrom(source);
			AppearanceStyleBase style = source as AppearanceStyleBase;
			if (style != null)
			{
				Wrap = style.Wrap; HorizontalAlign = style.HorizontalAlign; VerticalAlign = style.VerticalAlign;
				Cursor = style.Cursor; BackgroundImageUrl = style.BackgroundImageUrl; FPaddings.Assign(style.Paddings);
			}
		}

		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
		{
			base.FillStyleAttributes(attributes, urlResolver);
			if (Wrap == DefaultBoolean.False) attributes["white-space"] = "nowrap";
			if (HorizontalAlign != HorizontalAlign.NotSet) attributes["text-align"] = HorizontalAlign.ToString().ToLowerInvariant();
			if (VerticalAlign != VerticalAlign.NotSet) attributes["vertical-align"] = VerticalAlign.ToString().ToLowerInvariant();
			if (!string.IsNullOrEmpty(Cursor)) attributes["cursor"] = Cursor;
			if (!string.IsNullOrEmpty(BackgroundImageUrl)) attributes["background-image"] = "url(" + RenderUtils.ResolveUrl(BackgroundImageUrl) + ")";
			FPaddings.AddTo(attributes);
		}

		/// <summary>The style as a css text ("a:b;c:d").</summary>
		public string GetStyleText()
		{
			CssStyleCollection collection = new System.Web.UI.WebControls.WebControl(HtmlTextWriterTag.Span).Style;
			FillStyleAttributes(collection, null);
			return collection.Value ?? "";
		}
	}

	public class AppearanceStyle : AppearanceStyleBase { }

	public class CustomJSPropertiesEventArgs : EventArgs
	{
		public CustomJSPropertiesEventArgs(Dictionary<string, object> properties) { Properties = properties; }
		public Dictionary<string, object> Properties { get; private set; }
	}

	public delegate void CustomJSPropertiesEventHandler(object sender, CustomJSPropertiesEventArgs e);

	/// <summary>
	/// Base of every control: a WebControl that renders its own tag and, after it, a script that makes
	/// the client object (window[ClientInstanceName or ClientID]) with its JS properties and handlers.
	/// </summary>
	public class ASPxWebControl : WebControl, IPropertiesOwner
	{
		Dictionary<string, object> FJSProperties;
		ClientSideEventsBase FClientSideEvents;
		AppearanceStyleBase FDisabledStyle;
		bool FControlsCreated;

		public ASPxWebControl() : base(HtmlTextWriterTag.Div) { }
		protected ASPxWebControl(HtmlTextWriterTag tag) : base(tag) { }


		public string ClientInstanceName { get; set; }

		/// <summary>Properties kept in the view state, with their default when unset.</summary>
		protected string GetStringProperty(string name, string defaultValue) { object value = ViewState[name]; return value != null ? (string)value : defaultValue; }
		protected void SetStringProperty(string name, string defaultValue, string value) { if (value == defaultValue) ViewState.Remove(name); else ViewState[name] = value; }
		protected bool GetBoolProperty(string name, bool defaultValue) { object value = ViewState[name]; return value != null ? (bool)value : defaultValue; }
		protected void SetBoolProperty(string name, bool defaultValue, bool value) { if (value == defaultValue) ViewState.Remove(name); else ViewState[name] = value; }
		public bool ClientVisible { get; set; } = true;
		public bool ClientEnabled { get; set; } = true;
		public bool EnableClientSideAPI { get; set; }
		public bool EncodeHtml { get; set; } = true;
		public bool RightToLeft { get; set; }
		public string Theme { get; set; }
		public string Cursor { get { return Style["cursor"]; } set { Style["cursor"] = value; } }

		/// <summary>The border settings of the control itself.</summary>
		public BorderWrapper Border { get { return FBorder ?? (FBorder = new BorderWrapper(this)); } }
		BorderWrapper FBorder;
		public virtual bool IsCallback { get { return Page != null && Page.IsCallback; } }

		public Dictionary<string, object> JSProperties
		{
			get { return FJSProperties ?? (FJSProperties = new Dictionary<string, object>()); }
		}

		public event CustomJSPropertiesEventHandler CustomJSProperties;

		public AppearanceStyleBase DisabledStyle
		{
			get { return FDisabledStyle ?? (FDisabledStyle = new AppearanceStyleBase()); }
		}

		protected ClientSideEventsBase ClientSideEventsInternal
		{
			get { return FClientSideEvents ?? (FClientSideEvents = CreateClientSideEvents()); }
		}

		public ClientSideEventsBase GetClientSideEvents() { return ClientSideEventsInternal; }

		protected virtual ClientSideEventsBase CreateClientSideEvents() { return new ClientSideEvents(this); }

		public virtual void Changed(PropertiesBase properties) { }

		/// <summary>The name of the client object.</summary>
		public string GetClientObjectName()
		{
			return string.IsNullOrEmpty(ClientInstanceName) ? ClientID : ClientInstanceName;
		}

		/// <summary>Extra script put after the client object is made (overridden by subclasses).</summary>
		protected virtual string GetStartupScript() { return ""; }

		/// <summary>Adds the control's own child controls (once; controls added by the user stay).</summary>
		protected virtual void CreateControlHierarchy() { }

		/// <summary>The child controls, the control's own made first (so a search of them finds those too).</summary>
		public override ControlCollection Controls
		{
			get { EnsureChildControls(); return base.Controls; }
		}

		/// <summary>Makes the child controls now (used by the MVC extensions before they render).</summary>
		public void EnsureControls() { EnsureChildControls(); }

		public override bool HasControls()
		{
			EnsureChildControls();
			return base.HasControls();
		}

		protected override void CreateChildControls()
		{
			if (FControlsCreated) return;
			FControlsCreated = true;
			CreateControlHierarchy();
		}


		protected virtual void RaiseCallbackEvent(string eventArgument) { }

		protected virtual string GetCallbackResult() { return ""; }

		protected virtual void AddCustomAttributes(HtmlTextWriter writer) { }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			if (!ClientVisible) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			if (!IsEnabled && FDisabledStyle != null && FDisabledStyle.GetStyleText().Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Style, FDisabledStyle.GetStyleText());
			AddCustomAttributes(writer);
		}

		/// <summary>Set once the control's Load has run (by a page, an MVC extension or Render below).</summary>
		bool FLoaded;
		protected override void OnLoad(EventArgs e) { FLoaded = true; base.OnLoad(e); }

		/// <summary>Outside a page a child without ID has no naming container to name it: it is named after its parent.</summary>
		public override string ClientID
		{
			get { string id = base.ClientID; return string.IsNullOrEmpty(id) && ID == null && Parent != null && !string.IsNullOrEmpty(Parent.ClientID) ? Parent.ClientID + "_ctl" + Parent.Controls.IndexOf(this) : id; }
		}

		public override void RenderControl(HtmlTextWriter writer)
		{
			// A control rendered by hand outside a page runs its Init, Load and PreRender first, once, as a page would.
			if (Page == null && !FLoaded) { OnInit(EventArgs.Empty); OnLoad(EventArgs.Empty); OnPreRender(EventArgs.Empty); }
			base.RenderControl(writer);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			EnsureChildControls();
			RenderBeginTag(writer);
			RenderContents(writer);
			RenderEndTag(writer);
			RenderClientScript(writer);
		}

		/// <summary>Writes the script that makes the client object (with the startup script after it); nothing
		/// when the client API is off and there is no client name, JS property or handler.</summary>
		protected virtual void RenderClientScript(HtmlTextWriter writer)
		{
			Dictionary<string, object> properties = new Dictionary<string, object>(JSProperties);
			if (CustomJSProperties != null) CustomJSProperties(this, new CustomJSPropertiesEventArgs(properties));
			IDictionary<string, string> handlers = FClientSideEvents != null ? FClientSideEvents.GetHandlers() : new Dictionary<string, string>();
			if (!EnableClientSideAPI && string.IsNullOrEmpty(ClientInstanceName) && properties.Count == 0 && handlers.Count == 0)
				return;
			string startup = GetStartupScript();

			string name = RenderUtils.GetScriptString(GetClientObjectName());
			StringBuilder script = new StringBuilder();
			script.Append("(function(){var dxo = window[").Append(name).Append("] = window[").Append(name).Append("] || {};");
			script.Append("dxo.name = ").Append(name).Append(";");
			script.Append("dxo.element = document.getElementById(").Append(RenderUtils.GetScriptString(ClientID)).Append(");");
			foreach (KeyValuePair<string, object> property in properties)
				script.Append("dxo[").Append(RenderUtils.GetScriptString(property.Key)).Append("] = ").Append(RenderUtils.GetScriptValue(property.Value)).Append(";");
			foreach (KeyValuePair<string, string> handler in handlers)
				script.Append("dxo.on").Append(handler.Key).Append(" = ").Append(handler.Value).Append(";");
			script.Append(startup);
			if (handlers.ContainsKey("Init")) script.Append("dxo.onInit(dxo, {});");
			script.Append("})();");
			RenderUtils.WriteScriptBlock(writer, script.ToString(), "dxss_" + ClientID);
		}

		/// <summary>The stand-in controls need no script or style files of their own, so these register nothing.</summary>
		public virtual void RegisterStyleSheets() { }
		public virtual void RegisterClientIncludeScripts() { }
		public virtual void RegisterClientScriptBlocks() { }
	}

	/// <summary>Gives access to a control's border settings.</summary>
	public class BorderWrapper
	{
		readonly WebControl FOwner;

		public BorderWrapper(WebControl owner) { FOwner = owner; }

		public Unit BorderWidth { get { return FOwner.BorderWidth; } set { FOwner.BorderWidth = value; } }
		public BorderStyle BorderStyle { get { return FOwner.BorderStyle; } set { FOwner.BorderStyle = value; } }
	}

	/// <summary>A control bound to a data source.</summary>
	public class ASPxDataWebControl : ASPxWebControl
	{
		protected ASPxDataWebControl(HtmlTextWriterTag tag) : base(tag) { }

		public object DataSource { get; set; }
		public string DataMember { get; set; }
	}

	/// <summary>The HTTP module the site's web.config names; it has no work of its own here.</summary>
	public class ASPxHttpHandlerModule : IHttpModule
	{
		public void Init(HttpApplication context) { }
		public void Dispose() { }
	}

	/// <summary>Marks a property that theme auto-formatting leaves alone.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
	public sealed class AutoFormatDisableAttribute : Attribute { }
}
