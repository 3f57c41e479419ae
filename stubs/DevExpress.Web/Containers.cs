// Stand-in for the DevExpress ASP.NET container and navigation controls (panels, round panel, tab and
// page controls, popup control, menus, callback and callback panel, upload control, splitter, tree view,
// nav bar, html editor) and the editors' internal helpers (TableBasedControl, InputControl,
// FilterControlEditColumn). Each renders plain HTML of its own from the values it was given.
// Written from the callers in this tree; not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;

namespace DevExpress.Web.ASPxEditors.Internal
{
	/// <summary>The input element of a text editor; its style goes onto the rendered input.</summary>
	public class InputControl : WebControl
	{
		public InputControl() : base(HtmlTextWriterTag.Input) { }
	}

	/// <summary>A one-row table that an editor uses to lay out its inner controls (CreateCells fills the row).</summary>
	public class TableBasedControl : WebControl
	{
		readonly ASPxEditBase FEdit;

		public TableBasedControl(ASPxEditBase edit) : base(HtmlTextWriterTag.Table) { FEdit = edit; }

		protected ASPxEditBase Edit { get { return FEdit; } }

		protected override void CreateChildControls()
		{
			Controls.Clear();
			Table table = RenderUtils.CreateTable();
			table.CellPadding = 0;
			table.CellSpacing = 0;
			table.Width = Unit.Percentage(100);
			TableRow row = RenderUtils.CreateTableRow();
			table.Rows.Add(row);
			CreateCells(row);
			Controls.Add(table);
		}

		/// <summary>Fills the row with the cells of the inner controls.</summary>
		protected virtual void CreateCells(TableRow row) { }

		protected override void Render(HtmlTextWriter writer)
		{
			EnsureChildControls();
			RenderChildren(writer);
		}
	}
}

namespace DevExpress.Web.ASPxEditors
{
	/// <summary>A column of a filter builder: its property name, caption, type and editor settings.</summary>
	public class FilterControlEditColumn
	{
		public virtual string PropertyName { get; set; }
		public virtual string DisplayName { get; set; }

		protected virtual Type GetPropertyType() { return typeof(string); }
		protected virtual EditPropertiesBase CreateEditProperties() { return new TextBoxProperties(); }
	}

	public class StaticEditClientSideEvents : ClientSideEvents
	{
		public string Click { get { return GetEventHandler("Click"); } set { SetEventHandler("Click", value); } }
	}
}

namespace DevExpress.Web.ASPxPanel
{
	/// <summary>A container whose children are rendered inside a div.</summary>
	public class ASPxPanelContainerBase : ASPxWebControl
	{
		public ASPxPanelContainerBase() : base(HtmlTextWriterTag.Div) { }

		public Paddings Paddings { get { return FPaddings; } }
		readonly Paddings FPaddings = new Paddings();

		/// <summary>
		/// DefaultButton is stored but never read in this stub, so pressing Enter inside the panel
		/// triggers nothing. In the DevExpress panel, this property names the button that is
		/// clicked when Enter is pressed in the panel's content.
		/// </summary>
		public string DefaultButton { get; set; }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			CssStyleCollection style = new WebControl(HtmlTextWriterTag.Span).Style;
			FPaddings.AddTo(style);
			foreach (string key in style.Keys) writer.AddStyleAttribute(key, style[key]);
		}
	}

	public class ASPxPanelBase : ASPxPanelContainerBase
	{
		public ASPxPanelBase() { }
	}

	public class ASPxPanel : ASPxPanelBase
	{
		public ASPxPanel() { }
	}
}

namespace DevExpress.Web.ASPxRoundPanel
{
	/// <summary>A panel with a header: a fieldset with its header text as legend.</summary>
	public class ASPxRoundPanel : DevExpress.Web.ASPxPanel.ASPxPanelBase
	{
		public ASPxRoundPanel() { }

		public string HeaderText { get; set; }
		public bool ShowHeader { get; set; } = true;
		public Paddings ContentPaddings { get { return FContentPaddings; } }
		readonly Paddings FContentPaddings = new Paddings();

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Fieldset);
			if (ShowHeader && !string.IsNullOrEmpty(HeaderText))
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Legend);
				if (EncodeHtml) writer.WriteEncodedText(HeaderText); else writer.Write(HeaderText);
				writer.RenderEndTag();
			}
			CssStyleCollection padding = new WebControl(HtmlTextWriterTag.Span).Style;
			FContentPaddings.AddTo(padding);
			if (!string.IsNullOrEmpty(padding.Value)) writer.AddAttribute(HtmlTextWriterAttribute.Style, padding.Value);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			RenderChildren(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}

