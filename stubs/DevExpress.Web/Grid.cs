// Stand-in for the DevExpress ASP.NET grid (DevExpress.Web.ASPxGridView and its .Export, .Rendering and
// .Helper namespaces): a control that renders a plain table of its data rows (header of the column
// captions, one row per data row of its data source, a footer of the total summaries), with the column,
// summary, settings, style and event classes the callers use. Written from the callers in this tree;
// not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView.Export;

namespace DevExpress.Web.ASPxClasses
{
	/// <summary>
	/// Copies the public settings that two holders have in common (those of the nearest type both are of):
	/// settable properties by value; styles, settings holders and collections with an Assign through their own copy.
	/// </summary>
	public static class SettingsCopier
	{
		public static void Copy(object source, object target)
		{
			if (source == null || target == null || ReferenceEquals(source, target)) return;
			Type type = source.GetType();
			while (type != null && !type.IsInstanceOfType(target)) type = type.BaseType;
			if (type == null || type == typeof(object)) return;
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.GetIndexParameters().Length > 0 || !property.CanRead || property.DeclaringType == typeof(PropertiesBase)) continue;
				object value = property.GetValue(source, null);
				if (property.GetSetMethod() != null) { property.SetValue(target, value, null); continue; }
				object current = property.GetValue(target, null);
				if (value == null || current == null) continue;
				if (current is AppearanceStyleBase && value is Style) ((AppearanceStyleBase)current).Assign((Style)value);
				else if (current is Style && value is Style) ((Style)current).CopyFrom((Style)value);
				else
				{
					MethodInfo assign = current.GetType().GetMethod("Assign", new[] { value.GetType() }) ?? current.GetType().GetMethod("Assign", new[] { property.PropertyType });
					if (assign != null) assign.Invoke(current, new[] { value });
				}
			}
		}
	}
}

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode { Default, Value, DisplayText, Custom }
}

namespace DevExpress.Web.ASPxGridView
{
	#region Enums
	public enum GridViewEditingMode { Inline, EditForm, EditFormAndDisplayRow, PopupEditForm }
	public enum GridViewPagerMode { ShowPager, ShowAllRecords }
	public enum ColumnResizeMode { Disabled, Control, NextColumn }
	public enum AutoFilterCondition { Default, BeginsWith, EndsWith, Contains, DoesNotContain, Equals, Less, LessOrEqual, Greater, GreaterOrEqual, NotEqual, Like }
	public enum GridViewColumnFixedStyle { None, Left }
	public enum GridViewGroupFooterMode { Hidden, VisibleIfExpanded, VisibleAlways }
	public enum GridViewRowType { Data, Group, Preview, Detail, InlineEdit, EditForm, EditingErrorRow, EmptyDataRow, Footer, GroupFooter, Filter, PagerBar, Header }
	#endregion

	#region Columns
	/// <summary>A grid column: caption, width, styles and where it stands.</summary>
	public class GridViewColumn : PropertiesBase
	{
		readonly AppearanceStyle FHeaderStyle = new AppearanceStyle();
		readonly AppearanceStyle FCellStyle = new AppearanceStyle();
		readonly AppearanceStyle FFooterCellStyle = new AppearanceStyle();

		public string Name { get; set; }
		public string Caption { get; set; }
		public string ToolTip { get; set; }
		public bool Visible { get; set; } = true;
		public int VisibleIndex { get; set; } = -1;
		public Unit Width { get; set; }
		public GridViewColumnFixedStyle FixedStyle { get; set; }
		public AppearanceStyle HeaderStyle { get { return FHeaderStyle; } }
		public AppearanceStyle CellStyle { get { return FCellStyle; } }
		public AppearanceStyle FooterCellStyle { get { return FFooterCellStyle; } }

		/// <summary>The grid that holds the column (null until it is added to one).</summary>
		public ASPxGridView Grid { get; internal set; }

		public override string ToString() { return string.IsNullOrEmpty(Caption) ? Name : Caption; }
	}

	public class GridViewDataColumnSettings : PropertiesBase
	{
		public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
		public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
		public AutoFilterCondition AutoFilterCondition { get; set; }

	}

	public class GridViewEditDataColumn : GridViewColumn
	{
		readonly GridViewDataColumnSettings FSettings = new GridViewDataColumnSettings();
		EditPropertiesBase FPropertiesEdit;

		public string FieldName { get; set; }
		public bool ReadOnly { get; set; }
		public int GroupIndex { get; set; } = -1;
		public int SortIndex { get; set; } = -1;
		public ColumnSortOrder SortOrder { get; set; }
		public GridViewDataColumnSettings Settings { get { return FSettings; } }

		/// <summary>Makes the editor settings of this column kind (a text box's by default).</summary>
		protected virtual EditPropertiesBase CreateEditProperties() { return new TextBoxProperties(); }

		public virtual EditPropertiesBase PropertiesEdit
		{
			get { return FPropertiesEdit ?? (FPropertiesEdit = CreateEditProperties()); }
			set { FPropertiesEdit = value; }
		}

	}

	public class GridViewDataColumn : GridViewEditDataColumn
	{
		public GridViewDataColumn() { }
		public GridViewDataColumn(string fieldName) { FieldName = fieldName; Name = fieldName; }
		public GridViewDataColumn(string fieldName, string caption) : this(fieldName) { Caption = caption; }
	}

	public class GridViewDataTextColumn : GridViewDataColumn
	{
		public GridViewDataTextColumn() { }

	}

	public class GridViewCommandColumnButton : PropertiesBase
	{
		public bool Visible { get; set; }
		public string Text { get; set; }
		public ImageProperties Image { get { return FImage; } }
		readonly ImageProperties FImage = new ImageProperties();
	}

	/// <summary>A column of command buttons and row selection check boxes.</summary>
	public class GridViewCommandColumn : GridViewColumn
	{
		readonly GridViewCommandColumnButton FClearFilterButton = new GridViewCommandColumnButton();

		public bool ShowSelectCheckbox { get; set; }
		public ButtonType ButtonType { get; set; } = ButtonType.Link;
		public GridViewCommandColumnButton ClearFilterButton { get { return FClearFilterButton; } }
	}

	public class GridViewColumnCollection : Collection<GridViewColumn>
	{
		readonly ASPxGridView FGrid;

		public GridViewColumnCollection() { }
		public GridViewColumnCollection(ASPxGridView grid) { FGrid = grid; }

		public GridViewColumn this[string name]
		{
			get
			{
				foreach (GridViewColumn column in this)
					if (column.Name == name || (column is GridViewDataColumn && ((GridViewDataColumn)column).FieldName == name) || column.Caption == name) return column;
				return null;
			}
		}

		protected override void InsertItem(int index, GridViewColumn item)
		{
			base.InsertItem(index, item);
			if (FGrid != null) item.Grid = FGrid;
		}
	}
	#endregion

	#region Summaries
	/// <summary>A summary of a field's values (sum, min, max, count or average).</summary>
	public class ASPxSummaryItem : PropertiesBase
	{
		public ASPxSummaryItem() { }
		public ASPxSummaryItem(string fieldName, SummaryItemType summaryType) { FieldName = fieldName; SummaryType = summaryType; }

		public string FieldName { get; set; }
		public SummaryItemType SummaryType { get; set; }
		public string DisplayFormat { get; set; }
		public string ShowInColumn { get; set; }
		public bool Visible { get; set; } = true;

		/// <summary>The summary of the field over the rows (nulls left out; Count counts the rows).</summary>
		public object Calculate(IEnumerable rows)
		{
			List<decimal> values = new List<decimal>();
			object min = null, max = null;
			int count = 0;
			foreach (object row in rows)
			{
				count++;
				object value = GridDataHelper.GetField(row, FieldName);
				if (value == null || value is DBNull) continue;
				if (value is IComparable)
				{
					if (min == null || ((IComparable)value).CompareTo(min) < 0) min = value;
					if (max == null || ((IComparable)value).CompareTo(max) > 0) max = value;
				}
				if (value is IConvertible && !(value is string) && !(value is DateTime) && !(value is bool))
					values.Add(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
			}
			switch (SummaryType)
			{
				case SummaryItemType.Sum: return values.Sum();
				case SummaryItemType.Min: return min;
				case SummaryItemType.Max: return max;
				case SummaryItemType.Count: return count;
				case SummaryItemType.Average: return values.Count > 0 ? (object)values.Average() : null;
				default: return null;
			}
		}

		public string GetText(object value)
		{
			if (value == null) return "";
			if (!string.IsNullOrEmpty(DisplayFormat))
				return DisplayFormat.Contains("{0") ? string.Format(CultureInfo.CurrentCulture, DisplayFormat, value) : (value is IFormattable ? ((IFormattable)value).ToString(DisplayFormat, CultureInfo.CurrentCulture) : value.ToString());
			return SummaryType.ToString() + "=" + Convert.ToString(value, CultureInfo.CurrentCulture);
		}

	}

