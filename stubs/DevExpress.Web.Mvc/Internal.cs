// Stand-in for the internal helpers of the DevExpress ASP.NET MVC extensions (DevExpress.Web.Mvc.Internal): the
// render mode and the table that registers an extension kind's scripts and style sheets through its web control.
// Written from the callers; the resources themselves go to DevExpress.Web's ResourceManager.
using System;
using System.Collections.Generic;
using System.Web;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.Mvc.UI;
using Ed = DevExpress.Web.ASPxEditors;

namespace DevExpress.Web.Mvc.Internal
{
	public enum MvcRenderMode { None, Sync }

	/// <summary>Per-request state of the MVC rendering.</summary>
	public static class MvcUtils
	{
		private class CState
		{
			public MvcRenderMode RenderMode;
			public bool RenderScriptsCalled;
		}

		[ThreadStatic] private static CState FState;

		private static CState State
		{
			get { return HttpContext.Current != null ? HttpUtils.GetContextObject<CState>("DXMvcUtilsState") : (FState ?? (FState = new CState())); }
		}

		public static MvcRenderMode RenderMode
		{
			get { return State.RenderMode; }
			set { State.RenderMode = value; }
		}

		public static bool RenderScriptsCalled
		{
			get { return State.RenderScriptsCalled; }
			set { State.RenderScriptsCalled = value; }
		}
	}

	/// <summary>Registers the resources of one extension kind by asking a fresh control of that kind to register its own.</summary>
	public class ExtensionRegistrationItem
	{
		private readonly Func<ASPxWebControl> FCreateControl;

		/// <param name="CreateControl">Null for a kind whose control has no resources in the stand-in.</param>
		public ExtensionRegistrationItem(Func<ASPxWebControl> CreateControl)
		{
			FCreateControl = CreateControl;
		}

		public void RegisterScripts()
		{
			// The chart, report and track bar kinds are created with a null delegate, so for them
			// this returns without registering anything. In the library, their controls bring
			// client scripts of their own.
			if (FCreateControl == null) return;
			ASPxWebControl Control = FCreateControl();
			Control.RegisterClientIncludeScripts();
			Control.RegisterClientScriptBlocks();
		}

		public void RegisterStyleSheets(string Theme, string SkinID)
		{
			if (FCreateControl == null) return;
			ASPxWebControl Control = FCreateControl();
			if (!string.IsNullOrEmpty(Theme)) Control.Theme = Theme;
			Control.SkinID = SkinID;
			Control.RegisterStyleSheets();
		}
	}

	public static class ExtensionManager
	{
		public static readonly Dictionary<ExtensionType, ExtensionRegistrationItem> RegistrationItems = CreateRegistrationItems();

		private static readonly Dictionary<ExtensionSuite, ExtensionType[]> Suites = new Dictionary<ExtensionSuite, ExtensionType[]>
		{
			{ ExtensionSuite.Editors, new[] { ExtensionType.BinaryImage, ExtensionType.Button, ExtensionType.ButtonEdit, ExtensionType.Calendar,
				ExtensionType.CheckBox, ExtensionType.ColorEdit, ExtensionType.ComboBox, ExtensionType.DateEdit, ExtensionType.DropDownEdit,
				ExtensionType.HyperLink, ExtensionType.Image, ExtensionType.Label, ExtensionType.ListBox, ExtensionType.Memo,
				ExtensionType.ProgressBar, ExtensionType.RadioButton, ExtensionType.RadioButtonList, ExtensionType.SpinEdit,
				ExtensionType.TextBox, ExtensionType.TimeEdit, ExtensionType.TrackBar } },
			{ ExtensionSuite.GridView, new[] { ExtensionType.GridView } },
			{ ExtensionSuite.HtmlEditor, new[] { ExtensionType.HtmlEditor } },
			{ ExtensionSuite.NavigationAndLayout, new[] { ExtensionType.CallbackPanel, ExtensionType.Menu, ExtensionType.NavBar,
				ExtensionType.PageControl, ExtensionType.PopupControl, ExtensionType.RoundPanel, ExtensionType.Splitter,
				ExtensionType.TabControl, ExtensionType.TreeView, ExtensionType.UploadControl } },
			{ ExtensionSuite.TreeList, new[] { ExtensionType.TreeList } },
			{ ExtensionSuite.Chart, new[] { ExtensionType.Chart } },
			{ ExtensionSuite.Report, new[] { ExtensionType.ReportToolbar, ExtensionType.ReportViewer } }
		};