namespace DevExpress.Web.ASPxCallback
{
	public class CallbackEventArgsBase : EventArgs
	{
		public CallbackEventArgsBase(string parameter) { Parameter = parameter; }
		public string Parameter { get; private set; }
	}

	public class CallbackEventArgs : CallbackEventArgsBase
	{
		public CallbackEventArgs(string parameter) : base(parameter) { }
		public string Result { get; set; }
	}

	public delegate void CallbackEventHandler(object source, CallbackEventArgs e);
	public delegate void CallbackEventHandlerBase(object sender, CallbackEventArgsBase e);

	public class CallbackClientSideEvents : CallbackClientSideEventsBase { }

	/// <summary>A non-visual callback: raises Callback with the parameter and answers its Result.</summary>
	public class ASPxCallback : ASPxWebControl, ICallbackEventHandler
	{
		string FResult;
		protected override ClientSideEventsBase CreateClientSideEvents() { return new CallbackClientSideEvents(); }

		public event CallbackEventHandler Callback;

		protected override void RaiseCallbackEvent(string eventArgument)
		{
			CallbackEventArgs args = new CallbackEventArgs(eventArgument);
			if (Callback != null) Callback(this, args);
			FResult = args.Result;
		}

		protected override string GetCallbackResult() { return FResult ?? ""; }

		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument) { RaiseCallbackEvent(eventArgument); }
		string ICallbackEventHandler.GetCallbackResult() { return GetCallbackResult(); }

		protected override void Render(HtmlTextWriter writer) { RenderClientScript(writer); }
	}
}

namespace DevExpress.Web.ASPxCallbackPanel
{
	/// <summary>A panel whose content is rebuilt on a callback (Callback event with the parameter).</summary>
	public class ASPxCallbackPanel : DevExpress.Web.ASPxPanel.ASPxPanelBase, ICallbackEventHandler
	{
		public ASPxCallbackPanel() { }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new CallbackClientSideEventsBase(); }

		public event DevExpress.Web.ASPxCallback.CallbackEventHandlerBase Callback;

		protected override void RaiseCallbackEvent(string eventArgument)
		{
			if (Callback != null) Callback(this, new DevExpress.Web.ASPxCallback.CallbackEventArgsBase(eventArgument));
		}

		protected override string GetCallbackResult()
		{
			System.Text.StringBuilder html = new System.Text.StringBuilder();
			using (StringWriter text = new StringWriter(html, CultureInfo.InvariantCulture))
			using (HtmlTextWriter writer = new HtmlTextWriter(text))
				RenderChildren(writer);
			return html.ToString();
		}

		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument) { RaiseCallbackEvent(eventArgument); }
		string ICallbackEventHandler.GetCallbackResult() { return GetCallbackResult(); }
	}
}

namespace DevExpress.Web.ASPxTabControl
{
	public enum TabPosition { Top, Bottom, Left, Right }

	public class TabControlClientSideEvents : ClientSideEvents
	{
		public string ActiveTabChanging { get { return GetEventHandler("ActiveTabChanging"); } set { SetEventHandler("ActiveTabChanging", value); } }
	}

	/// <summary>A tab: its text, name and state.</summary>
	public class Tab : Control
	{
		public Tab(string text, string name) { Text = text; Name = name; }

		public string Text { get; set; }
		public string Name { get; set; }
		public bool Enabled { get; set; } = true;
		public bool ClientEnabled { get; set; } = true;
		public bool ClientVisible { get; set; } = true;
		public int Index { get; internal set; }
		public ImageProperties TabImage { get { return FImage; } }
		readonly ImageProperties FImage = new ImageProperties();
	}

	/// <summary>A tab with content controls.</summary>
	public class TabPage : Tab
	{
		public TabPage(string text, string name) : base(text, name) { }
	}

