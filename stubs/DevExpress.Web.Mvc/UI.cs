// Stand-in for the DevExpress ASP.NET MVC extensions (DevExpress.Web.Mvc.UI): the extension kinds, the script and
// style sheet requests a page makes, and the factory that Html.DevExpress() returns. Written from the callers.
using System.Web.Mvc;

namespace DevExpress.Web.Mvc.UI
{
	public enum ExtensionType
	{
		BinaryImage, Button, ButtonEdit, Calendar, CallbackPanel, Chart, CheckBox, ColorEdit, ComboBox, DateEdit,
		DropDownEdit, GridView, HtmlEditor, HyperLink, Image, Label, ListBox, Memo, Menu, NavBar, PageControl,
		PopupControl, ProgressBar, RadioButton, RadioButtonList, ReportToolbar, ReportViewer, RoundPanel, SpinEdit,
		Splitter, TabControl, TextBox, TimeEdit, TrackBar, TreeList, TreeView, UploadControl
	}

	/// <summary>Groups of extension kinds a page can ask for at once (ExtensionManager.GetExtensionTypes lists them).</summary>
	public enum ExtensionSuite { All, Editors, GridView, HtmlEditor, NavigationAndLayout, TreeList, Chart, Report }

	/// <summary>A request for the client scripts of one extension kind or of a suite.</summary>
	public class Script
	{
		public ExtensionType? ExtensionType { get; set; }
		public ExtensionSuite? ExtensionSuite { get; set; }
	}

	/// <summary>A request for the style sheets of one extension kind or of a suite, in a theme and skins.</summary>
	public class StyleSheet
	{
		public ExtensionType? ExtensionType { get; set; }
		public ExtensionSuite? ExtensionSuite { get; set; }
		public string Theme { get; set; }
		public string[] SkinIDs { get; set; }
	}

	/// <summary>Makes extensions that render into the view of the helper it came from.</summary>
	public class ExtensionsFactory
	{
		public ExtensionsFactory(HtmlHelper Helper)
		{
			this.Helper = Helper;
		}

		public HtmlHelper Helper { get; private set; }

		public ViewContext ViewContext { get { return Helper.ViewContext; } }

		public global::DevExpress.Web.Mvc.ButtonExtension Button(global::DevExpress.Web.Mvc.ButtonSettings Settings)
		{
			return new global::DevExpress.Web.Mvc.ButtonExtension(Settings, ViewContext);
		}
	}

	public static class HtmlHelperExtension
	{
		public static ExtensionsFactory DevExpress(this HtmlHelper Helper)
		{
			return new ExtensionsFactory(Helper);
		}
	}
}