	public class ASPxSummaryItemCollection : Collection<ASPxSummaryItem>
	{
		public ASPxSummaryItem Add(SummaryItemType summaryType, string fieldName)
		{
			ASPxSummaryItem item = new ASPxSummaryItem(fieldName, summaryType);
			Add(item);
			return item;
		}

		public void Assign(ASPxSummaryItemCollection source)
		{
			Clear();
			foreach (ASPxSummaryItem item in source)
			{
				ASPxSummaryItem copy = new ASPxSummaryItem();
				copy.Assign(item);
				Add(copy);
			}
		}
	}
	#endregion

	#region Settings
	public class ASPxGridViewSettingsBase : PropertiesBase
	{
	}

	/// <summary>
	/// Of these switches the rendering reads only ShowColumnHeaders, ShowFilterRow, ShowFooter,
	/// UseFixedTableLayout and GridLines. The group panel, group footers, grouped columns, preview
	/// rows and scroll bars are never drawn in this stub, unlike DevExpress, which shows each of
	/// them when it is turned on.
	/// </summary>
	public class ASPxGridViewSettings : ASPxGridViewSettingsBase
	{
		public bool ShowColumnHeaders { get; set; } = true;
		public bool ShowFilterRow { get; set; }
		public bool ShowFilterRowMenu { get; set; }
		public bool ShowFooter { get; set; }
		public bool ShowGroupPanel { get; set; }
		public GridViewGroupFooterMode ShowGroupFooter { get; set; }
		public bool ShowGroupedColumns { get; set; }
		public bool ShowHorizontalScrollBar { get; set; }
		public bool ShowVerticalScrollBar { get; set; }
		public int VerticalScrollableHeight { get; set; }
		public bool ShowPreview { get; set; }
		public bool UseFixedTableLayout { get; set; }
		public GridLines GridLines { get; set; } = GridLines.Both;
	}

	/// <summary>
	/// Only AllowSort and AllowFocusedRow are read here. A row click never selects a row, columns
	/// can't be dragged or resized, and no customization window appears in this stub, whereas
	/// DevExpress acts on each of these settings.
	/// </summary>
	public class ASPxGridViewBehaviorSettings : ASPxGridViewSettingsBase
	{
		public bool AllowSort { get; set; } = true;
		public bool AllowGroup { get; set; } = true;
		public bool AllowDragDrop { get; set; } = true;
		public bool AllowFocusedRow { get; set; }
		public bool AllowSelectByRowClick { get; set; }
		public bool AllowSelectSingleRowOnly { get; set; }
		public bool AutoExpandAllGroups { get; set; }
		public int AutoFilterRowInputDelay { get; set; } = 1200;
		public ColumnResizeMode ColumnResizeMode { get; set; }
		public bool EnableCustomizationWindow { get; set; }
	}

	/// <summary>
	/// These settings are never read in this stub, so no layout is stored in a cookie even with
	/// Enabled set. DevExpress instead stores the grid's layout in a cookie and restores it from
	/// there when Enabled is true.
	/// </summary>
	public class ASPxGridViewCookiesSettings : ASPxGridViewSettingsBase
	{
		public bool Enabled { get; set; }
		public bool StoreColumnsVisiblePosition { get; set; } = true;
		public bool StoreColumnsWidth { get; set; } = true;
		public bool StoreFiltering { get; set; } = true;
		public bool StoreGroupingAndSorting { get; set; } = true;
		public bool StorePaging { get; set; } = true;
	}

	public class ASPxGridViewLoadingPanelSettings : ASPxGridViewSettingsBase
	{
		public string Text { get; set; } = "Loading…";
	}

	public class PagerSummaryProperties : ASPxGridViewSettingsBase
	{
		public bool Visible { get; set; } = true;
		public string Text { get; set; } = "Page {0} of {1} ({2} items)";
	}

	public class ASPxGridViewPagerSettings : ASPxGridViewSettingsBase
	{
		readonly PagerSummaryProperties FSummary = new PagerSummaryProperties();

		public int PageSize { get; set; } = 10;
		public GridViewPagerMode Mode { get; set; }
		public bool AlwaysShowPager { get; set; }
		public bool Visible { get; set; } = true;
		public PagerSummaryProperties Summary { get { return FSummary; } }
		public PagerPageSizeItemSettings PageSizeItemSettings { get { return FPageSizeItemSettings; } }
		readonly PagerPageSizeItemSettings FPageSizeItemSettings = new PagerPageSizeItemSettings();
	}

	/// <summary>The page-size chooser of a grid's pager.</summary>
	public class PagerPageSizeItemSettings : ASPxGridViewSettingsBase
	{
		public bool Visible { get; set; }
		public string[] Items { get; set; }
		public string Caption { get; set; }
	}

	public class ASPxGridViewTextSettings : ASPxGridViewSettingsBase
	{
		public string EmptyDataRow { get; set; } = "No data to display";
		public string GroupContinuedOnNextPage { get; set; }
		public string GroupPanel { get; set; }
		public string FilterBarClear { get; set; }
		public string FilterBarCreateFilter { get; set; }
		public string FilterControlPopupCaption { get; set; }
		public string HeaderFilterShowAll { get; set; }
		public string CustomizationWindowCaption { get; set; }
	}

	public class ASPxGridViewCustomizationWindowSettings : ASPxGridViewSettingsBase { }

	public class ASPxGridViewDetailSettings : ASPxGridViewSettingsBase
	{
	}

	public class ASPxGridViewEditingSettings : ASPxGridViewSettingsBase
	{
		public GridViewEditingMode Mode { get; set; }
	}
	#endregion

	#region Styles and images
	public class GridViewStyleBase : AppearanceStyle { }
	public class GridViewHeaderStyle : GridViewStyleBase { }
	public class GridViewCellStyle : GridViewStyleBase { }
	public class GridViewDataRowStyle : GridViewStyleBase { }
	public class GridViewAlternatingRowStyle : GridViewDataRowStyle
	{
		public DefaultBoolean Enabled { get; set; } = DefaultBoolean.Default;
	}
	public class GridViewFooterStyle : GridViewStyleBase { }

	/// <summary>A set of styles copied as a whole (CopyFrom copies each style of the same name).</summary>
	public class StylesSet : PropertiesBase
	{
		public virtual void CopyFrom(StylesSet source) { SettingsCopier.Copy(source, this); }
	}

	public class GridViewStyles : StylesSet
	{
		readonly GridViewHeaderStyle FHeader = new GridViewHeaderStyle();
		readonly GridViewCellStyle FCell = new GridViewCellStyle();
		readonly GridViewDataRowStyle FRow = new GridViewDataRowStyle();
		readonly GridViewAlternatingRowStyle FAlternatingRow = new GridViewAlternatingRowStyle();
		readonly GridViewDataRowStyle FSelectedRow = new GridViewDataRowStyle();
		readonly GridViewFooterStyle FFooter = new GridViewFooterStyle();
		readonly GridViewStyleBase FEmptyDataRow = new GridViewStyleBase();
		public GridViewHeaderStyle Header { get { return FHeader; } }
		public GridViewCellStyle Cell { get { return FCell; } }
		public GridViewDataRowStyle Row { get { return FRow; } }
		public GridViewAlternatingRowStyle AlternatingRow { get { return FAlternatingRow; } }
		public GridViewDataRowStyle SelectedRow { get { return FSelectedRow; } }
		public GridViewFooterStyle Footer { get { return FFooter; } }
		public GridViewStyleBase EmptyDataRow { get { return FEmptyDataRow; } }
	}

	public class GridViewEditorStyles : StylesSet { }

	public class GridViewPagerStyles : StylesSet
	{
		readonly AppearanceStyleBase FPager = new AppearanceStyleBase();
		public AppearanceStyleBase Pager { get { return FPager; } }
	}

	public class GridViewImages : StylesSet { }
	#endregion

	#region Events
	public class ASPxGridViewColumnDisplayTextEventArgs : EventArgs
	{
		readonly object FRow;

		public ASPxGridViewColumnDisplayTextEventArgs(GridViewDataColumn column, int visibleRowIndex, object value, object row)
		{
			Column = column; VisibleRowIndex = visibleRowIndex; Value = value; FRow = row;
		}

		public GridViewDataColumn Column { get; private set; }
		public int VisibleRowIndex { get; private set; }
		public object Value { get; private set; }
		public string DisplayText { get; set; }