	public class TabCollection<T> : Collection<T> where T : Tab
	{
		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			for (int i = 0; i < Count; i++) this[i].Index = i;
		}
	}

	public class TabPageCollection : TabCollection<TabPage> { }

	public class TabCollection : TabCollection<Tab> { }

	public class ASPxTabControlBase : ASPxWebControl
	{
		public ASPxTabControlBase() : base(HtmlTextWriterTag.Div) { }

		public TabControlClientSideEvents ClientSideEvents { get { return (TabControlClientSideEvents)ClientSideEventsInternal; } }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new TabControlClientSideEvents(); }

		public TabPosition TabPosition { get; set; }
		public bool ShowTabs { get; set; } = true;
		/// <summary>
		/// EnableTabScrolling, EnableCallBacks and LoadingPanelText are stored but never read by
		/// this stub, and every page's content is written into the markup at once. In DevExpress,
		/// EnableCallBacks makes the control load a page's content by callback when that page is
		/// first activated, showing the loading panel text meanwhile.
		/// </summary>
		public bool EnableTabScrolling { get; set; }
		public bool EnableCallBacks { get; set; }
		public string LoadingPanelText { get; set; }
		public int ActiveTabIndex { get; set; }
		public AppearanceStyle ContentStyle { get { return FContentStyle; } }
		readonly AppearanceStyle FContentStyle = new AppearanceStyle();

		/// <summary>Writes the tab strip (a list of the tab texts, the active one marked) and the content of the active tab.</summary>
		protected void RenderTabs(HtmlTextWriter writer, IList<Tab> tabs, bool withContent)
		{
			if (ShowTabs && (TabPosition == TabPosition.Top || TabPosition == TabPosition.Left)) RenderStrip(writer, tabs);
			if (withContent)
			{
				for (int i = 0; i < tabs.Count; i++)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_C" + i.ToString(CultureInfo.InvariantCulture));
					if (i != ActiveTabIndex || !tabs[i].ClientVisible) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
					string style = FContentStyle.GetStyleText();
					if (style.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Style, style);
					writer.RenderBeginTag(HtmlTextWriterTag.Div);
					tabs[i].RenderControl(writer);
					writer.RenderEndTag();
				}
			}
			if (ShowTabs && (TabPosition == TabPosition.Bottom || TabPosition == TabPosition.Right)) RenderStrip(writer, tabs);
		}

		/// <summary>
		/// The strip items carry no click handling and no client script switches content, so in
		/// this stub the active tab changes only when the server sets ActiveTabIndex, and
		/// ActiveTabChanging is never raised. The DevExpress tab and page controls switch tabs in
		/// the browser and raise that client event.
		/// </summary>
		void RenderStrip(HtmlTextWriter writer, IList<Tab> tabs)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			for (int i = 0; i < tabs.Count; i++)
			{
				Tab tab = tabs[i];
				if (!tab.Visible) continue;
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_T" + i.ToString(CultureInfo.InvariantCulture));
				if (i == ActiveTabIndex) writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxtc-activeTab");
				if (!tab.ClientVisible) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.AddStyleAttribute("display", tab.ClientVisible ? "inline-block" : "none");
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				tab.TabImage.Render(writer, tab.Enabled);
				writer.WriteEncodedText(tab.Text ?? "");
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}

	public class ASPxTabControl : ASPxTabControlBase
	{
		/// <summary>
		/// This collection has no public accessor, so no tab can be added and the stub always
		/// renders an empty strip. The DevExpress ASPxTabControl exposes its tabs through a Tabs
		/// property.
		/// </summary>
		readonly TabCollection FTabs = new TabCollection();

		protected override void RenderContents(HtmlTextWriter writer) { RenderTabs(writer, FTabs.ToList(), false); }
	}

	/// <summary>A page control: its tab strip and the content of each page (only the active one shown).</summary>
	public class ASPxPageControl : ASPxTabControlBase
	{
		readonly TabPageCollection FTabPages = new TabPageCollection();

		public TabPageCollection TabPages { get { return FTabPages; } }

		public TabPage ActiveTabPage
		{
			get { return ActiveTabIndex >= 0 && ActiveTabIndex < FTabPages.Count ? FTabPages[ActiveTabIndex] : null; }
			set { ActiveTabIndex = value != null ? FTabPages.IndexOf(value) : -1; }
		}

		protected override void CreateControlHierarchy()
		{
			foreach (TabPage page in FTabPages) Controls.Add(page);
		}

		protected override void RenderContents(HtmlTextWriter writer) { RenderTabs(writer, FTabPages.Cast<Tab>().ToList(), true); }
	}
}

namespace DevExpress.Web.ASPxPopupControl
{
	public enum PopupAction { None, LeftMouseClick, RightMouseClick, MouseOver }
	public enum CloseAction { None, CloseButton, OuterMouseClick, MouseOut }
	public enum PopupHorizontalAlign { NotSet, LeftSides, Center, RightSides, OutsideLeft, OutsideRight, WindowCenter }
	public enum PopupVerticalAlign { NotSet, TopSides, Middle, BottomSides, Above, Below, WindowCenter }

	public class PopupControlClientSideEvents : ClientSideEvents { }

	/// <summary>A popup window: a hidden div with a header and its content (text or child controls).</summary>
	public class ASPxPopupControl : ASPxWebControl
	{
		public ASPxPopupControl() : base(HtmlTextWriterTag.Div) { }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new PopupControlClientSideEvents(); }

