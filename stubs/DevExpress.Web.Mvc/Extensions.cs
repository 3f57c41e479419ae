// Stand-in for the per-control extensions of the DevExpress ASP.NET MVC extensions (DevExpress.Web.Mvc): each makes
// its stand-in web control of DevExpress.Web and renders it. Written from the callers; the chart and report kinds have
// no control of their own here (a renderer is not rebuilt) and render an empty block.
using System.Web.Mvc;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;
using Ed = DevExpress.Web.ASPxEditors;

namespace DevExpress.Web.Mvc
{
	/// <summary>An extension whose control is a plain TControl.</summary>
	public class ExtensionBase<TControl> : ExtensionBase where TControl : ASPxWebControl, new()
	{
		public ExtensionBase(SettingsBase Settings) : base(Settings) { }
		public ExtensionBase(SettingsBase Settings, ViewContext ViewContext) : base(Settings, ViewContext) { }

		protected override ASPxWebControl CreateControl() { return new TControl(); }
	}

	public class ButtonSettings : SettingsBase
	{
		public string Text { get; set; }
		public Ed.ButtonClientSideEvents ClientSideEvents { get; } = new Ed.ButtonClientSideEvents();
	}

	public class ButtonExtension : ExtensionBase<Ed.ASPxButton>
	{
		public ButtonExtension(ButtonSettings Settings, ViewContext ViewContext) : base(Settings, ViewContext) { }

		protected override void AssignInitialProperties()
		{
			base.AssignInitialProperties();
			Ed.ASPxButton Button = (Ed.ASPxButton)Control;
			ButtonSettings Settings = (ButtonSettings)this.Settings;
			Button.Text = Settings.Text;
			Button.ClientSideEvents.Assign(Settings.ClientSideEvents);
			// An MVC view has no postback: a click runs the client handler only.
			Button.AutoPostBack = false;
		}
	}

	public class RoundPanelSettings : SettingsBase
	{
		/// <summary>
		/// Content can only be set as HTML text through SetContent. The library also has a
		/// SetContent overload that takes a delegate to write the content.
		/// </summary>
		internal string Content;

		public string HeaderText { get; set; }
		public bool ShowHeader { get; set; } = true;

		/// <summary>HTML put into the panel as it is.</summary>
		public void SetContent(string Content) { this.Content = Content; }
	}

	public class RoundPanelExtension : ExtensionBase<global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel>
	{
		public RoundPanelExtension(RoundPanelSettings Settings) : base(Settings) { }

		protected override void AssignInitialProperties()
		{
			base.AssignInitialProperties();
			global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel Panel = (global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel)Control;
			RoundPanelSettings Settings = (RoundPanelSettings)this.Settings;
			Panel.HeaderText = Settings.HeaderText;
			Panel.ShowHeader = Settings.ShowHeader;
			if (Settings.Content == null) return;
			Panel.EnsureControls();
			Panel.Controls.Add(new LiteralControl(Settings.Content));
		}
	}

	/// <summary>
	/// Each of these takes plain SettingsBase, unlike the library, where each takes its own
	/// settings type (such as TextBoxSettings or ComboBoxSettings) that carries its editor's
	/// properties. Here only the shared settings reach the control, so a value, items or text
	/// cannot be set through these extensions.
	/// </summary>
	public class BinaryImageEditExtension : ExtensionBase<Ed.ASPxBinaryImage> { public BinaryImageEditExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class ButtonEditExtension : ExtensionBase<Ed.ASPxButtonEdit> { public ButtonEditExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class CalendarExtension : ExtensionBase<Ed.ASPxCalendar> { public CalendarExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class CallbackPanelExtension : ExtensionBase<global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel> { public CallbackPanelExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	/// <summary>
	/// The library renders a chart from this extension. Here the control is a bare ASPxWebControl
	/// that gets only the shared settings.
	/// </summary>
	public class ChartControlExtension : ExtensionBase<ASPxWebControl> { public ChartControlExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class CheckBoxExtension : ExtensionBase<Ed.ASPxCheckBox> { public CheckBoxExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class ColorEditExtension : ExtensionBase<Ed.ASPxColorEdit> { public ColorEditExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class ComboBoxExtension : ExtensionBase<Ed.ASPxComboBox> { public ComboBoxExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class DateEditExtension : ExtensionBase<Ed.ASPxDateEdit> { public DateEditExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class DropDownEditExtension : ExtensionBase<Ed.ASPxDropDownEdit> { public DropDownEditExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class HtmlEditorExtension : ExtensionBase<global::DevExpress.Web.ASPxHtmlEditor.ASPxHtmlEditor> { public HtmlEditorExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class HyperLinkExtension : ExtensionBase<Ed.ASPxHyperLink> { public HyperLinkExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class ImageEditExtension : ExtensionBase<Ed.ASPxImage> { public ImageEditExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class LabelExtension : ExtensionBase<Ed.ASPxLabel> { public LabelExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class ListBoxExtension : ExtensionBase<Ed.ASPxListBox> { public ListBoxExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class MemoExtension : ExtensionBase<Ed.ASPxMemo> { public MemoExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class MenuExtension : ExtensionBase<global::DevExpress.Web.ASPxMenu.ASPxMenu> { public MenuExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class NavBarExtension : ExtensionBase<global::DevExpress.Web.ASPxNavBar.ASPxNavBar> { public NavBarExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class PageControlExtension : ExtensionBase<global::DevExpress.Web.ASPxTabControl.ASPxPageControl> { public PageControlExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class PopupControlExtension : ExtensionBase<global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl> { public PopupControlExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class ProgressBarExtension : ExtensionBase<Ed.ASPxProgressBar> { public ProgressBarExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class RadioButtonExtension : ExtensionBase<Ed.ASPxRadioButton> { public RadioButtonExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class RadioButtonListExtension : ExtensionBase<Ed.ASPxRadioButtonList> { public RadioButtonListExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	/// <summary>
	/// The library renders a report toolbar and a report viewer from these two. Here each gets only
	/// a bare ASPxWebControl with the shared settings.
	/// </summary>
	public class ReportToolbarExtension : ExtensionBase<ASPxWebControl> { public ReportToolbarExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class ReportViewerExtension : ExtensionBase<ASPxWebControl> { public ReportViewerExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class SpinEditExtension : ExtensionBase<Ed.ASPxSpinEdit> { public SpinEditExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class SplitterExtension : ExtensionBase<global::DevExpress.Web.ASPxSplitter.ASPxSplitter> { public SplitterExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class TabControlExtension : ExtensionBase<global::DevExpress.Web.ASPxTabControl.ASPxTabControl> { public TabControlExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class TextBoxExtension : ExtensionBase<Ed.ASPxTextBox> { public TextBoxExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class TimeEditExtension : ExtensionBase<Ed.ASPxTimeEdit> { public TimeEditExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class TreeViewExtension : ExtensionBase<global::DevExpress.Web.ASPxTreeView.ASPxTreeView> { public TreeViewExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
	public class UploadControlExtension : ExtensionBase<global::DevExpress.Web.ASPxUploadControl.ASPxUploadControl> { public UploadControlExtension(SettingsBase Settings, ViewContext ViewContext = null) : base(Settings, ViewContext) { } }
}