		/// <summary>The value of another field of the row shown at visibleRowIndex.</summary>
		public object GetFieldValue(int visibleRowIndex, string fieldName)
		{
			if (visibleRowIndex == VisibleRowIndex) return GridDataHelper.GetField(FRow, fieldName);
			return Column != null && Column.Grid != null ? Column.Grid.GetRowValues(visibleRowIndex, fieldName) : null;
		}
	}
	public delegate void ASPxGridViewColumnDisplayTextEventHandler(object sender, ASPxGridViewColumnDisplayTextEventArgs e);

	public class ASPxGridViewTableDataCellEventArgs : EventArgs
	{
		public ASPxGridViewTableDataCellEventArgs(TableCell cell, GridViewDataColumn column, int visibleIndex, object keyValue, object cellValue)
		{
			Cell = cell; DataColumn = column; VisibleIndex = visibleIndex; KeyValue = keyValue; CellValue = cellValue;
		}

		public TableCell Cell { get; private set; }
		public GridViewDataColumn DataColumn { get; private set; }
		public int VisibleIndex { get; private set; }
		public object KeyValue { get; private set; }
		public object CellValue { get; private set; }
	}
	public delegate void ASPxGridViewTableDataCellEventHandler(object sender, ASPxGridViewTableDataCellEventArgs e);

	public class ASPxGridViewTableRowEventArgs : EventArgs
	{
		public ASPxGridViewTableRowEventArgs(TableRow row, GridViewRowType rowType, int visibleIndex, object keyValue)
		{
			Row = row; RowType = rowType; VisibleIndex = visibleIndex; KeyValue = keyValue;
		}

		public TableRow Row { get; private set; }
		public GridViewRowType RowType { get; private set; }
		public int VisibleIndex { get; private set; }
		public object KeyValue { get; private set; }
	}
	public delegate void ASPxGridViewTableRowEventHandler(object sender, ASPxGridViewTableRowEventArgs e);

	public class ASPxGridViewTableFooterCellEventArgs : EventArgs
	{
		public ASPxGridViewTableFooterCellEventArgs(TableCell cell, GridViewColumn column) { Cell = cell; Column = column; }
		public TableCell Cell { get; private set; }
		public GridViewColumn Column { get; private set; }
	}
	public delegate void ASPxGridViewTableFooterCellEventHandler(object sender, ASPxGridViewTableFooterCellEventArgs e);

	public class ASPxGridViewEditorCreateEventArgs : EventArgs
	{
		public GridViewDataColumn Column { get; private set; }
		public EditPropertiesBase EditorProperties { get; set; }
	}
	public delegate void ASPxGridViewEditorCreateEventHandler(object sender, ASPxGridViewEditorCreateEventArgs e);

	public class ASPxGridViewEditorEventArgs : EventArgs { }
	public delegate void ASPxGridViewEditorEventHandler(object sender, ASPxGridViewEditorEventArgs e);

	public class ASPxGridViewBeforeColumnGroupingSortingEventArgs : EventArgs
	{
		public ASPxGridViewBeforeColumnGroupingSortingEventArgs(GridViewDataColumn column) { Column = column; }
		public GridViewDataColumn Column { get; private set; }
	}
	public delegate void ASPxGridViewBeforeColumnGroupingSortingEventHandler(object sender, ASPxGridViewBeforeColumnGroupingSortingEventArgs e);

	public class ASPxClientLayoutArgs : EventArgs
	{
		public string LayoutData { get; set; }
	}
	public delegate void ASPxClientLayoutHandler(object sender, ASPxClientLayoutArgs e);

	public class ASPxGridViewCommandButtonEventArgs : EventArgs { }
	public delegate void ASPxGridViewCommandButtonEventHandler(object sender, ASPxGridViewCommandButtonEventArgs e);

	public class ASPxGridViewCustomButtonEventArgs : EventArgs { }
	public delegate void ASPxGridViewCustomButtonEventHandler(object sender, ASPxGridViewCustomButtonEventArgs e);

	public class ASPxGridViewCustomCallbackEventArgs : EventArgs
	{
		public ASPxGridViewCustomCallbackEventArgs(string parameters) { Parameters = parameters; }
		public string Parameters { get; private set; }
	}
	public delegate void ASPxGridViewCustomCallbackEventHandler(object sender, ASPxGridViewCustomCallbackEventArgs e);

	public class ASPxGridViewCustomDataCallbackEventArgs : ASPxGridViewCustomCallbackEventArgs
	{
		public ASPxGridViewCustomDataCallbackEventArgs(string parameters) : base(parameters) { }
	}
	public delegate void ASPxGridViewCustomDataCallbackEventHandler(object sender, ASPxGridViewCustomDataCallbackEventArgs e);

	public class ASPxGridViewClientJSPropertiesEventArgs : CustomJSPropertiesEventArgs
	{
		public ASPxGridViewClientJSPropertiesEventArgs(Dictionary<string, object> properties) : base(properties) { }
	}
	public delegate void ASPxGridViewClientJSPropertiesEventHandler(object sender, ASPxGridViewClientJSPropertiesEventArgs e);

	public class ASPxGridViewColumnDataEventArgs : EventArgs { }
	public delegate void ASPxGridViewColumnDataEventHandler(object sender, ASPxGridViewColumnDataEventArgs e);

	public class CustomSummaryEventArgs : EventArgs { }
	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

	public class CustomColumnSortEventArgs : EventArgs { }
	public delegate void ASPxGridViewCustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

	public class ASPxGridViewHeaderFilterEventArgs : EventArgs { }
	public delegate void ASPxGridViewHeaderFilterEventHandler(object sender, ASPxGridViewHeaderFilterEventArgs e);

	public class ASPxGridViewEditFormEventArgs : EventArgs { }
	public delegate void ASPxGridViewEditFormEventHandler(object sender, ASPxGridViewEditFormEventArgs e);

	public class ASPxGridViewSummaryDisplayTextEventArgs : EventArgs
	{
		public ASPxSummaryItem Item { get; set; }
		public object Value { get; set; }
		public string Text { get; set; }
	}
	public delegate void ASPxGridViewSummaryDisplayTextEventHandler(object sender, ASPxGridViewSummaryDisplayTextEventArgs e);

	public class ASPxDataInitNewRowEventArgs : EventArgs { }
	public delegate void ASPxDataInitNewRowEventHandler(object sender, ASPxDataInitNewRowEventArgs e);

	public class ASPxDataValidationEventArgs : EventArgs { }
	public delegate void ASPxDataValidationEventHandler(object sender, ASPxDataValidationEventArgs e);

	public class ASPxGridViewClientSideEvents : CallbackClientSideEventsBase
	{
		public string FocusedRowChanged { get { return GetEventHandler("FocusedRowChanged"); } set { SetEventHandler("FocusedRowChanged", value); } }
		public string SelectionChanged { get { return GetEventHandler("SelectionChanged"); } set { SetEventHandler("SelectionChanged", value); } }
		public string RowClick { get { return GetEventHandler("RowClick"); } set { SetEventHandler("RowClick", value); } }
		public string RowDblClick { get { return GetEventHandler("RowDblClick"); } set { SetEventHandler("RowDblClick", value); } }
	}
	#endregion

	internal static class GridDataHelper
	{
		public static IEnumerable Rows(object dataSource, string dataMember)
		{
			if (dataSource == null) return new object[0];
			if (dataSource is DataSet)
			{
				DataSet set = (DataSet)dataSource;
				DataTable table = !string.IsNullOrEmpty(dataMember) && set.Tables.Contains(dataMember) ? set.Tables[dataMember] : (set.Tables.Count > 0 ? set.Tables[0] : null);
				return table != null ? (IEnumerable)table.DefaultView : new object[0];
			}
			if (dataSource is DataTable) return ((DataTable)dataSource).DefaultView;
			if (dataSource is IListSource) return ((IListSource)dataSource).GetList();
			if (dataSource is IEnumerable) return (IEnumerable)dataSource;
			return new object[0];
		}

		public static object GetField(object row, string fieldName)
		{
			if (row == null || string.IsNullOrEmpty(fieldName)) return null;
			if (row is DataRowView) return ((DataRowView)row).Row.Table.Columns.Contains(fieldName) ? ((DataRowView)row)[fieldName] : null;
			if (row is DataRow) return ((DataRow)row).Table.Columns.Contains(fieldName) ? ((DataRow)row)[fieldName] : null;
			if (row is IDictionary) return ((IDictionary)row)[fieldName];
			PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
			return property != null ? property.GetValue(row) : null;
		}
	}

	public class GridViewSelection
	{
		readonly ASPxGridView FGrid;
		readonly HashSet<int> FSelected = new HashSet<int>();