		public string HeaderText { get; set; }
		public string FooterText { get; set; }
		public string Text { get; set; }
		public bool ShowHeader { get; set; } = true;
		public bool ShowFooter { get; set; }
		public bool ShowCloseButton { get; set; } = true;
		public bool AllowDragging { get; set; }
		public bool AllowResize { get; set; }
		public bool ShowOnPageLoad { get; set; }
		public string ContentUrl { get; set; }
		/// <summary>
		/// PopupAction, CloseAction, the alignment and offset settings, AllowDragging, AllowResize
		/// and ShowCloseButton are stored but never used by this stub. Here the popup shows only
		/// through ShowOnPageLoad or the client Show function. The DevExpress popup control acts on
		/// all of these settings.
		/// </summary>
		public PopupAction PopupAction { get; set; } = PopupAction.LeftMouseClick;
		public CloseAction CloseAction { get; set; } = CloseAction.OuterMouseClick;
		public PopupHorizontalAlign PopupHorizontalAlign { get; set; }
		public PopupVerticalAlign PopupVerticalAlign { get; set; }
		public int PopupHorizontalOffset { get; set; }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			if (!ShowOnPageLoad) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (ShowHeader)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				WriteText(writer, HeaderText);
				writer.RenderEndTag();
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			if (!string.IsNullOrEmpty(ContentUrl))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, RenderUtils.ResolveUrl(ContentUrl));
				writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
				writer.RenderEndTag();
			}
			WriteText(writer, Text);
			RenderChildren(writer);
			writer.RenderEndTag();
			if (ShowFooter)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				WriteText(writer, FooterText);
				writer.RenderEndTag();
			}
		}

		void WriteText(HtmlTextWriter writer, string text)
		{
			if (string.IsNullOrEmpty(text)) return;
			if (EncodeHtml) writer.WriteEncodedText(text); else writer.Write(text);
		}

		protected override string GetStartupScript()
		{
			return "dxo.Show = function(){ if (this.element) this.element.style.display = ''; };"
				+ "dxo.Hide = function(){ if (this.element) this.element.style.display = 'none'; };"
				+ "dxo.SetContentHtml = function(h){ if (this.element) this.element.lastChild.innerHTML = h; };";
		}
	}
}

namespace DevExpress.Web.ASPxMenu
{
	public class MenuClientSideEvents : ClientSideEvents
	{
		public string ItemClick { get { return GetEventHandler("ItemClick"); } set { SetEventHandler("ItemClick", value); } }
	}

	/// <summary>A menu item: its text, name, image, link and sub items.</summary>
	public class MenuItem
	{
		readonly MenuItemCollection FItems;
		readonly ImageProperties FImage = new ImageProperties();

		public MenuItem() { FItems = new MenuItemCollection(this); }
		public MenuItem(string text) : this() { Text = text; }
		public MenuItem(string text, string name) : this(text) { Name = name; }
		public MenuItem(string text, string name, string imageUrl) : this(text, name) { Image.Url = imageUrl; }

		public string Text { get; set; }
		public string Name { get; set; }
		public string ToolTip { get; set; }
		public string NavigateUrl { get; set; }
		public string Target { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool ClientEnabled { get; set; } = true;
		public bool ClientVisible { get; set; } = true;
		public ImageProperties Image { get { return FImage; } }
		public MenuItemCollection Items { get { return FItems; } }
		public MenuItem Parent { get; internal set; }
		public int Index { get; internal set; }
	}

	public class MenuItemCollection : Collection<MenuItem>
	{
		readonly MenuItem FOwner;

		public MenuItemCollection() { }
		public MenuItemCollection(MenuItem owner) { FOwner = owner; }
		public MenuItem Add(string text, string name, string imageUrl) { MenuItem item = new MenuItem(text, name, imageUrl); Add(item); return item; }

		protected override void InsertItem(int index, MenuItem item)
		{
			base.InsertItem(index, item);
			item.Parent = FOwner;
			for (int i = 0; i < Count; i++) this[i].Index = i;
		}
	}

	/// <summary>A menu: nested lists of its items (links that call the ItemClick handler).</summary>
	public class ASPxMenuBase : ASPxWebControl
	{
		readonly MenuItemCollection FItems = new MenuItemCollection();

		public ASPxMenuBase() : base(HtmlTextWriterTag.Div) { }

		public MenuItemCollection Items { get { return FItems; } }
		public MenuClientSideEvents ClientSideEvents { get { return (MenuClientSideEvents)ClientSideEventsInternal; } }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new MenuClientSideEvents(); }

		protected override void RenderContents(HtmlTextWriter writer) { RenderItems(writer, FItems, ""); }

