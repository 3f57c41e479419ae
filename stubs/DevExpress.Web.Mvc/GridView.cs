// Stand-in for the grid of the DevExpress ASP.NET MVC extensions (DevExpress.Web.Mvc): the grid settings, its
// columns, the MVC grid control and the extension that builds the grid from the settings, binds it and renders it
// through the stand-in ASPxGridView of DevExpress.Web. Written from the callers.
using System;
using System.Web.Mvc;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Export;

namespace DevExpress.Web.Mvc
{
	public enum MVCxGridViewColumnType { TextBox, ButtonEdit, SpinEdit, CheckBox, ColorEdit, ComboBox, DateEdit, TimeEdit, Memo, BinaryImage, HyperLink, ProgressBar }

	public class MVCxGridViewColumn : GridViewDataColumn { }

	public class MVCxGridViewCommandColumn : GridViewCommandColumn { }

	public class MVCxGridViewColumnCollection : GridViewColumnCollection { }

	public class MVCxGridViewExportSettings
	{
		public ASPxGridViewExportRenderingEventHandler RenderBrick { get; set; }
		public string FileName { get; set; }
		public int MaxColumnWidth { get; set; } = 300;
		public bool PrintSelectCheckBox { get; set; }
		public bool PreserveGroupRowStates { get; set; }
		public GridViewExportedRowType ExportedRowType { get; set; }
		public int TopMargin { get; set; } = -1;
		public int BottomMargin { get; set; } = -1;
		public int LeftMargin { get; set; } = -1;
		public int RightMargin { get; set; } = -1;
		public bool Landscape { get; set; }
		public GridViewExportStyles Styles { get; } = new GridViewExportStyles();
		public PageHeaderFooter PageHeader { get; } = new PageHeaderFooter();
		public PageHeaderFooter PageFooter { get; } = new PageHeaderFooter();
		public string ReportHeader { get; set; }
		public string ReportFooter { get; set; }
		public int DetailVerticalOffset { get; set; }
		public int DetailHorizontalOffset { get; set; }
		public bool ExportEmptyDetailGrid { get; set; }
		public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.Letter;
		public string PaperName { get; set; }
	}

	/// <summary>Everything a grid is made from; GridViewExtension copies it onto the grid it makes.</summary>
	public class GridViewSettings : SettingsBase
	{
		private MVCxGridViewCommandColumn FCommandColumn;

		public MVCxGridViewColumnCollection Columns { get; } = new MVCxGridViewColumnCollection();

		/// <summary>The command column, made on first use; a grid gets one only when it was asked for.</summary>
		public MVCxGridViewCommandColumn CommandColumn { get { return FCommandColumn ?? (FCommandColumn = new MVCxGridViewCommandColumn()); } }
		internal bool HasCommandColumn { get { return (FCommandColumn != null) && FCommandColumn.Visible; } }

		public object CallbackRouteValues { get; set; }
		public string Caption { get; set; }
		public string KeyFieldName { get; set; }
		public string PreviewFieldName { get; set; }
		public string SummaryText { get; set; }
		public bool KeyboardSupport { get; set; }
		public bool AccessibilityCompliant { get; set; }
		public bool RightToLeft { get; set; }
		public ASPxGridViewClientSideEvents ClientSideEvents { get; } = new ASPxGridViewClientSideEvents();
		public ASPxSummaryItemCollection GroupSummary { get; } = new ASPxSummaryItemCollection();
		public ASPxSummaryItemCollection TotalSummary { get; } = new ASPxSummaryItemCollection();
		public GridViewImages Images { get; } = new GridViewImages();
		public GridViewStyles Styles { get; } = new GridViewStyles();
		public GridViewEditorStyles StylesEditors { get; } = new GridViewEditorStyles();
		public GridViewPagerStyles StylesPager { get; } = new GridViewPagerStyles();
		public ASPxGridViewSettings Settings { get; } = new ASPxGridViewSettings();
		public ASPxGridViewBehaviorSettings SettingsBehavior { get; } = new ASPxGridViewBehaviorSettings();
		public ASPxGridViewCookiesSettings SettingsCookies { get; } = new ASPxGridViewCookiesSettings();
		public ASPxGridViewLoadingPanelSettings SettingsLoadingPanel { get; } = new ASPxGridViewLoadingPanelSettings();
		public ASPxGridViewPagerSettings SettingsPager { get; } = new ASPxGridViewPagerSettings();
		public ASPxGridViewTextSettings SettingsText { get; } = new ASPxGridViewTextSettings();
		public ASPxGridViewCustomizationWindowSettings SettingsCustomizationWindow { get; } = new ASPxGridViewCustomizationWindowSettings();
		public ASPxGridViewDetailSettings SettingsDetail { get; } = new ASPxGridViewDetailSettings();
		public ASPxGridViewEditingSettings SettingsEditing { get; } = new ASPxGridViewEditingSettings();
		public MVCxGridViewExportSettings SettingsExport { get; } = new MVCxGridViewExportSettings();