		public GridViewSelection(ASPxGridView grid) { FGrid = grid; }
		public bool IsRowSelected(int visibleIndex) { return FSelected.Contains(visibleIndex); }
		/// <summary>
		/// The stub keeps selection by visible index, not by key. After a re-sort or a filter
		/// change, the marks stay on whichever rows then hold those indexes, while DevExpress keeps
		/// the selection by key value.
		/// </summary>
		public void SelectRowByKey(object keyValue) { int index = FGrid.FindVisibleIndexByKeyValue(keyValue); if (index >= 0) FSelected.Add(index); }
		public void SelectAll() { for (int i = 0; i < FGrid.VisibleRowCount; i++) FSelected.Add(i); }
		public void UnselectAll() { FSelected.Clear(); }
	}

	/// <summary>
	/// A grid: renders a table with a header of the visible column captions, one row per data row of its
	/// data source (the current page of them) with each cell's display text, and a footer of the total summaries.
	/// </summary>
	public class ASPxGridView : ASPxDataWebControl
	{
		readonly GridViewColumnCollection FColumns;
		readonly ASPxSummaryItemCollection FTotalSummary = new ASPxSummaryItemCollection();
		readonly ASPxSummaryItemCollection FGroupSummary = new ASPxSummaryItemCollection();
		readonly ASPxGridViewSettings FSettings = new ASPxGridViewSettings();
		readonly ASPxGridViewBehaviorSettings FSettingsBehavior = new ASPxGridViewBehaviorSettings();
		readonly ASPxGridViewCookiesSettings FSettingsCookies = new ASPxGridViewCookiesSettings();
		readonly ASPxGridViewLoadingPanelSettings FSettingsLoadingPanel = new ASPxGridViewLoadingPanelSettings();
		readonly ASPxGridViewPagerSettings FSettingsPager = new ASPxGridViewPagerSettings();
		readonly ASPxGridViewTextSettings FSettingsText = new ASPxGridViewTextSettings();
		readonly ASPxGridViewCustomizationWindowSettings FSettingsCustomizationWindow = new ASPxGridViewCustomizationWindowSettings();
		readonly ASPxGridViewDetailSettings FSettingsDetail = new ASPxGridViewDetailSettings();
		readonly ASPxGridViewEditingSettings FSettingsEditing = new ASPxGridViewEditingSettings();
		readonly GridViewStyles FStyles = new GridViewStyles();
		readonly GridViewEditorStyles FStylesEditors = new GridViewEditorStyles();
		readonly GridViewPagerStyles FStylesPager = new GridViewPagerStyles();
		readonly GridViewImages FImages = new GridViewImages();
		readonly GridViewSelection FSelection;
		DevExpress.Web.ASPxGridView.Rendering.GridViewContainerControl FContainer;
		List<object> FRows;
		readonly Dictionary<string, string> FColumnFilters = new Dictionary<string, string>();

		public ASPxGridView() : base(HtmlTextWriterTag.Div)
		{
			FColumns = new GridViewColumnCollection(this);
			FSelection = new GridViewSelection(this);
		}

		public GridViewColumnCollection Columns { get { return FColumns; } }
		public ASPxSummaryItemCollection TotalSummary { get { return FTotalSummary; } }
		public ASPxSummaryItemCollection GroupSummary { get { return FGroupSummary; } }
		public ASPxGridViewSettings Settings { get { return FSettings; } }
		public ASPxGridViewBehaviorSettings SettingsBehavior { get { return FSettingsBehavior; } }
		public ASPxGridViewCookiesSettings SettingsCookies { get { return FSettingsCookies; } }
		public ASPxGridViewLoadingPanelSettings SettingsLoadingPanel { get { return FSettingsLoadingPanel; } }
		public ASPxGridViewPagerSettings SettingsPager { get { return FSettingsPager; } }
		public ASPxGridViewTextSettings SettingsText { get { return FSettingsText; } }
		public ASPxGridViewCustomizationWindowSettings SettingsCustomizationWindow { get { return FSettingsCustomizationWindow; } }
		public ASPxGridViewDetailSettings SettingsDetail { get { return FSettingsDetail; } }
		public ASPxGridViewEditingSettings SettingsEditing { get { return FSettingsEditing; } }
		public GridViewStyles Styles { get { return FStyles; } }
		public GridViewEditorStyles StylesEditors { get { return FStylesEditors; } }
		public GridViewPagerStyles StylesPager { get { return FStylesPager; } }
		public GridViewImages Images { get { return FImages; } }
		public GridViewSelection Selection { get { return FSelection; } }
		public ASPxGridViewClientSideEvents ClientSideEvents { get { return (ASPxGridViewClientSideEvents)ClientSideEventsInternal; } }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new ASPxGridViewClientSideEvents(); }

		public string KeyFieldName { get; set; }
		public string PreviewFieldName { get; set; }
		public string Caption { get; set; }
		public string SummaryText { get; set; }
		public bool KeyboardSupport { get; set; }
		public bool AccessibilityCompliant { get; set; }
		public bool AutoGenerateColumns { get; set; } = true;
		public int PageIndex { get; set; }
		public int FocusedRowIndex { get; set; } = -1;
		public bool IsErrorOnCallback { get; protected set; }

		/// <summary>
		/// Only some of these events are ever raised here. The filter and cell editor events, the
		/// command and custom button events, CustomDataCallback, CustomUnboundColumnData,
		/// CustomSummaryCalculate, CustomGroupDisplayText, CustomColumnGroup, CustomColumnSort,
		/// HeaderFilterFillItems, HtmlEditFormCreated, InitNewRow and RowValidating are declared
		/// but never raised in this stub, whereas DevExpress raises each of them in its situation.
		/// </summary>
		public event ASPxGridViewEditorCreateEventHandler AutoFilterCellEditorCreate;
		public event ASPxGridViewEditorEventHandler AutoFilterCellEditorInitialize;
		public event ASPxGridViewBeforeColumnGroupingSortingEventHandler BeforeColumnSortingGrouping;
		public event EventHandler BeforeGetCallbackResult;
		public event ASPxGridViewEditorEventHandler CellEditorInitialize;
		public event ASPxClientLayoutHandler ClientLayout;
		public event ASPxGridViewCommandButtonEventHandler CommandButtonInitialize;
		public event ASPxGridViewCustomButtonEventHandler CustomButtonInitialize;
		public event ASPxGridViewCustomCallbackEventHandler CustomCallback;
		public event ASPxGridViewCustomDataCallbackEventHandler CustomDataCallback;
		public new event ASPxGridViewClientJSPropertiesEventHandler CustomJSProperties;
		public event ASPxGridViewColumnDataEventHandler CustomUnboundColumnData;
		public event CustomSummaryEventHandler CustomSummaryCalculate;
		public event ASPxGridViewColumnDisplayTextEventHandler CustomGroupDisplayText;
		public event ASPxGridViewColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event ASPxGridViewCustomColumnSortEventHandler CustomColumnGroup;
		public event ASPxGridViewCustomColumnSortEventHandler CustomColumnSort;
		public event ASPxGridViewHeaderFilterEventHandler HeaderFilterFillItems;
		public event EventHandler DataBound;
		public event ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared;
		public event ASPxGridViewEditFormEventHandler HtmlEditFormCreated;
		public event ASPxGridViewTableFooterCellEventHandler HtmlFooterCellPrepared;
		public event ASPxGridViewTableRowEventHandler HtmlRowCreated;
		public event ASPxGridViewTableRowEventHandler HtmlRowPrepared;
		public event ASPxDataInitNewRowEventHandler InitNewRow;
		public event EventHandler PageIndexChanged;
		public event ASPxGridViewSummaryDisplayTextEventHandler SummaryDisplayText;
		public event ASPxDataValidationEventHandler RowValidating;

		/// <summary>The data rows the column filters leave, in the order of the sorted columns (else in data source order).</summary>
		protected List<object> DataRows
		{
			get
			{
				// The data source is live: rows it dropped since (a reloaded table) make the list be read again.
				if (FRows != null && FRows.Any(r => r is DataRowView && ((DataRowView)r).Row.RowState == DataRowState.Detached)) FRows = null;
				return FRows ?? (FRows = ArrangeRows(GridDataHelper.Rows(DataSource, DataMember).Cast<object>()));
			}
		}