		/// <summary>
		/// Sub items are written as nested lists that are always in the markup and visible, not as
		/// popups. In the DevExpress menu, sub menus open as drop-downs when their parent item is
		/// hovered or clicked.
		/// </summary>
		void RenderItems(HtmlTextWriter writer, MenuItemCollection items, string path)
		{
			if (items.Count == 0) return;
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			foreach (MenuItem item in items)
			{
				if (!item.Visible) continue;
				string itemPath = (path.Length > 0 ? path + "i" : "") + item.Index.ToString(CultureInfo.InvariantCulture);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_DXI" + itemPath);
				if (!item.ClientVisible) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				string href = !string.IsNullOrEmpty(item.NavigateUrl) ? RenderUtils.ResolveUrl(item.NavigateUrl) : "javascript:;";
				if (item.Enabled && item.ClientEnabled)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
					writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "var o = window[" + RenderUtils.GetScriptString(GetClientObjectName()) + "]; if (o && o.DoItemClick) o.DoItemClick(" + RenderUtils.GetScriptString(itemPath) + ");");
				}
				if (!string.IsNullOrEmpty(item.Target)) writer.AddAttribute(HtmlTextWriterAttribute.Target, item.Target);
				if (!string.IsNullOrEmpty(item.ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, item.ToolTip);
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				item.Image.Render(writer, item.Enabled && item.ClientEnabled);
				writer.WriteEncodedText(item.Text ?? "");
				writer.RenderEndTag();
				RenderItems(writer, item.Items, itemPath);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		protected override string GetStartupScript()
		{
			List<string> names = new List<string>();
			CollectNames(FItems, "", names);
			return "dxo.itemNames = {" + string.Join(",", names) + "};"
				+ "dxo.DoItemClick = function(path){ var e = {item: {name: this.itemNames[path], index: path}}; if (this.onItemClick) this.onItemClick(this, e); };";
		}

		void CollectNames(MenuItemCollection items, string path, List<string> names)
		{
			foreach (MenuItem item in items)
			{
				string itemPath = (path.Length > 0 ? path + "i" : "") + item.Index.ToString(CultureInfo.InvariantCulture);
				names.Add(RenderUtils.GetScriptString(itemPath) + ":" + RenderUtils.GetScriptString(item.Name ?? ""));
				CollectNames(item.Items, itemPath, names);
			}
		}
	}

	public class ASPxMenu : ASPxMenuBase
	{
		public ASPxMenu() { }
	}

	/// <summary>A popup menu shown for the element PopupElementID.</summary>
	public class ASPxPopupMenu : ASPxMenuBase
	{
		public ASPxPopupMenu() { }

		public string PopupElementID { get; set; }
		public DevExpress.Web.ASPxPopupControl.PopupAction PopupAction { get; set; } = DevExpress.Web.ASPxPopupControl.PopupAction.RightMouseClick;

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			if (ID == null) writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
		}

		/// <summary>The menu shows at the mouse when its popup element gets the PopupAction's click (mouse over: none here);
		/// a click outside that element hides it again.</summary>
		protected override string GetStartupScript()
		{
			string eventName = PopupAction == DevExpress.Web.ASPxPopupControl.PopupAction.LeftMouseClick ? "click"
				: PopupAction == DevExpress.Web.ASPxPopupControl.PopupAction.RightMouseClick ? "contextmenu" : "";
			if (string.IsNullOrEmpty(PopupElementID) || eventName.Length == 0) return base.GetStartupScript();
			return base.GetStartupScript()
				+ "var popupElementId = " + RenderUtils.GetScriptString(PopupElementID) + ", menuId = " + RenderUtils.GetScriptString(ClientID) + ";"
				+ "function within(ev){ var p = document.getElementById(popupElementId); return p && p.contains(ev.target); }"
				+ "document.addEventListener('" + eventName + "', function(ev){ var m = document.getElementById(menuId); if (!m || !within(ev)) return; ev.preventDefault();"
				+ " m.style.position = 'absolute'; m.style.zIndex = 10002; m.style.background = '#fff'; m.style.border = '1px solid #8a9bb0'; m.style.left = ev.pageX + 'px'; m.style.top = ev.pageY + 'px'; m.style.display = 'block'; });"
				+ "document.addEventListener('click', function(ev){ var m = document.getElementById(menuId); if (m && !within(ev)) m.style.display = 'none'; });";
		}
	}
}

namespace DevExpress.Web.ASPxUploadControl
{
	public enum UploadControlUploadMode { Standard, Advanced, Auto }

	/// <summary>A file posted to an upload control.</summary>
	public class UploadedFile
	{
		readonly HttpPostedFile FFile;

		public UploadedFile(HttpPostedFile file) { FFile = file; }

