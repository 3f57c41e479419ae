// Stand-in for Telerik Extensions for ASP.NET MVC (Telerik.Web.Mvc.UI): the Menu and Upload components
// and the component types the framework names; written from the callers, not the vendor's code.
// Each renders plain HTML of its own.
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;
using System.Web.UI;

namespace Telerik.Web.Mvc.UI
{
	public enum MenuOrientation
	{
		Horizontal,
		Vertical
	}

	public class MenuItem
	{
		public MenuItem()
		{
			Enabled = true;
			HtmlAttributes = new Dictionary<string, object>();
			Items = new List<MenuItem>();
		}

		public string Text { get; set; }
		public string ImageUrl { get; set; }
		public bool Enabled { get; set; }
		public IDictionary<string, object> HtmlAttributes { get; private set; }
		public IList<MenuItem> Items { get; private set; }

		internal IHtmlNode Build()
		{
			IHtmlNode li = new HtmlElement("li").AddClass("t-item", Enabled ? "t-state-default" : "t-state-disabled").Attributes(HtmlAttributes);
			IHtmlNode link = new HtmlElement("span").AddClass("t-link").AppendTo(li);
			if (!string.IsNullOrEmpty(ImageUrl))
				new HtmlElement("img").AddClass("t-image").Attribute("alt", "").Attribute("src", ImageUrl).AppendTo(link);
			link.Children.Add(new HtmlElement("span").Text(Text ?? ""));
			if (Items.Count > 0)
			{
				IHtmlNode group = new HtmlElement("ul").AddClass("t-group").AppendTo(li);
				foreach (MenuItem item in Items)
					item.Build().AppendTo(group);
			}
			return li;
		}
	}

	public class MenuEffects
	{
		public int OpenDuration { get; set; }
		public int CloseDuration { get; set; }
	}

	public class Menu : ViewComponentBase
	{
		public Menu(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
			: base(viewContext, clientSideObjectWriterFactory)
		{
			Items = new List<MenuItem>();
			Effects = new MenuEffects();
			ScriptFileNames.Add("telerik.common.js");
			ScriptFileNames.Add("telerik.menu.js");
		}

		public IList<MenuItem> Items { get; private set; }
		public MenuEffects Effects { get; private set; }
		public bool OpenOnClick { get; set; }
		public MenuOrientation Orientation { get; set; }

		public override void WriteInitializationScript(TextWriter writer)
		{
			IClientSideObjectWriter objectWriter = ClientSideObjectWriterFactory.Create(Id, "tMenu", writer);
			objectWriter.Start();
			objectWriter.Append("openOnClick", OpenOnClick, false);
			objectWriter.Append("orientation", Orientation == MenuOrientation.Vertical ? "vertical" : "horizontal");
			objectWriter.AppendObject("effects", "{openDuration:" + Effects.OpenDuration + ",closeDuration:" + Effects.CloseDuration + "}");
			objectWriter.Complete();
		}

		public override void WriteHtml(HtmlTextWriter writer)
		{
			VerifySettings();
			IHtmlNode ul = new HtmlElement("ul").Attribute("id", Id).Attributes(HtmlAttributes)
				.PrependClass("t-widget", "t-reset", "t-header", "t-menu", Orientation == MenuOrientation.Vertical ? "t-menu-vertical" : "t-menu-horizontal");
			foreach (MenuItem item in Items)
				item.Build().AppendTo(ul);
			ul.WriteTo(writer);
			base.WriteHtml(writer);
		}
	}

	public class MenuBuilder : ViewComponentBuilderBase<Menu, MenuBuilder>
	{
		public MenuBuilder(Menu component) : base(component) { }

		public MenuBuilder OpenOnClick(bool value)
		{
			Component.OpenOnClick = value;
			return this;
		}

		public MenuBuilder Orientation(MenuOrientation value)
		{
			Component.Orientation = value;
			return this;
		}
	}

	public class UploadAsyncSettings
	{
		public bool AutoUpload { get; set; }
		public string Save { get; set; }
		public string Remove { get; set; }
	}

	public class UploadLocalization
	{
		public UploadLocalization()
		{
			Select = "Select...";
			Cancel = "Cancel";
			Retry = "Retry";
			Remove = "Remove";
		}

		public string Select { get; set; }
		public string Cancel { get; set; }
		public string Retry { get; set; }
		public string Remove { get; set; }
	}

	/// <summary>A file input; its client object posts each file to Async.Save and removals to Async.Remove.</summary>
	public class Upload : ViewComponentBase
	{
		public Upload(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory, UrlGenerator urlGenerator)
			: base(viewContext, clientSideObjectWriterFactory)
		{
			UrlGenerator = urlGenerator;
			Async = new UploadAsyncSettings();
			Localization = new UploadLocalization();
			ScriptFileNames.Add("telerik.common.js");
			ScriptFileNames.Add("telerik.upload.js");
		}

		public UrlGenerator UrlGenerator { get; private set; }
		public UploadAsyncSettings Async { get; private set; }
		public UploadLocalization Localization { get; private set; }
		public bool ShowFileList { get; set; }
		public bool Multiple { get; set; }

		public override void WriteInitializationScript(TextWriter writer)
		{
			IClientSideObjectWriter objectWriter = ClientSideObjectWriterFactory.Create(Id, "tUpload", writer);
			objectWriter.Start();
			objectWriter.AppendObject("async", "{saveUrl:" + System.Web.HttpUtility.JavaScriptStringEncode(Async.Save ?? "", true) + ",removeUrl:" + System.Web.HttpUtility.JavaScriptStringEncode(Async.Remove ?? "", true) + ",autoUpload:" + (Async.AutoUpload ? "true" : "false") + "}");
			objectWriter.Append("multiple", Multiple);
			objectWriter.Append("showFileList", ShowFileList);
			objectWriter.Complete();
		}

		public override void WriteHtml(HtmlTextWriter writer)
		{
			VerifySettings();
			IHtmlNode div = new HtmlElement("div").Attributes(HtmlAttributes).PrependClass("t-widget", "t-upload");
			IHtmlNode button = new HtmlElement("div").AddClass("t-button", "t-upload-button").AppendTo(div);
			new HtmlElement("span").Text(Localization.Select).AppendTo(button);
			IHtmlNode input = new HtmlElement("input").Attribute("type", "file").Attribute("id", Id).Attribute("name", Name).AppendTo(button);
			if (Multiple)
				input.Attribute("multiple", "multiple");
			div.WriteTo(writer);
			base.WriteHtml(writer);
		}
	}

	// Component types the framework names only to map them to their client scripts.
	public class AutoComplete { }
	/// <summary>
	/// This class and the ones after it are empty in this stub, unlike the library, where each is a
	/// full view component with its own settings and rendering.
	/// </summary>
	public class Calendar { }
	public class ComboBox { }
	public class DatePicker { }
	public class DateTimePicker { }
	public class TimePicker { }
	public class DropDownList { }
	public class Editor { }
	public class Grid<T> { }
	public class PanelBar { }
	public class NumericTextBox<T> { }
	public class IntegerTextBox { }
	public class PercentTextBox { }
	public class CurrencyTextBox { }
	public class Slider<T> { }
	public class Splitter { }
	public class TabStrip { }
	public class TreeView { }
	public class Window { }
}