		/// <summary>
		/// The library hooks each of these handlers to the grid's matching event. This stub's
		/// AssignInitialProperties copies none of them, so a handler set here is never called.
		/// </summary>
		public ASPxGridViewEditorCreateEventHandler AutoFilterCellEditorCreate { get; set; }
		public ASPxGridViewEditorEventHandler AutoFilterCellEditorInitialize { get; set; }
		public ASPxGridViewBeforeColumnGroupingSortingEventHandler BeforeColumnSortingGrouping { get; set; }
		public EventHandler BeforeGetCallbackResult { get; set; }
		public ASPxGridViewEditorEventHandler CellEditorInitialize { get; set; }
		public ASPxClientLayoutHandler ClientLayout { get; set; }
		public ASPxGridViewCommandButtonEventHandler CommandButtonInitialize { get; set; }
		public ASPxGridViewCustomButtonEventHandler CustomButtonInitialize { get; set; }
		public ASPxGridViewCustomCallbackEventHandler CustomCallback { get; set; }
		public ASPxGridViewCustomDataCallbackEventHandler CustomDataCallback { get; set; }
		public ASPxGridViewClientJSPropertiesEventHandler CustomJSProperties { get; set; }
		public ASPxGridViewColumnDataEventHandler CustomUnboundColumnData { get; set; }
		public CustomSummaryEventHandler CustomSummaryCalculate { get; set; }
		public ASPxGridViewColumnDisplayTextEventHandler CustomGroupDisplayText { get; set; }
		public ASPxGridViewColumnDisplayTextEventHandler CustomColumnDisplayText { get; set; }
		public ASPxGridViewCustomColumnSortEventHandler CustomColumnGroup { get; set; }
		public ASPxGridViewCustomColumnSortEventHandler CustomColumnSort { get; set; }
		public EventHandler DataBound { get; set; }
		public ASPxGridViewHeaderFilterEventHandler HeaderFilterFillItems { get; set; }
		public ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared { get; set; }
		public ASPxGridViewEditFormEventHandler HtmlEditFormCreated { get; set; }
		public ASPxGridViewTableFooterCellEventHandler HtmlFooterCellPrepared { get; set; }
		public ASPxGridViewTableRowEventHandler HtmlRowCreated { get; set; }
		public ASPxGridViewTableRowEventHandler HtmlRowPrepared { get; set; }
		public ASPxDataInitNewRowEventHandler InitNewRow { get; set; }
		public EventHandler PageIndexChanged { get; set; }
		public ASPxGridViewSummaryDisplayTextEventHandler SummaryDisplayText { get; set; }
		public ASPxDataValidationEventHandler RowValidating { get; set; }
	}

	/// <summary>The grid an MVC view shows; it remembers the view it renders in and where its callbacks go.</summary>
	public class MVCxGridView : global::DevExpress.Web.ASPxGridView.ASPxGridView
	{
		public MVCxGridView() { }

		public MVCxGridView(ViewContext ViewContext)
		{
			this.ViewContext = ViewContext;
		}

		public ViewContext ViewContext { get; private set; }

		/// <summary>
		/// The grid only stores these route values here. In the library, the grid sends its
		/// callbacks to this route.
		/// </summary>
		public object CallbackRouteValues { get; set; }
	}

	public class GridViewExtension : ExtensionBase
	{
		public GridViewExtension(GridViewSettings Settings) : base(Settings) { }

		public GridViewExtension(GridViewSettings Settings, ViewContext ViewContext) : base(Settings, ViewContext) { }

		protected internal new GridViewSettings Settings { get { return (GridViewSettings)base.Settings; } }

		protected internal new MVCxGridView Control { get { return (MVCxGridView)base.Control; } }

		protected override ASPxWebControl CreateControl()
		{
			return new MVCxGridView(ViewContext);
		}

		/// <summary>
		/// Only part of the settings is copied. The cookie, loading panel, detail, customization
		/// window, export, image, editor style and pager style settings stay on the settings object
		/// and never reach the grid, and so do KeyboardSupport, AccessibilityCompliant and
		/// RightToLeft. The library applies them.
		/// </summary>
		protected override void AssignInitialProperties()
		{
			base.AssignInitialProperties();
			foreach (GridViewColumn Column in Settings.Columns) Control.Columns.Add(Column);
			if (HasCommandColumn()) Control.Columns.Add(Settings.CommandColumn);
			Control.AutoGenerateColumns = Control.Columns.Count == 0;
			Control.CallbackRouteValues = Settings.CallbackRouteValues;
			Control.Caption = Settings.Caption;
			Control.KeyFieldName = Settings.KeyFieldName;
			Control.PreviewFieldName = Settings.PreviewFieldName;
			Control.SummaryText = Settings.SummaryText;
			Control.ClientSideEvents.Assign(Settings.ClientSideEvents);
			Control.GroupSummary.Assign(Settings.GroupSummary);
			Control.TotalSummary.Assign(Settings.TotalSummary);
			Control.Settings.Assign(Settings.Settings);
			Control.SettingsBehavior.Assign(Settings.SettingsBehavior);
			Control.SettingsPager.Assign(Settings.SettingsPager);
			Control.SettingsText.Assign(Settings.SettingsText);
			Control.SettingsEditing.Assign(Settings.SettingsEditing);
			Control.Styles.CopyFrom(Settings.Styles);
		}

		protected bool HasCommandColumn()
		{
			return Settings.HasCommandColumn;
		}

		/// <summary>Gives the grid its data; it is bound when rendered.</summary>
		public GridViewExtension Bind(object DataObject)
		{
			Control.DataSource = DataObject;
			return this;
		}

		protected override void OnControlLoaded()
		{
			Control.DataBind();
		}
	}
}