		public string FileName { get { return FFile != null ? Path.GetFileName(FFile.FileName) : ""; } }
		public string ContentType { get { return FFile != null ? FFile.ContentType : ""; } }
		public int ContentLength { get { return FFile != null ? FFile.ContentLength : 0; } }
		public Stream FileContent { get { return FFile != null ? FFile.InputStream : Stream.Null; } }
		public bool IsValid { get; internal set; }
		public bool HasFile { get { return FFile != null && FFile.ContentLength > 0; } }

		public byte[] FileBytes
		{
			get
			{
				if (FFile == null) return new byte[0];
				Stream stream = FFile.InputStream;
				stream.Position = 0;
				byte[] bytes = new byte[stream.Length];
				int read = 0;
				while (read < bytes.Length)
				{
					int count = stream.Read(bytes, read, bytes.Length - read);
					if (count <= 0) break;
					read += count;
				}
				stream.Position = 0;
				return bytes;
			}
		}
	}

	/// <summary>How far an upload has come.</summary>
	public class UploadProgressStatus { }

	public class FileUploadCompleteEventArgs : EventArgs
	{
		public FileUploadCompleteEventArgs(UploadedFile uploadedFile) { UploadedFile = uploadedFile; IsValid = uploadedFile.IsValid; }

		public UploadedFile UploadedFile { get; private set; }
		public bool IsValid { get; set; }
		public string ErrorText { get; set; }
		public string CallbackData { get; set; }
	}

	public class UploadControlValidationSettings : PropertiesBase
	{
		public long MaxFileSize { get; set; }
		public string[] AllowedFileExtensions { get; set; } = new string[0];
		public string FileDoesNotExistErrorText { get; set; } = "File does not exist";
		public string GeneralErrorText { get; set; } = "Upload failed";
		public string MaxFileSizeErrorText { get; set; } = "File size exceeds the maximum allowed size";
		public string NotAllowedFileExtensionErrorText { get; set; } = "This file extension is not allowed";
	}

	public class UploadAdvancedModeSettings : PropertiesBase
	{
		public bool EnableMultiSelect { get; set; }
	}

	public class UploadControlClientSideEvents : ClientSideEvents
	{
		public string TextChanged { get { return GetEventHandler("TextChanged"); } set { SetEventHandler("TextChanged", value); } }
		public string FileUploadStart { get { return GetEventHandler("FileUploadStart"); } set { SetEventHandler("FileUploadStart", value); } }
		public string FileUploadComplete { get { return GetEventHandler("FileUploadComplete"); } set { SetEventHandler("FileUploadComplete", value); } }
	}

	/// <summary>
	/// An upload control: a file input. When the request carries a file under its name, the file is
	/// checked against ValidationSettings and FileUploadComplete is raised with it.
	/// </summary>
	public class ASPxUploadControl : ASPxWebControl
	{
		readonly UploadControlValidationSettings FValidationSettings = new UploadControlValidationSettings();
		readonly UploadAdvancedModeSettings FAdvancedModeSettings = new UploadAdvancedModeSettings();
		UploadedFile[] FUploadedFiles = new UploadedFile[0];

		public ASPxUploadControl() : base(HtmlTextWriterTag.Div) { }

		public UploadControlClientSideEvents ClientSideEvents { get { return (UploadControlClientSideEvents)ClientSideEventsInternal; } }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new UploadControlClientSideEvents(); }

		public UploadControlValidationSettings ValidationSettings { get { return FValidationSettings; } }
		public UploadAdvancedModeSettings AdvancedModeSettings { get { return FAdvancedModeSettings; } }
		public UploadControlUploadMode UploadMode { get; set; }
		/// <summary>
		/// UploadMode and the four Show settings are stored but never read by this stub, which
		/// renders a bare file input only. The DevExpress upload control uses them to choose its
		/// upload technique and to render a progress panel and upload, add/remove and clear
		/// buttons.
		/// </summary>
		public bool ShowProgressPanel { get; set; }
		public bool ShowUploadButton { get; set; }
		public bool ShowAddRemoveButtons { get; set; }
		public bool ShowClearFileSelectionButton { get; set; }
		public UploadedFile[] UploadedFiles { get { return FUploadedFiles; } }

