// Stand-in for the base of the DevExpress ASP.NET MVC extensions (DevExpress.Web.Mvc): settings shared by every
// extension, and an extension that builds its stand-in web control from them, runs the control's Init, Load and
// PreRender, and renders it into the view's writer. Written from the callers.
using System;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.Mvc
{
	public class SettingsBase
	{
		private readonly AttributeCollection FAttributes = new AttributeCollection(new StateBag(true));

		public string Name { get; set; }
		public string Theme { get; set; }
		public string SkinID { get; set; }
		public bool Enabled { get; set; } = true;
		public bool EnableTheming { get; set; } = true;
		public bool EncodeHtml { get; set; } = true;
		public bool ClientVisible { get; set; } = true;
		public short TabIndex { get; set; }
		public string ToolTip { get; set; }
		public Unit Width { get; set; }
		public Unit Height { get; set; }
		public AttributeCollection Attributes { get { return FAttributes; } }
		public CssStyleCollection Style { get { return FAttributes.CssStyle; } }
		public Style ControlStyle { get; } = new Style();
	}

	public abstract class ExtensionBase
	{
		private const string ViewContextKey = "DXMvcCurrentViewContext";
		[ThreadStatic] private static ViewContext FLastViewContext;

		private readonly SettingsBase FSettings;
		private readonly ViewContext FViewContext;
		private ASPxWebControl FControl;
		private bool FPrepared;

		protected ExtensionBase(SettingsBase Settings) : this(Settings, null) { }

		protected ExtensionBase(SettingsBase Settings, ViewContext ViewContext)
		{
			FSettings = Settings;
			FViewContext = ViewContext;
			if (ViewContext != null) LastViewContext = ViewContext;
		}

		/// <summary>The view context of the extension last made with one in this request; an extension made without one renders there.</summary>
		private static ViewContext LastViewContext
		{
			get { return HttpContext.Current != null ? HttpContext.Current.Items[ViewContextKey] as ViewContext : FLastViewContext; }
			set
			{
				if (HttpContext.Current != null) HttpContext.Current.Items[ViewContextKey] = value;
				else FLastViewContext = value;
			}
		}

		protected internal SettingsBase Settings { get { return FSettings; } }

		protected internal ViewContext ViewContext { get { return FViewContext ?? LastViewContext; } }

		/// <summary>The control, made from the settings on first use (so a subclass can set its own fields first).</summary>
		protected internal ASPxWebControl Control
		{
			get
			{
				if (FControl == null)
				{
					FControl = CreateControl();
					AssignInitialProperties();
				}
				return FControl;
			}
		}

		protected abstract ASPxWebControl CreateControl();

		protected virtual void AssignInitialProperties()
		{
			foreach (string Key in Settings.Attributes.Keys) Control.Attributes.Add(Key, Settings.Attributes[Key]);
			foreach (string Key in Settings.Style.Keys) Control.Style.Add(Key, Settings.Style[Key]);
			Control.ControlStyle.CopyFrom(Settings.ControlStyle);
			Control.ID = Settings.Name;
			if (!string.IsNullOrEmpty(Settings.Theme)) Control.Theme = Settings.Theme;
			Control.SkinID = Settings.SkinID;
			Control.Enabled = Settings.Enabled;
			Control.EnableTheming = Settings.EnableTheming;
			Control.EncodeHtml = Settings.EncodeHtml;
			Control.ClientVisible = Settings.ClientVisible;
			Control.TabIndex = Settings.TabIndex;
			Control.ToolTip = Settings.ToolTip;
			Control.Width = Settings.Width;
			Control.Height = Settings.Height;
		}

		/// <summary>Runs the control's Init and Load, then OnControlLoaded, then its PreRender, once, as a page would before rendering it.</summary>
		protected void PrepareControl()
		{
			if (FPrepared) return;
			FPrepared = true;
			RaiseControlEvent("OnInit");
			RaiseControlEvent("OnLoad");
			OnControlLoaded();
			RaiseControlEvent("OnPreRender");
		}

		protected virtual void OnControlLoaded() { }

		private void RaiseControlEvent(string Method)
		{
			typeof(System.Web.UI.Control).GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null)
				.Invoke(Control, new object[] { EventArgs.Empty });
		}

		/// <summary>Writes the control's HTML to the view's writer.</summary>
		public virtual void Render()
		{
			PrepareControl();
			HtmlTextWriter Writer = new HtmlTextWriter(ViewContext.Writer);
			Control.RenderControl(Writer);
			Writer.Flush();
		}
	}
}