		public static IEnumerable<ExtensionType> GetExtensionTypes(ExtensionSuite Suite)
		{
			if (Suite == ExtensionSuite.All) return (ExtensionType[])Enum.GetValues(typeof(ExtensionType));
			return Suites[Suite];
		}

		private static Dictionary<ExtensionType, ExtensionRegistrationItem> CreateRegistrationItems()
		{
			Dictionary<ExtensionType, Func<ASPxWebControl>> Controls = new Dictionary<ExtensionType, Func<ASPxWebControl>>
			{
				{ ExtensionType.BinaryImage, () => new Ed.ASPxBinaryImage() }, { ExtensionType.Button, () => new Ed.ASPxButton() },
				{ ExtensionType.ButtonEdit, () => new Ed.ASPxButtonEdit() }, { ExtensionType.Calendar, () => new Ed.ASPxCalendar() },
				{ ExtensionType.CallbackPanel, () => new global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel() },
				{ ExtensionType.CheckBox, () => new Ed.ASPxCheckBox() }, { ExtensionType.ColorEdit, () => new Ed.ASPxColorEdit() },
				{ ExtensionType.ComboBox, () => new Ed.ASPxComboBox() }, { ExtensionType.DateEdit, () => new Ed.ASPxDateEdit() },
				{ ExtensionType.DropDownEdit, () => new Ed.ASPxDropDownEdit() }, { ExtensionType.GridView, () => new MVCxGridView() },
				{ ExtensionType.HtmlEditor, () => new global::DevExpress.Web.ASPxHtmlEditor.ASPxHtmlEditor() },
				{ ExtensionType.HyperLink, () => new Ed.ASPxHyperLink() }, { ExtensionType.Image, () => new Ed.ASPxImage() },
				{ ExtensionType.Label, () => new Ed.ASPxLabel() }, { ExtensionType.ListBox, () => new Ed.ASPxListBox() },
				{ ExtensionType.Memo, () => new Ed.ASPxMemo() }, { ExtensionType.Menu, () => new global::DevExpress.Web.ASPxMenu.ASPxMenu() },
				{ ExtensionType.NavBar, () => new global::DevExpress.Web.ASPxNavBar.ASPxNavBar() },
				{ ExtensionType.PageControl, () => new global::DevExpress.Web.ASPxTabControl.ASPxPageControl() },
				{ ExtensionType.PopupControl, () => new global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl() },
				{ ExtensionType.ProgressBar, () => new Ed.ASPxProgressBar() }, { ExtensionType.RadioButton, () => new Ed.ASPxRadioButton() },
				{ ExtensionType.RadioButtonList, () => new Ed.ASPxRadioButtonList() },
				{ ExtensionType.RoundPanel, () => new global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel() },
				{ ExtensionType.SpinEdit, () => new Ed.ASPxSpinEdit() }, { ExtensionType.Splitter, () => new global::DevExpress.Web.ASPxSplitter.ASPxSplitter() },
				{ ExtensionType.TabControl, () => new global::DevExpress.Web.ASPxTabControl.ASPxTabControl() },
				{ ExtensionType.TextBox, () => new Ed.ASPxTextBox() }, { ExtensionType.TimeEdit, () => new Ed.ASPxTimeEdit() },
				{ ExtensionType.TreeList, () => new global::DevExpress.Web.ASPxTreeList.ASPxTreeList() },
				{ ExtensionType.TreeView, () => new global::DevExpress.Web.ASPxTreeView.ASPxTreeView() },
				{ ExtensionType.UploadControl, () => new global::DevExpress.Web.ASPxUploadControl.ASPxUploadControl() }
			};
			// The chart, report and track bar kinds have no control of their own in the stand-in, so nothing to register.
			Dictionary<ExtensionType, ExtensionRegistrationItem> Result = new Dictionary<ExtensionType, ExtensionRegistrationItem>();
			foreach (ExtensionType Type in Enum.GetValues(typeof(ExtensionType)))
			{
				Func<ASPxWebControl> Create;
				Controls.TryGetValue(Type, out Create);
				Result[Type] = new ExtensionRegistrationItem(Create);
			}
			return Result;
		}
	}
}