		public event EventHandler<FileUploadCompleteEventArgs> FileUploadComplete;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ProcessUpload();
		}

		/// <summary>Reads the posted files of this control, validates them and raises FileUploadComplete for each
		/// (once a request; UploadedFiles already holds them all when the handlers run).</summary>
		public void ProcessUpload()
		{
			if (FUploadProcessed) return;
			FUploadProcessed = true;
			HttpRequest request = HttpUtils.GetRequest();
			if (request == null || request.Files.Count == 0) return;
			List<UploadedFile> files = new List<UploadedFile>();
			List<string> errors = new List<string>();
			for (int i = 0; i < request.Files.Count; i++)
			{
				if (request.Files.AllKeys[i] != UniqueID && request.Files.AllKeys[i] != ClientID) continue;
				UploadedFile file = new UploadedFile(request.Files[i]);
				string error;
				file.IsValid = Validate(file, out error);
				files.Add(file);
				errors.Add(error);
			}
			FUploadedFiles = files.ToArray();
			for (int i = 0; i < files.Count; i++)
			{
				FileUploadCompleteEventArgs args = new FileUploadCompleteEventArgs(files[i]);
				args.ErrorText = errors[i];
				if (FileUploadComplete != null) FileUploadComplete(this, args);
			}
		}
		bool FUploadProcessed;

		bool Validate(UploadedFile file, out string error)
		{
			error = null;
			if (!file.HasFile) { error = FValidationSettings.FileDoesNotExistErrorText; return false; }
			if (FValidationSettings.MaxFileSize > 0 && file.ContentLength > FValidationSettings.MaxFileSize) { error = FValidationSettings.MaxFileSizeErrorText; return false; }
			string[] extensions = FValidationSettings.AllowedFileExtensions;
			if (extensions != null && extensions.Length > 0)
			{
				string extension = Path.GetExtension(file.FileName);
				if (!extensions.Any(x => string.Equals(x, extension, StringComparison.OrdinalIgnoreCase))) { error = FValidationSettings.NotAllowedFileExtensionErrorText; return false; }
			}
			return true;
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Controls that the MVC pages render by hand never go through Load: a posted file is taken here.
			ProcessUpload();
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_TextBox0_Input");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
			if (FAdvancedModeSettings.EnableMultiSelect) writer.AddAttribute(HtmlTextWriterAttribute.Multiple, "multiple");
			if (FValidationSettings.AllowedFileExtensions != null && FValidationSettings.AllowedFileExtensions.Length > 0)
				writer.AddAttribute("accept", string.Join(",", FValidationSettings.AllowedFileExtensions));
			if (!IsEnabled || !ClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}

		/// <summary>The client object: a change of the file input raises TextChanged; Upload posts the chosen file under
		/// the input's name to the page's address, then raises FileUploadComplete (errorText is set when the post failed).</summary>
		protected override string GetStartupScript()
		{
			// The client Upload sends only the first chosen file, even when EnableMultiSelect lets
			// the input hold several. The DevExpress upload control uploads every selected file.
			return "dxo.GetFileFakeInputElement = function(i){ return document.getElementById(" + RenderUtils.GetScriptString(ClientID + "_TextBox0_Input") + "); };"
				+ "dxo.GetText = function(){ var i = this.GetFileFakeInputElement(0); return i ? i.value : ''; };"
				+ "if (dxo.GetFileFakeInputElement(0)) dxo.GetFileFakeInputElement(0).addEventListener('change', function(){ if (dxo.onTextChanged) dxo.onTextChanged(dxo, {}); });"
				+ "dxo.Upload = function(){ var o = this, i = this.GetFileFakeInputElement(0); if (!i || !i.files.length) return; if (o.onFileUploadStart) o.onFileUploadStart(o, {});"
				+ " var d = new FormData(); d.append(i.name, i.files[0]); var x = new XMLHttpRequest(); x.open('POST', document.location.href, true);"
				+ " x.onloadend = function(){ var ok = x.status == 200; if (o.onFileUploadComplete) o.onFileUploadComplete(o, {isValid: ok, errorText: ok ? '' : (x.statusText || 'Upload failed')}); }; x.send(d); };"
				+ "dxo.UploadFile = dxo.Upload;";
		}
	}
}

namespace DevExpress.Web.ASPxSplitter
{
	public class SplitterPane
	{
		public Unit Size { get; set; }
		public Control ContentCollection { get { return FContent; } }
		readonly Control FContent = new PlaceHolder();
	}

	public class SplitterPaneCollection : Collection<SplitterPane> { }

	/// <summary>A splitter: its panes side by side (or one above the other).</summary>
	public class ASPxSplitter : ASPxWebControl
	{
		/// <summary>
		/// The panes have no public accessor here, so nothing can add a pane, and no separators are
		/// rendered for resizing. The DevExpress splitter exposes a Panes property and lets the
		/// user drag the separators between panes.
		/// </summary>
		readonly SplitterPaneCollection FPanes = new SplitterPaneCollection();

		public ASPxSplitter() : base(HtmlTextWriterTag.Div) { }
		public Orientation Orientation { get; set; }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			foreach (SplitterPane pane in FPanes)
			{
				if (Orientation == Orientation.Horizontal) writer.AddStyleAttribute("display", "inline-block");
				if (!pane.Size.IsEmpty) writer.AddStyleAttribute(Orientation == Orientation.Horizontal ? HtmlTextWriterStyle.Width : HtmlTextWriterStyle.Height, pane.Size.ToString(CultureInfo.InvariantCulture));
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				pane.ContentCollection.RenderControl(writer);
				writer.RenderEndTag();
			}
		}
	}
}