		List<object> ArrangeRows(IEnumerable<object> rows)
		{
			foreach (KeyValuePair<string, string> filter in FColumnFilters)
			{
				GridViewDataColumn column = DataColumnByFieldName(filter.Key);
				if (column == null) continue;
				string text = filter.Value;
				AutoFilterCondition condition = column.Settings.AutoFilterCondition;
				// Contains and Like match a substring and Equals matches the whole text, ignoring
				// case. Every other condition, EndsWith, Less, NotEqual and the rest, matches only
				// the start of the text in this stub, unlike DevExpress, which applies each
				// condition as named.
				rows = rows.Where(row =>
				{
					string value = Convert.ToString(GridDataHelper.GetField(row, column.FieldName), CultureInfo.CurrentCulture) ?? "";
					if (condition == AutoFilterCondition.Contains || condition == AutoFilterCondition.Like) return value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
					if (condition == AutoFilterCondition.Equals) return string.Equals(value, text, StringComparison.CurrentCultureIgnoreCase);
					return value.StartsWith(text, StringComparison.CurrentCultureIgnoreCase);
				}).ToList();
			}
			// SortMode is ignored here: rows always sort on their raw field values, never on
			// display text or through CustomColumnSort. GroupIndex is never used, so rows are not
			// grouped. DevExpress honors SortMode and groups rows by GroupIndex.
			List<GridViewDataColumn> sorted = FColumns.OfType<GridViewDataColumn>().Where(c => c.SortOrder != ColumnSortOrder.None)
				.OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex).ToList();
			IOrderedEnumerable<object> ordered = null;
			foreach (GridViewDataColumn column in sorted)
			{
				GridViewDataColumn key = column;
				Func<object, object> value = row => { object v = GridDataHelper.GetField(row, key.FieldName); return v is DBNull ? null : v; };
				if (ordered == null)
					ordered = key.SortOrder == ColumnSortOrder.Descending ? rows.OrderByDescending(value, Comparer<object>.Default) : rows.OrderBy(value, Comparer<object>.Default);
				else
					ordered = key.SortOrder == ColumnSortOrder.Descending ? ordered.ThenByDescending(value, Comparer<object>.Default) : ordered.ThenBy(value, Comparer<object>.Default);
			}
			return (ordered ?? rows).ToList();
		}

		/// <summary>The auto filter text of a column (empty when it is not filtered).</summary>
		public string GetAutoFilterText(GridViewDataColumn column)
		{
			string text;
			return column != null && column.FieldName != null && FColumnFilters.TryGetValue(column.FieldName, out text) ? text : "";
		}

		/// <summary>Filters the column's rows by the text (by its AutoFilterCondition; an empty text drops the filter), from the first page.</summary>
		public void AutoFilterByColumn(GridViewColumn column, string value)
		{
			GridViewDataColumn dataColumn = column as GridViewDataColumn;
			if (dataColumn == null || string.IsNullOrEmpty(dataColumn.FieldName)) return;
			if (string.IsNullOrEmpty(value)) FColumnFilters.Remove(dataColumn.FieldName);
			else FColumnFilters[dataColumn.FieldName] = value;
			PageIndex = 0;
			LayoutChanged();
		}

		/// <summary>Sorts by the one column (the others lose their sort); with ColumnSortOrder.None given, toggles ascending/descending.</summary>
		public void SortBy(GridViewDataColumn column, ColumnSortOrder order)
		{
			if (column == null || !FSettingsBehavior.AllowSort || column.Settings.AllowSort == DefaultBoolean.False) return;
			if (BeforeColumnSortingGrouping != null) BeforeColumnSortingGrouping(this, new ASPxGridViewBeforeColumnGroupingSortingEventArgs(column));
			if (order == ColumnSortOrder.None) order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			foreach (GridViewDataColumn other in FColumns.OfType<GridViewDataColumn>()) { other.SortOrder = ColumnSortOrder.None; other.SortIndex = -1; }
			column.SortOrder = order;
			column.SortIndex = 0;
			LayoutChanged();
		}

		public int VisibleRowCount { get { return DataRows.Count; } }

		public int PageCount
		{
			get
			{
				if (FSettingsPager.Mode == GridViewPagerMode.ShowAllRecords || FSettingsPager.PageSize <= 0) return 1;
				return Math.Max(1, (VisibleRowCount + FSettingsPager.PageSize - 1) / FSettingsPager.PageSize);
			}
		}

		public object GetRowValues(int visibleIndex, string fieldName)
		{
			return visibleIndex >= 0 && visibleIndex < DataRows.Count ? GridDataHelper.GetField(DataRows[visibleIndex], fieldName) : null;
		}


		public int FindVisibleIndexByKeyValue(object keyValue)
		{
			for (int i = 0; i < DataRows.Count; i++)
				if (ListEditItemCollection.ValuesEqual(GridDataHelper.GetField(DataRows[i], KeyFieldName), keyValue)) return i;
			return -1;
		}

		public object GetRow(int visibleIndex) { return visibleIndex >= 0 && visibleIndex < DataRows.Count ? DataRows[visibleIndex] : null; }

		public GridViewDataColumn DataColumnByFieldName(string fieldName)
		{
			return FColumns.OfType<GridViewDataColumn>().FirstOrDefault(c => c.FieldName == fieldName);
		}

		public override void DataBind()
		{
			FRows = null;
			base.DataBind();
			// Columns are generated only from a DataTable or a DataView. For any other source,
			// such as a list of objects, this stub makes no columns, while DevExpress creates a
			// column for each field of the data source.
			if (AutoGenerateColumns && FColumns.Count == 0 && DataSource != null)
			{
				DataTable table = DataSource as DataTable ?? (DataSource is DataView ? ((DataView)DataSource).Table : null);
				if (table != null)
					foreach (DataColumn column in table.Columns) FColumns.Add(new GridViewDataColumn(column.ColumnName, column.Caption));
			}
			OnDataBound(EventArgs.Empty);
		}

		public void ClearSort() { foreach (GridViewDataColumn column in FColumns.OfType<GridViewDataColumn>()) column.SortOrder = ColumnSortOrder.None; }

		protected void LayoutChanged() { FRows = null; FContainer = null; }

		/// <summary>
		/// The layout as text: "page|" then, per data column, "field:visible:visibleIndex:sortOrder:groupIndex:width"
		/// joined by ';'. Raises ClientLayout so a handler may give its own text.
		/// </summary>
		public string SaveClientLayout()
		{
			StringBuilder layout = new StringBuilder(PageIndex.ToString(CultureInfo.InvariantCulture)).Append('|');
			foreach (GridViewDataColumn column in FColumns.OfType<GridViewDataColumn>())
				layout.Append(Uri.EscapeDataString(column.FieldName ?? "")).Append(':').Append(column.Visible ? 1 : 0).Append(':')
					.Append(column.VisibleIndex).Append(':').Append((int)column.SortOrder).Append(':').Append(column.GroupIndex).Append(':')
					.Append(column.Width.IsEmpty ? "" : column.Width.ToString(CultureInfo.InvariantCulture)).Append(';');
			ASPxClientLayoutArgs args = new ASPxClientLayoutArgs { LayoutData = layout.ToString() };
			if (ClientLayout != null) ClientLayout(this, args);
			return args.LayoutData;
		}