namespace DevExpress.Web.ASPxTreeView
{
	public class TreeViewNode
	{
		public string Text { get; set; }
		public string NavigateUrl { get; set; }
		public TreeViewNodeCollection Nodes { get { return FNodes ?? (FNodes = new TreeViewNodeCollection()); } }
		TreeViewNodeCollection FNodes;
	}

	public class TreeViewNodeCollection : Collection<TreeViewNode> { }

	/// <summary>A tree view: nested lists of its nodes.</summary>
	public class ASPxTreeView : ASPxWebControl
	{
		/// <summary>
		/// The root nodes have no public accessor in this stub. Every level is written as nested
		/// lists that are always expanded. The DevExpress tree view exposes a Nodes property and
		/// lets the user expand and collapse nodes in the browser.
		/// </summary>
		readonly TreeViewNodeCollection FNodes = new TreeViewNodeCollection();

		public ASPxTreeView() : base(HtmlTextWriterTag.Div) { }

		protected override void RenderContents(HtmlTextWriter writer) { RenderNodes(writer, FNodes); }

		static void RenderNodes(HtmlTextWriter writer, TreeViewNodeCollection nodes)
		{
			if (nodes.Count == 0) return;
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			foreach (TreeViewNode node in nodes)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				if (!string.IsNullOrEmpty(node.NavigateUrl)) writer.AddAttribute(HtmlTextWriterAttribute.Href, RenderUtils.ResolveUrl(node.NavigateUrl));
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.WriteEncodedText(node.Text ?? "");
				writer.RenderEndTag();
				RenderNodes(writer, node.Nodes);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}
}

namespace DevExpress.Web.ASPxNavBar
{
	public class NavBarItem
	{
		public string Text { get; set; }
		public string NavigateUrl { get; set; }
	}

	public class NavBarGroup
	{
		public string Text { get; set; }
		public Collection<NavBarItem> Items { get { return FItems; } }
		readonly Collection<NavBarItem> FItems = new Collection<NavBarItem>();
	}

	/// <summary>A navigation bar: its groups, each a header and a list of its item links.</summary>
	public class ASPxNavBar : ASPxWebControl
	{
		/// <summary>
		/// The groups have no public accessor in this stub, and each group is always written open.
		/// The DevExpress nav bar exposes a Groups property and lets the user expand and collapse
		/// its groups.
		/// </summary>
		readonly Collection<NavBarGroup> FGroups = new Collection<NavBarGroup>();

		public ASPxNavBar() : base(HtmlTextWriterTag.Div) { }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			foreach (NavBarGroup group in FGroups)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.H3);
				writer.WriteEncodedText(group.Text ?? "");
				writer.RenderEndTag();
				writer.RenderBeginTag(HtmlTextWriterTag.Ul);
				foreach (NavBarItem item in group.Items)
				{
					writer.RenderBeginTag(HtmlTextWriterTag.Li);
					if (!string.IsNullOrEmpty(item.NavigateUrl)) writer.AddAttribute(HtmlTextWriterAttribute.Href, RenderUtils.ResolveUrl(item.NavigateUrl));
					writer.RenderBeginTag(HtmlTextWriterTag.A);
					writer.WriteEncodedText(item.Text ?? "");
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
		}
	}
}

namespace DevExpress.Web.ASPxHtmlEditor
{
	public class HtmlEditorClientSideEvents : ClientSideEvents { }

	/// <summary>An html editor: a textarea holding its html.</summary>
	public class ASPxHtmlEditor : ASPxWebControl
	{
		public ASPxHtmlEditor() : base(HtmlTextWriterTag.Div) { }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new HtmlEditorClientSideEvents(); }

		public string Html { get; set; }

		/// <summary>
		/// This stub renders a plain textarea, so the html is edited as source text with no
		/// toolbar. The DevExpress html editor offers a design view with a formatting toolbar
		/// alongside its html view.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_I");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			if (!IsEnabled || !ClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
			writer.WriteEncodedText(Html ?? "");
			writer.RenderEndTag();
		}

		protected override string GetStartupScript()
		{
			return "dxo.input = document.getElementById(" + RenderUtils.GetScriptString(ClientID + "_I") + ");"
				+ "dxo.GetHtml = function(){ return this.input ? this.input.value : ''; };"
				+ "dxo.SetHtml = function(h){ if (this.input) this.input.value = h == null ? '' : h; };";
		}
	}
}