		/// <summary>Puts back a layout made by SaveClientLayout; columns it does not name keep theirs.</summary>
		public void LoadClientLayout(string layoutData)
		{
			if (string.IsNullOrEmpty(layoutData)) return;
			string[] parts = layoutData.Split(new[] { '|' }, 2);
			int page;
			if (int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out page)) PageIndex = page;
			if (parts.Length < 2) return;
			foreach (string item in parts[1].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] values = item.Split(':');
				if (values.Length < 6) continue;
				GridViewDataColumn column = DataColumnByFieldName(Uri.UnescapeDataString(values[0]));
				if (column == null) continue;
				int number;
				column.Visible = values[1] == "1";
				if (int.TryParse(values[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) column.VisibleIndex = number;
				if (int.TryParse(values[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) column.SortOrder = (ColumnSortOrder)number;
				if (int.TryParse(values[4], NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) column.GroupIndex = number;
				if (values[5].Length > 0) column.Width = Unit.Parse(values[5], CultureInfo.InvariantCulture);
			}
			LayoutChanged();
		}

		protected DevExpress.Web.ASPxGridView.Helper.CallbackInfo InternalCallbackInfo
		{
			get { return new DevExpress.Web.ASPxGridView.Helper.CallbackInfo(PageIndex, FocusedRowIndex); }
		}

		protected void BeginRendering() { }
		protected void EndRendering() { }

		/// <summary>The rendered table of the grid.</summary>
		protected DevExpress.Web.ASPxGridView.Rendering.GridViewContainerControl ContainerControl
		{
			get
			{
				if (FContainer == null)
				{
					FContainer = new DevExpress.Web.ASPxGridView.Rendering.GridViewContainerControl(this);
					FContainer.ID = ID + "_DXMainTable";
				}
				return FContainer;
			}
		}

		/// <summary>The background of the focused data row.</summary>
		const string FocusedRowColor = "#c6dcf5";

		/// <summary>The script that (re)makes the client object after a callback.</summary>
		protected string GetCallbackClientObjectScript()
		{
			using (StringWriter text = new StringWriter(CultureInfo.InvariantCulture))
			using (HtmlTextWriter writer = new HtmlTextWriter(text))
			{
				RenderClientScript(writer);
				string html = text.ToString();
				int start = html.IndexOf("//<![CDATA[\n", StringComparison.Ordinal);
				int end = html.LastIndexOf("\n//]]>", StringComparison.Ordinal);
				return start >= 0 && end > start ? html.Substring(start + 12, end - start - 12) : "";
			}
		}

		protected override void RaiseCallbackEvent(string eventArgument)
		{
			if (eventArgument != null && eventArgument.StartsWith("CUSTOMCALLBACK|", StringComparison.Ordinal))
			{
				if (CustomCallback != null) CustomCallback(this, new ASPxGridViewCustomCallbackEventArgs(eventArgument.Substring(15)));
			}
			else if (eventArgument != null && eventArgument.StartsWith("PAGERONCLICK|", StringComparison.Ordinal))
			{
				int page;
				if (int.TryParse(eventArgument.Substring(13), NumberStyles.Integer, CultureInfo.InvariantCulture, out page))
				{
					PageIndex = Math.Max(0, Math.Min(page, PageCount - 1));
					if (PageIndexChanged != null) PageIndexChanged(this, EventArgs.Empty);
				}
			}
			else if (eventArgument != null && eventArgument.StartsWith("SORT|", StringComparison.Ordinal))
			{
				// SORT|field[|ASC or DSC]
				string[] values = eventArgument.Split('|');
				ColumnSortOrder order = values.Length > 2 && values[2] == "DSC" ? ColumnSortOrder.Descending : values.Length > 2 && values[2] == "ASC" ? ColumnSortOrder.Ascending : ColumnSortOrder.None;
				SortBy(DataColumnByFieldName(values[1]), order);
			}
			else if (eventArgument != null && eventArgument.StartsWith("APPLYCOLUMNFILTER|", StringComparison.Ordinal))
			{
				// APPLYCOLUMNFILTER|field|text
				string[] values = eventArgument.Split(new[] { '|' }, 3);
				if (values.Length == 3) AutoFilterByColumn(DataColumnByFieldName(values[1]), values[2]);
			}
			if (BeforeGetCallbackResult != null) BeforeGetCallbackResult(this, EventArgs.Empty);
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		}

		/// <summary>
		/// After PreRender, a callback of this grid (the request's DXCallbackName is its ID) gets the state its client
		/// object posted back (DXCallbackState: page, sort and filters) and then its DXCallbackArgument. The focused
		/// row stays on its data row, or, when the page changed, moves to the first row of the new page.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			HttpContext context = HttpContext.Current;
			if (context == null || string.IsNullOrEmpty(ID) || context.Request.Params["DXCallbackName"] != ID) return;
			object focusedKey = string.IsNullOrEmpty(KeyFieldName) ? null : GetRowValues(FocusedRowIndex, KeyFieldName);
			LoadCallbackState(context.Request.Params["DXCallbackState"]);
			string argument = context.Request.Params["DXCallbackArgument"];
			RaiseCallbackEvent(argument);
			if (argument != null && argument.StartsWith("PAGERONCLICK|", StringComparison.Ordinal))
				FocusedRowIndex = Math.Min(PageIndex * FSettingsPager.PageSize, VisibleRowCount - 1);
			else if (focusedKey != null)
				FocusedRowIndex = FindVisibleIndexByKeyValue(focusedKey);
		}

		/// <summary>The state the client object keeps between callbacks: the layout, then "|", then field=text filters joined by '&amp;'.</summary>
		public string GetCallbackState()
		{
			return SaveClientLayout() + "|" + string.Join("&", FColumnFilters.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)));
		}

		public void LoadCallbackState(string state)
		{
			if (string.IsNullOrEmpty(state)) return;
			int filters = state.LastIndexOf('|');
			if (filters <= 0) return;
			LoadClientLayout(state.Substring(0, filters));
			FColumnFilters.Clear();
			foreach (string item in state.Substring(filters + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] pair = item.Split('=');
				if (pair.Length == 2) FColumnFilters[Uri.UnescapeDataString(pair[0])] = Uri.UnescapeDataString(pair[1]);
			}
			LayoutChanged();
		}

		/// <summary>
		/// The client object's methods: its callbacks post DXCallbackName, DXCallbackArgument and DXCallbackState to its
		/// callbackUrl (else the page's address) and put the answer in place of the grid.
		/// </summary>
		protected override string GetStartupScript()
		{
			return "dxo.state = " + RenderUtils.GetScriptString(GetCallbackState()) + ";"
				+ "dxo.focusedIndex = " + FocusedRowIndex.ToString(CultureInfo.InvariantCulture) + ";"
				+ "dxo.keys = [" + string.Join(",", Enumerable.Range(0, DataRows.Count).Select(i => RenderUtils.GetScriptValue(string.IsNullOrEmpty(KeyFieldName) ? null : GridDataHelper.GetField(DataRows[i], KeyFieldName)))) + "];"
				+ "dxo.PerformCallback = function(arg){ this.SendCallback('CUSTOMCALLBACK|' + arg + ';'); };"
				+ "dxo.GotoPage = function(i){ this.SendCallback('PAGERONCLICK|' + i); };"
				+ "dxo.SortBy = function(f, o){ this.SendCallback('SORT|' + f + (o ? '|' + o : '')); };"
				+ "dxo.AutoFilterByColumn = function(f, v){ this.SendCallback('APPLYCOLUMNFILTER|' + f + '|' + (v == null ? '' : v)); };"
				+ "dxo.Refresh = function(){ this.SendCallback('REFRESH'); };"
				+ "dxo.SendCallback = function(arg){ var o = this, x = new XMLHttpRequest(); x.open('POST', o.callbackUrl || document.location.href, true);"
				+ " x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); x.setRequestHeader('X-Requested-With', 'XMLHttpRequest');"
				+ " x.onreadystatechange = function(){ if (x.readyState != 4 || x.status != 200) return; var e = document.getElementById(o.element ? o.element.id : o.name);"
				+ " var d = document.createElement('div'); d.innerHTML = x.responseText; var h = o.callbackUrl, m = o.isMultiSelect, s = o.isSimpleSelect;"
				+ " if (e && e.parentNode) { var c = d.firstElementChild; if (c && c.id == e.id) e.parentNode.replaceChild(c, e); }"
				+ " var t = d.getElementsByTagName('script'); for (var i = 0; i < t.length; i++) (new Function(t[i].text))();"
				+ " var n = window[o.name]; if (n) { n.callbackUrl = h; n.isMultiSelect = m; n.isSimpleSelect = s; } };"
				+ " x.send('DXCallbackName=' + encodeURIComponent(o.name) + '&DXCallbackArgument=' + encodeURIComponent(arg) + '&DXCallbackState=' + encodeURIComponent(o.state)); };"
				+ "dxo.GetFocusedRowIndex = function(){ return this.focusedIndex; };"
				+ "dxo.SetFocusedRowIndex = function(i){ var p = " + RenderUtils.GetScriptString(ClientID + "_DXDataRow") + ", r = document.getElementById(p + this.focusedIndex); if (r) r.style.backgroundColor = '';"
				+ " this.focusedIndex = i; r = document.getElementById(p + i); if (r) r.style.backgroundColor = " + RenderUtils.GetScriptString(FocusedRowColor) + "; };"
				+ "dxo.IsDataRow = function(i){ return i >= 0 && i < this.keys.length; };"
				+ "dxo.GetRowKey = function(i){ return this.IsDataRow(i) ? this.keys[i] : null; };"
				+ "dxo.GetVisibleRowsOnPage = function(){ return this.element ? this.element.getElementsByTagName('tr').length : 0; };"
				+ "dxo.SetHeight = function(h){ if (this.element && h > 0) { this.element.style.height = h + 'px'; this.element.style.overflow = 'auto'; } };";
		}

		protected override void RenderClientScript(HtmlTextWriter writer)
		{
			if (CustomJSProperties != null)
			{
				ASPxGridViewClientJSPropertiesEventArgs args = new ASPxGridViewClientJSPropertiesEventArgs(JSProperties);
				CustomJSProperties(this, args);
			}
			base.RenderClientScript(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			ContainerControl.RenderControl(writer);
		}

		/// <summary>The text shown for a cell: the column editor's display text, then CustomColumnDisplayText.</summary>
		public string GetCellDisplayText(GridViewDataColumn column, int visibleIndex, object row, object value)
		{
			string text = column.PropertiesEdit != null
				? column.PropertiesEdit.GetDisplayText(new CreateDisplayControlArgs(value, value != null ? value.GetType() : typeof(object), null, null, null, row, this, false), false)
				: Convert.ToString(value, CultureInfo.CurrentCulture);
			if (CustomColumnDisplayText != null)
			{
				ASPxGridViewColumnDisplayTextEventArgs args = new ASPxGridViewColumnDisplayTextEventArgs(column, visibleIndex, value, row);
				args.DisplayText = text;
				CustomColumnDisplayText(this, args);
				text = args.DisplayText;
			}
			return text;
		}

		/// <summary>Builds the table: header, the data rows of the current page (or the empty-data row), pager text and footer.</summary>
		internal Table CreateTable()
		{
			Table table = new Table();
			table.CellPadding = 0;
			table.CellSpacing = 0;
			table.Width = Unit.Percentage(100);
			table.GridLines = FSettings.GridLines;
			if (FSettings.UseFixedTableLayout) table.Style["table-layout"] = "fixed";
			List<GridViewColumn> columns = FColumns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ThenBy(c => FColumns.IndexOf(c)).ToList();

			if (!string.IsNullOrEmpty(Caption))
			{
				table.Caption = Caption;
			}

			if (FSettings.ShowColumnHeaders)
			{
				TableHeaderRow header = new TableHeaderRow();
				header.TableSection = TableRowSection.TableHeader;
				header.MergeStyle(FStyles.Header);
				string name = RenderUtils.GetScriptString(GetClientObjectName());
				foreach (GridViewColumn column in columns)
				{
					TableHeaderCell cell = new TableHeaderCell();
					cell.Text = HttpUtility.HtmlEncode(column.ToString() ?? "");
					GridViewDataColumn sortColumn = column as GridViewDataColumn;
					if (sortColumn != null && FSettingsBehavior.AllowSort && sortColumn.Settings.AllowSort != DefaultBoolean.False)
					{
						// A click on the header sorts by the column (again: the other way round).
						if (sortColumn.SortOrder != ColumnSortOrder.None) cell.Text += sortColumn.SortOrder == ColumnSortOrder.Ascending ? " &#9650;" : " &#9660;";
						cell.Attributes["onclick"] = "var o = window[" + name + "]; if (o && o.SortBy) o.SortBy(" + RenderUtils.GetScriptString(sortColumn.FieldName) + ");";
						cell.Style["cursor"] = "pointer";
					}
					if (!column.Width.IsEmpty) cell.Width = column.Width;
					if (!string.IsNullOrEmpty(column.ToolTip)) cell.ToolTip = column.ToolTip;
					cell.MergeStyle(column.HeaderStyle);
					header.Cells.Add(cell);
				}
				table.Rows.Add(header);
				if (FSettings.ShowFilterRow)
				{
					// The filter row: a text box a column whose text filters the rows when it changes.
					TableRow filterRow = new TableRow();
					foreach (GridViewColumn column in columns)
					{
						TableCell cell = new TableCell();
						GridViewDataColumn filterColumn = column as GridViewDataColumn;
						if (filterColumn != null && !string.IsNullOrEmpty(filterColumn.FieldName))
							cell.Text = "<input type=\"text\" style=\"width:95%\" value=\"" + HttpUtility.HtmlAttributeEncode(GetAutoFilterText(filterColumn)) + "\" onchange=\"var o = window["
								+ HttpUtility.HtmlAttributeEncode(name) + "]; if (o && o.AutoFilterByColumn) o.AutoFilterByColumn(" + HttpUtility.HtmlAttributeEncode(RenderUtils.GetScriptString(filterColumn.FieldName)) + ", this.value);\" />";
						filterRow.Cells.Add(cell);
					}
					table.Rows.Add(filterRow);
				}
			}

			int first = 0, last = DataRows.Count;
			if (FSettingsPager.Mode == GridViewPagerMode.ShowPager && FSettingsPager.PageSize > 0)
			{
				PageIndex = Math.Max(0, Math.Min(PageIndex, PageCount - 1));
				first = PageIndex * FSettingsPager.PageSize;
				last = Math.Min(DataRows.Count, first + FSettingsPager.PageSize);
			}

			if (DataRows.Count == 0)
			{
				TableRow empty = new TableRow();
				TableCell cell = new TableCell();
				cell.ColumnSpan = Math.Max(1, columns.Count);
				cell.Text = HttpUtility.HtmlEncode(FSettingsText.EmptyDataRow ?? "");
				cell.MergeStyle(FStyles.EmptyDataRow);
				empty.Cells.Add(cell);
				table.Rows.Add(empty);
			}

			for (int index = first; index < last; index++)
			{
				object row = DataRows[index];
				object keyValue = string.IsNullOrEmpty(KeyFieldName) ? null : GridDataHelper.GetField(row, KeyFieldName);
				TableRow tableRow = new TableRow();
				if (HtmlRowCreated != null) HtmlRowCreated(this, new ASPxGridViewTableRowEventArgs(tableRow, GridViewRowType.Data, index, keyValue));
				tableRow.MergeStyle((index - first) % 2 == 1 && FStyles.AlternatingRow.Enabled != DefaultBoolean.False ? (Style)FStyles.AlternatingRow : FStyles.Row);
				if (FSelection.IsRowSelected(index)) tableRow.MergeStyle(FStyles.SelectedRow);
				// A click focuses the row (raising FocusedRowChanged), a double click raises RowDblClick.
				string rowScript = "var o = window[" + RenderUtils.GetScriptString(GetClientObjectName()) + "]; if (!o) return; ";
				tableRow.Attributes["id"] = ClientID + "_DXDataRow" + index.ToString(CultureInfo.InvariantCulture);
				if (FSettingsBehavior.AllowFocusedRow)
					tableRow.Attributes["onclick"] = rowScript + "if (o.GetFocusedRowIndex() != " + index.ToString(CultureInfo.InvariantCulture) + ") { o.SetFocusedRowIndex(" + index.ToString(CultureInfo.InvariantCulture) + "); if (o.onFocusedRowChanged) o.onFocusedRowChanged(o, {}); }";
				if (FSettingsBehavior.AllowFocusedRow && index == FocusedRowIndex) tableRow.Style["background-color"] = FocusedRowColor;
				tableRow.Attributes["ondblclick"] = rowScript + "if (o.onRowDblClick) o.onRowDblClick(o, {visibleIndex: " + index.ToString(CultureInfo.InvariantCulture) + "});";
				foreach (GridViewColumn column in columns)
				{
					TableCell cell = new TableCell();
					cell.MergeStyle(column.CellStyle);
					cell.MergeStyle(FStyles.Cell);
					GridViewDataColumn dataColumn = column as GridViewDataColumn;
					if (dataColumn != null)
					{
						object value = GridDataHelper.GetField(row, dataColumn.FieldName);
						string text = GetCellDisplayText(dataColumn, index, row, value);
						bool encode = dataColumn.PropertiesEdit == null || dataColumn.PropertiesEdit.EncodeHtml;
						cell.Text = encode ? HttpUtility.HtmlEncode(text ?? "") : text;
						if (HtmlDataCellPrepared != null) HtmlDataCellPrepared(this, new ASPxGridViewTableDataCellEventArgs(cell, dataColumn, index, keyValue, value));
					}
					else if (column is GridViewCommandColumn && ((GridViewCommandColumn)column).ShowSelectCheckbox)
					{
						// This check box has no click handler, so checking it in the browser
						// selects nothing. In DevExpress, the select check box selects or clears
						// its row.
						cell.Text = "<input type=\"checkbox\"" + (FSelection.IsRowSelected(index) ? " checked=\"checked\"" : "") + " />";
					}
					tableRow.Cells.Add(cell);
				}
				if (HtmlRowPrepared != null) HtmlRowPrepared(this, new ASPxGridViewTableRowEventArgs(tableRow, GridViewRowType.Data, index, keyValue));
				table.Rows.Add(tableRow);
			}

			// Here the footer is drawn whenever a total summary exists, even with ShowFooter
			// false. DevExpress draws the footer, and so its total summaries, only when
			// Settings.ShowFooter is true.
			if (FSettings.ShowFooter || FTotalSummary.Count > 0)
			{
				TableFooterRow footer = new TableFooterRow();
				footer.TableSection = TableRowSection.TableFooter;
				footer.MergeStyle(FStyles.Footer);
				foreach (GridViewColumn column in columns)
				{
					TableCell cell = new TableCell();
					cell.MergeStyle(column.FooterCellStyle);
					GridViewDataColumn dataColumn = column as GridViewDataColumn;
					List<string> texts = new List<string>();
					foreach (ASPxSummaryItem item in FTotalSummary)
					{
						string target = string.IsNullOrEmpty(item.ShowInColumn) ? item.FieldName : item.ShowInColumn;
						if (dataColumn == null || !item.Visible || (target != dataColumn.FieldName && target != dataColumn.Name)) continue;
						object value = item.Calculate(DataRows);
						string text = item.GetText(value);
						if (SummaryDisplayText != null)
						{
							ASPxGridViewSummaryDisplayTextEventArgs args = new ASPxGridViewSummaryDisplayTextEventArgs { Item = item, Value = value, Text = text };
							SummaryDisplayText(this, args);
							text = args.Text;
						}
						texts.Add(HttpUtility.HtmlEncode(text ?? ""));
					}
					cell.Text = string.Join("<br />", texts);
					if (HtmlFooterCellPrepared != null) HtmlFooterCellPrepared(this, new ASPxGridViewTableFooterCellEventArgs(cell, column));
					footer.Cells.Add(cell);
				}
				table.Rows.Add(footer);
			}

			if (FSettingsPager.Mode == GridViewPagerMode.ShowPager && FSettingsPager.Visible && (PageCount > 1 || FSettingsPager.AlwaysShowPager))
			{
				TableRow pager = new TableRow();
				TableCell cell = new TableCell();
				cell.ColumnSpan = Math.Max(1, columns.Count);
				cell.MergeStyle(FStylesPager.Pager);
				string summary = FSettingsPager.Summary.Visible && !string.IsNullOrEmpty(FSettingsPager.Summary.Text)
					? string.Format(CultureInfo.CurrentCulture, FSettingsPager.Summary.Text, PageIndex + 1, PageCount, DataRows.Count) : "";
				StringBuilder pages = new StringBuilder(HttpUtility.HtmlEncode(summary));
				string name = RenderUtils.GetScriptString(GetClientObjectName());
				for (int i = 0; i < PageCount; i++)
				{
					pages.Append(' ');
					if (i == PageIndex) pages.Append("<b>").Append(i + 1).Append("</b>");
					else pages.Append("<a href=\"javascript:;\" onclick=\"var o = window[").Append(HttpUtility.HtmlAttributeEncode(name)).Append("]; if (o && o.GotoPage) o.GotoPage(").Append(i).Append(");\">").Append(i + 1).Append("</a>");
				}
				cell.Text = pages.ToString();
				pager.Cells.Add(cell);
				table.Rows.Add(pager);
			}
			return table;
		}

		protected virtual void OnDataBound(EventArgs e)
		{
			if (DataBound != null) DataBound(this, e);
		}
	}
}

namespace DevExpress.Web.ASPxGridView.Rendering
{
	/// <summary>The control that renders a grid's table.</summary>
	public class GridViewContainerControl : WebControl
	{
		readonly DevExpress.Web.ASPxGridView.ASPxGridView FGrid;

		public GridViewContainerControl(DevExpress.Web.ASPxGridView.ASPxGridView grid) : base(HtmlTextWriterTag.Div) { FGrid = grid; }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			FGrid.CreateTable().RenderControl(writer);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			if (!string.IsNullOrEmpty(ID)) writer.AddAttribute(HtmlTextWriterAttribute.Id, ID);
		}
	}
}

namespace DevExpress.Web.ASPxGridView.Helper
{
	/// <summary>What a grid callback carries back: the page and the focused row.</summary>
	public class CallbackInfo
	{
		public CallbackInfo(int pageIndex, int focusedRowIndex) { PageIndex = pageIndex; FocusedRowIndex = focusedRowIndex; }

		public int PageIndex { get; private set; }
		public int FocusedRowIndex { get; private set; }
	}
}

namespace DevExpress.Web.ASPxGridView.Export
{
	public enum GridViewExportedRowType { All, Selected }
	public enum PageHeaderFooterVerticalAlignment { Top, Center, Bottom }

	public class GridViewExportStyles : DevExpress.Web.ASPxGridView.StylesSet { }

	public class ExportFont
	{
		public string Name { get; set; }
		public float Size { get; set; }
		public bool Bold { get; set; }
		public bool Italic { get; set; }
		public bool Underline { get; set; }

		public void CopyFrom(ExportFont source)
		{
			if (source == null) return;
			Name = source.Name; Size = source.Size; Bold = source.Bold; Italic = source.Italic; Underline = source.Underline;
		}
	}

	public class PageHeaderFooter
	{
		readonly ExportFont FFont = new ExportFont();

		public string Left { get; set; }
		public string Center { get; set; }
		public string Right { get; set; }
		public ExportFont Font { get { return FFont; } }
		public PageHeaderFooterVerticalAlignment VerticalAlignment { get; set; }
	}

	public class ASPxGridViewExportRenderingEventArgs : EventArgs
	{
		public ASPxGridViewExportRenderingEventArgs(GridViewColumn column, GridViewRowType rowType, int visibleIndex, object value, string text)
		{
			Column = column; RowType = rowType; VisibleIndex = visibleIndex; Value = value; Text = text;
		}

		public GridViewColumn Column { get; private set; }
		public GridViewRowType RowType { get; private set; }
		public int VisibleIndex { get; private set; }
		public object Value { get; private set; }
		public string Text { get; set; }
	}
	public delegate void ASPxGridViewExportRenderingEventHandler(object sender, ASPxGridViewExportRenderingEventArgs e);

	/// <summary>
	/// Exports a grid's visible data columns and rows. Csv is written here; the document formats
	/// (pdf, xls, xlsx, rtf) need a document library that this stand-in does not have.
	/// </summary>
	public class ASPxGridViewExporter : Control
	{
		readonly GridViewExportStyles FStyles = new GridViewExportStyles();
		readonly PageHeaderFooter FPageHeader = new PageHeaderFooter();
		readonly PageHeaderFooter FPageFooter = new PageHeaderFooter();
		DevExpress.Web.ASPxGridView.ASPxGridView FGridView;
		public ASPxGridViewExporter(DevExpress.Web.ASPxGridView.ASPxGridView gridView) { FGridView = gridView; }

		public string GridViewID { get; set; }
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
		public GridViewExportStyles Styles { get { return FStyles; } }
		public PageHeaderFooter PageHeader { get { return FPageHeader; } }
		public PageHeaderFooter PageFooter { get { return FPageFooter; } }
		public string ReportHeader { get; set; }
		public string ReportFooter { get; set; }
		public int DetailVerticalOffset { get; set; }
		public int DetailHorizontalOffset { get; set; }
		public bool ExportEmptyDetailGrid { get; set; }
		public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.Letter;
		public string PaperName { get; set; }

		public event ASPxGridViewExportRenderingEventHandler RenderBrick;

		public DevExpress.Web.ASPxGridView.ASPxGridView GridView
		{
			get
			{
				if (FGridView == null && !string.IsNullOrEmpty(GridViewID) && NamingContainer != null)
					FGridView = NamingContainer.FindControl(GridViewID) as DevExpress.Web.ASPxGridView.ASPxGridView;
				return FGridView;
			}
		}

		/// <summary>Writes the header and the data rows (selected ones only when ExportedRowType is Selected) as csv.</summary>
		public void WriteCsv(Stream stream)
		{
			DevExpress.Web.ASPxGridView.ASPxGridView grid = GridView;
			if (grid == null) throw new InvalidOperationException("The exporter has no grid.");
			List<GridViewDataColumn> columns = grid.Columns.OfType<GridViewDataColumn>().Where(c => c.Visible).ToList();
			StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(true));
			writer.WriteLine(string.Join(",", columns.Select(c => Csv(c.ToString()))));
			for (int i = 0; i < grid.VisibleRowCount; i++)
			{
				if (ExportedRowType == GridViewExportedRowType.Selected && !grid.Selection.IsRowSelected(i)) continue;
				object row = grid.GetRow(i);
				List<string> cells = new List<string>();
				foreach (GridViewDataColumn column in columns)
				{
					object value = grid.GetRowValues(i, column.FieldName);
					string text = grid.GetCellDisplayText(column, i, row, value);
					if (RenderBrick != null)
					{
						ASPxGridViewExportRenderingEventArgs args = new ASPxGridViewExportRenderingEventArgs(column, GridViewRowType.Data, i, value, text);
						RenderBrick(this, args);
						text = args.Text;
					}
					cells.Add(Csv(text));
				}
				writer.WriteLine(string.Join(",", cells));
			}
			writer.Flush();
		}

		static string Csv(string text)
		{
			text = text ?? "";
			return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
		}

		static Exception NoDocumentFormat(string format)
		{
			return new NotSupportedException("Export to " + format + " is not available in this stand-in; use csv.");
		}

		/// <summary>
		/// This stub writes none of the document formats: each of these four methods throws
		/// NotSupportedException. DevExpress writes the grid to the stream in the named format,
		/// using the page, margin and paper settings above.
		/// </summary>
		public void WritePdf(Stream stream) { throw NoDocumentFormat("pdf"); }
		public void WriteXls(Stream stream) { throw NoDocumentFormat("xls"); }
		public void WriteXlsx(Stream stream) { throw NoDocumentFormat("xlsx"); }
		public void WriteRtf(Stream stream) { throw NoDocumentFormat("rtf"); }

		protected override void Render(HtmlTextWriter writer) { }
	}
}
