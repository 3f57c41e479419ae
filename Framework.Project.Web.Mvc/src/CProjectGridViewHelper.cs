/*
 * Builds DevExpress MVC grid settings and columns from the framework's field metadata. The
 * PrepareGrid overloads apply the shared defaults and turn off the focused row when the data has
 * no key column. They then rebuild a CGridViewInfo from the grid info plus the qualifying fields,
 * and hand it to PopulateColumns, which clears and recreates the columns and then applies
 * grouping. SetColumnProperties and SetStandardOptions read the current request's handler as a
 * CPageBase to translate captions when multi-language is enabled. GridViewEditingMode and
 * OnCreateEditor are static, so one value applies to every grid prepared in the application.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Framework;
using Framework.Globalization;
using Framework.Utils;
using Framework.Data;
using Framework.Project.Info;
using Framework.Project.Data;
using Framework.Project.Common;

using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
using DevExpress.Utils;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxHtmlEditor;

using DevExpress.Web.Mvc;

using Framework.Project.Web.Mvc.Properties;

using Framework.Project.DevExpressHelper;




namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Class for GridView;
    /// </summary>
    public static class CProjectGridViewHelper
    {
        #region Public Members
        //
        
        /// <summary>
        /// Grid View Editing mode, default EditFormAndDisplayRow
        /// </summary>
        public static GridViewEditingMode GridViewEditingMode = GridViewEditingMode.EditFormAndDisplayRow;

        /// <summary>
        /// Permite a aplicação criar um editor para uma coluna no Grid
        /// </summary>
        public static CCreateEditorContainerEditorEventHandler OnCreateEditor = null;

        /// <summary>
        /// Set the column properties
        /// </summary>
        /// <param name="gridSettings">GridView</param>
        /// <param name="Column">ASPxGridViewColumn</param>
        /// <param name="FieldInfo">FieldInfo</param>
        /// <returns></returns>
        public static GridViewEditDataColumn SetColumnProperties(GridViewSettings gridSettings, MVCxGridViewColumn Column, CFieldInfo FieldInfo)
        {
            // The cast needs the current request's handler to be a CPageBase, and a handler of any
            // other type throws here; pg is only used when multi-language is enabled.
            CPageBase pg = (CPageBase)HttpContext.Current.Handler;
            bool mlang = CHttpApplication.Current.MultiLanguageEnabled;

            // Prefixing with the grid name keeps columns for the same field distinct across grids,
            // e.g. grid "gvOrders" and field "Total" give "gvOrders_Total".
            Column.Name = gridSettings.Name + "_" + FieldInfo.Name;

            Column.FieldName = FieldInfo.Name;
            // The caption is translated through the page's label memory only when multi-language
            // is on; otherwise the metadata caption is used as is.
            Column.Caption = mlang ? pg.GetLabelFromMemory(FieldInfo.Caption) : FieldInfo.Caption;

            ((GridViewDataColumn)Column).Settings.AllowSort = DefaultBoolean.True;
            Column.ToolTip = FieldInfo.Explanation;
            // Width comes from the field's own display width calculation, not from the data.
            Column.Width = FieldInfo.GetDisplayWidth();
            ((GridViewDataColumn)Column).ReadOnly = FieldInfo.ReadOnly;
            Column.CellStyle.Wrap = DefaultBoolean.False;

            // The same style info goes to header and cell, so both parts of the column look alike.
            if (FieldInfo.ValidStyleInfo != null)
            {
                CProjectDevExpressWebHelper.SetAppearance(Column.HeaderStyle, FieldInfo.ValidStyleInfo);
                CProjectDevExpressWebHelper.SetAppearance(Column.CellStyle, FieldInfo.ValidStyleInfo);
            }

            Column.FixedStyle = CProjectDevExpressWebHelper.GetFixedStyle(FieldInfo.Fixed);

            // Fields with constant info are sorted by the shown caption rather than by the stored
            // value, so the row order matches what the user reads.
            if (FieldInfo.ConstantInfo != null)
                ((GridViewDataColumn)Column).Settings.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;

            if (FieldInfo.SummaryType != CSummaryItemType.None)
            {
                // The total summary goes to the settings object, like the group summary below.
                ASPxSummaryItem item = gridSettings.TotalSummary.Add(Framework.Project.DevExpressHelper.CProjectDevExpressHelper.GetSummaryItemType(FieldInfo.SummaryType), FieldInfo.Name);
                // Each field with a summary adds one item keyed by its field name, formatted with
                // the field's own display format.
                item.DisplayFormat = FieldInfo.SummaryDisplayFormat;
            }

            if (FieldInfo.GroupSummaryType != CSummaryItemType.None)
            {
                // Group summaries follow the same pattern, using the field's separate group
                // summary type and format.
                ASPxSummaryItem item = gridSettings.GroupSummary.Add(Framework.Project.DevExpressHelper.CProjectDevExpressHelper.GetSummaryItemType(FieldInfo.GroupSummaryType), FieldInfo.Name);
                item.DisplayFormat = FieldInfo.GroupSummaryDisplayFormat;
            }

            // The application hook receives the settings and the field/column pair and may set
            // e.Editor. PropertiesEdit is then assigned whatever e.Editor holds, including null.
            if (OnCreateEditor != null)
            {
                CCreateEditorContainerEditorEventArgs e = new CCreateEditorContainerEditorEventArgs(FieldInfo, Column);

                OnCreateEditor(gridSettings, e);

                // Only CGridViewCustomDataColumn carries EditorType and FilterDisplayName. The
                // filter name reuses the caption translation rule above.
                if (e.Editor != null && Column is CGridViewCustomDataColumn)
                {
                    ((Column as CGridViewCustomDataColumn)).EditorType = e.Editor.GetType();
                    ((Column as CGridViewCustomDataColumn)).FilterDisplayName = mlang ? pg.GetLabelFromMemory(FieldInfo.Caption) : FieldInfo.Caption;
                }
                ((GridViewDataColumn)Column).PropertiesEdit = e.Editor;
            }

            ((GridViewDataColumn)Column).Settings.AutoFilterCondition = AutoFilterCondition.Contains;

            // The same column instance is returned for chaining; CreateColumn ignores the return
            // value.
            return Column;
        }

        /// <summary>
        /// Create the GridViewColumn
        /// </summary>
        /// <param name="gridSettings">GridView</param>
        /// <param name="Columns"> GridViewColumnCollection</param>
        /// <param name="FieldInfo">FieldInfo</param>
        /// <returns></returns>
        public static GridViewDataColumn CreateColumn(GridViewSettings gridSettings, MVCxGridViewColumnCollection Columns, CFieldInfo FieldInfo)
        {
            // Every column made here is a CGridViewCustomDataColumn, so the custom-column branch
            // of SetColumnProperties always applies to it.
            CGridViewCustomDataColumn bitColumn = new CGridViewCustomDataColumn();

            // Properties are set before the column joins the collection.
            SetColumnProperties(gridSettings, bitColumn, FieldInfo);

            Columns.Add(bitColumn);

            // The column is returned so callers such as PopulateColumns can still change it, e.g.
            // hide it.
            return bitColumn;
        }

        /// <summary>
        /// Find the column by field name
        /// </summary>
        /// <param name="Columns">Column Collection</param>
        /// <param name="FieldName"></param>
        /// <returns>ASPxGridViewColum</returns>
        public static GridViewDataColumn GetColumnByFieldName(GridViewColumnCollection Columns, string FieldName)
        {
            // This is a linear scan where the first match wins. The foreach casts every column to
            // GridViewDataColumn, so the collection must hold only data columns.
            foreach (GridViewDataColumn Column in Columns)
                if (CUtils.InvariantCompare(Column.FieldName, FieldName))
                {
                    return Column;
                }
            // null means no column has that field name; SetGroupedColumns then skips the grouped
            // field.
            return null;
        }

        /// <summary>
        /// Set the Fields Grouped
        /// </summary>
        /// <param name="Columns">Columns DevExpress</param>
        /// <param name="Fields">Fields from DataBase</param>
        public static void SetGroupedColumns(GridViewColumnCollection Columns, CGroupedFieldInfoList Fields)
        {
            // Starting at -1 gives the first matched column group index 0. Unmatched fields use no
            // index: for grouped fields A, B (no column), C, A gets 0 and C gets 1.
            int count = -1;
            foreach (CGroupedFieldInfo groupedField in Fields)
            {
                GridViewDataColumn Column = GetColumnByFieldName(Columns, groupedField.FieldInfo.Name);
                if (Column != null)
                {
                    count++;
                    Column.GroupIndex = count;
                    // The order type is mapped to a DevExpress sort order, which is written only
                    // when it differs from the current one.
                    DevExpress.Data.ColumnSortOrder newOrder = Framework.Project.DevExpressHelper.CProjectDevExpressHelper.GetColumnSortOrder(groupedField.OrderType);
                    if (Column.SortOrder != newOrder)
                        Column.SortOrder = newOrder;
                    // CheckVisible decides whether the grouped column also stays visible as a
                    // normal column.
                    Column.Visible = groupedField.CheckVisible;
                }
            }
        }

        /// <summary>
        /// Populate the Colum Collection from FieldInfoList
        /// </summary>
        /// <param name="gridSettings">GridView</param>
        /// <param name="Columns">Column Collection</param>
        /// <param name="Fields">FieldInfo List</param>
        public static void PopulateColumns(GridViewSettings gridSettings, MVCxGridViewColumnCollection Columns, CFieldInfoList Fields)
        {
            try
            {
                // Clearing first makes each call rebuild the columns from scratch instead of
                // appending duplicates.
                Columns.Clear();
                // Create Hidden Columns For ordered fields not in the list
                if (CHttpApplication.Current.SetOrderedFieldsAsSortedColumn && Fields.Count > 0)
                {
                    // The owner is taken from the first field. Ordered fields missing from the
                    // list get hidden columns, created before the visible ones so the grid can
                    // still sort by them.
                    foreach (CFieldInfo FieldInfo in Fields[0].Owner.OrderedFields.Fields)
                    {
                        if (!Fields.Contains(FieldInfo))
                            CreateColumn(gridSettings, Columns, FieldInfo).Visible = false;
                    }
                }

                // Visible columns follow the list order.
                foreach (CFieldInfo FieldInfo in Fields)
                    CreateColumn(gridSettings, Columns, FieldInfo);

                // Grouping needs the owner from the first field, which an empty list does not
                // have.
                if(Fields.Count > 0 )
                    SetGroupedColumns(Columns, Fields[0].Owner.GridGroupedFields);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Prepare the grid
        /// </summary>
        /// <param name="gridSettings">GridView</param>
        /// <param name="bindingSource">BindingSource</param>
        /// <param name="GridInfo">CGridInfo</param>
        /// <param name="Fields">CFieldInfoList</param>
        public static void PrepareGrid(GridViewSettings gridSettings, BindingSource bindingSource, CGridInfo GridInfo, CFieldInfoList Fields)
        {
            // SetStandardOptions turns the focused row on whenever a key field name is set; the
            // check below may turn it back off.
            SetStandardOptions(gridSettings);

            DataTable sourceTable;
            if (!String.IsNullOrEmpty(gridSettings.KeyFieldName))
            {
                // For example, with KeyFieldName "ID" and a table without an "ID" column, focused
                // rows are disabled. With no resolvable table the setting is left on.
                sourceTable = CDataHelper.GetDataTableFromDataSource(bindingSource);
                if (sourceTable != null && !sourceTable.Columns.Contains(gridSettings.KeyFieldName))
                {
                    gridSettings.SettingsBehavior.AllowFocusedRow = false;
                }
            }

            // Removing before adding keeps a single subscription when PrepareGrid runs more than
            // once on the same settings.
            gridSettings.CustomColumnDisplayText -= new ASPxGridViewColumnDisplayTextEventHandler(CustomColumnDisplayTextHandler);
            gridSettings.CustomColumnDisplayText += new ASPxGridViewColumnDisplayTextEventHandler(CustomColumnDisplayTextHandler);

            // The view list takes its grid-level settings from GridInfo. Only fields that are both
            // Visible and RecordListCreateEditor are added, so other fields get no visible column.
            CGridViewInfo ViewList = new CGridViewInfo();

            ViewList.GetFromGridInfo(GridInfo);

            foreach (CFieldInfo Fld in Fields)
            {
                if (Fld.Visible && Fld.RecordListCreateEditor)
                    ViewList.Add(Fld);
            }

            // Grid-level settings from the view are applied before the columns are built.
            ViewList.SetToGridView(gridSettings);

            // Columns come from the filtered view list, not from the full field list.
            PopulateColumns(gridSettings, gridSettings.Columns, ViewList);
        }

        /// <summary>
        /// Prepare the grid
        /// </summary>
        /// <param name="gridSettings">GridView</param>
        /// <param name="dataTable">DataTable</param>
        /// <param name="GridInfo">CGridInfo</param>
        /// <param name="Fields">CFieldInfoList</param>
        public static void PrepareGrid(GridViewSettings gridSettings, DataTable dataTable, CGridInfo GridInfo, CFieldInfoList Fields)
        {
            // This overload matches the BindingSource one but checks the key column against the
            // given table directly.
            SetStandardOptions(gridSettings);

            DataTable sourceTable;
            if (!String.IsNullOrEmpty(gridSettings.KeyFieldName))
            {
                sourceTable = dataTable;
                if (sourceTable != null && !sourceTable.Columns.Contains(gridSettings.KeyFieldName))
                {
                    gridSettings.SettingsBehavior.AllowFocusedRow = false;
                }
            }

            // Same single-subscription reason as in the other overload.
            gridSettings.CustomColumnDisplayText -= new ASPxGridViewColumnDisplayTextEventHandler(CustomColumnDisplayTextHandler);
            gridSettings.CustomColumnDisplayText += new ASPxGridViewColumnDisplayTextEventHandler(CustomColumnDisplayTextHandler);

            CGridViewInfo ViewList = new CGridViewInfo();

            ViewList.GetFromGridInfo(GridInfo);

            foreach (CFieldInfo Fld in Fields)
            {
                if (Fld.Visible && Fld.RecordListCreateEditor)
                    ViewList.Add(Fld);
            }

            ViewList.SetToGridView(gridSettings);

            PopulateColumns(gridSettings, gridSettings.Columns, ViewList);
        }

        /// <summary>
        /// Delegates to the field-list overload with the data object's fields.
        /// </summary>
        public static void PrepareGrid(GridViewSettings gridSettings, BindingSource bindingSource, CGridInfo GridInfo, CDataObjectInfo ObjectInfo)
        {
            PrepareGrid(gridSettings, bindingSource, GridInfo, ObjectInfo.Fields);
        }

        /// <summary>
        /// Nothing happens when no DataTable can be obtained from the binding source.
        /// </summary>
        public static void PrepareGrid(GridViewSettings gridSettings, BindingSource bindingSource)
        {
            DataTable dataTable = CDataHelper.GetDataTableFromDataSource(bindingSource);

            if (dataTable == null)
                return;

            // Metadata is looked up from the table; without it the grid is left unconfigured.
            CDataObjectInfo ObjectInfo = CProjectDataHelper.GetDataObjectInfo(dataTable);

            if (ObjectInfo != null)
                PrepareGrid(gridSettings, bindingSource, ObjectInfo.GridInfo, ObjectInfo);

        }

        /// <summary>
        /// Set the Standard Options
        /// </summary>
        /// <param name="gridSettings">Grid View</param>
        public static void SetStandardOptions(GridViewSettings gridSettings)
        {
            // Like SetColumnProperties, this needs a CPageBase handler for label translation.
            CPageBase pg = (CPageBase)HttpContext.Current.Handler;

            bool mlang = CHttpApplication.Current.MultiLanguageEnabled;

            // The grid uses full width with a fixed table layout, so column widths come from
            // SetColumnProperties.
            gridSettings.Width = Unit.Percentage(100);

            gridSettings.Settings.UseFixedTableLayout = true;
            gridSettings.Settings.ShowGroupedColumns = true;

            gridSettings.SettingsBehavior.AllowSort = false;

            // The static editing mode is read at preparation time, so changing it affects only
            // grids prepared afterwards.
            gridSettings.SettingsEditing.Mode = GridViewEditingMode;
            gridSettings.SettingsBehavior.AllowDragDrop = true;
            // Focused rows need a key field; PrepareGrid may still disable them when the data
            // lacks that column.
            if (!String.IsNullOrEmpty(gridSettings.KeyFieldName))
                gridSettings.SettingsBehavior.AllowFocusedRow = true;
            gridSettings.SettingsBehavior.AutoExpandAllGroups = true;
            // SetFocusedRow computes the page index from this same page size.
            gridSettings.SettingsPager.PageSize = CHttpApplication.Current.DefaultGridPageSize;


            gridSettings.SettingsBehavior.ColumnResizeMode = ColumnResizeMode.Disabled;
            gridSettings.SettingsBehavior.AllowSort = false;
            // The auto-filter row waits 2500 milliseconds after typing before applying the filter.
            gridSettings.SettingsBehavior.AutoFilterRowInputDelay = 2500;

            // Each UI text comes from the project resources and is translated through the page
            // when multi-language is enabled.
            gridSettings.SettingsText.EmptyDataRow = mlang ? pg.GetLabelFromMemory(Resources.strGridEmptyDataRow) : Resources.strGridEmptyDataRow;
            gridSettings.SettingsText.GroupContinuedOnNextPage = mlang ? pg.GetLabelFromMemory(Resources.strGridGroupContinuedOnNextPage) : Resources.strGridGroupContinuedOnNextPage;
            gridSettings.SettingsText.GroupPanel = mlang ? pg.GetLabelFromMemory(Resources.strGridGroupPanel) : Resources.strGridGroupPanel;

            gridSettings.SettingsText.FilterBarClear = mlang ? pg.GetLabelFromMemory(Resources.strFilterBarClear) : Resources.strFilterBarClear;

            gridSettings.SettingsText.FilterBarCreateFilter = mlang ? pg.GetLabelFromMemory(Resources.strFilterBarCreateFilter) : Resources.strFilterBarCreateFilter;
            gridSettings.SettingsText.FilterControlPopupCaption = mlang ? pg.GetLabelFromMemory(Resources.strFilterControlPopupCaption) : Resources.strFilterControlPopupCaption;
            gridSettings.SettingsText.HeaderFilterShowAll = mlang ? pg.GetLabelFromMemory(Resources.strHeaderFilterShowAll) : Resources.strHeaderFilterShowAll;
            gridSettings.SettingsLoadingPanel.Text = mlang ? pg.GetLabelFromMemory(Resources.strProcessing) : Resources.strProcessing;

            // Cookies are off and every stored aspect is disabled, so grid layout, filtering and
            // paging are not restored from cookies.
            gridSettings.SettingsCookies.Enabled = false;
            gridSettings.SettingsCookies.StoreColumnsVisiblePosition = false;
            gridSettings.SettingsCookies.StoreColumnsWidth = false;
            gridSettings.SettingsCookies.StoreFiltering = false;
            gridSettings.SettingsCookies.StoreGroupingAndSorting = false;
            gridSettings.SettingsCookies.StorePaging = false;

            // Cells and both row styles do not wrap, matching the per-column setting.
            gridSettings.Styles.Cell.Wrap = DefaultBoolean.False;
            gridSettings.Styles.Row.Wrap = DefaultBoolean.False;
            gridSettings.Styles.AlternatingRow.Wrap = DefaultBoolean.False;

            // The pager is shown even when all rows fit on one page.
            gridSettings.SettingsPager.Mode = GridViewPagerMode.ShowPager;
            gridSettings.SettingsPager.AlwaysShowPager = true;
        
            gridSettings.SettingsPager.Summary.Text = mlang ? pg.GetLabelFromMemory(Resources.strGridSummaryText) : Resources.strGridSummaryText;

            // Cell and header paddings are fixed in pixels.
            gridSettings.Styles.Cell.Paddings.PaddingTop = Unit.Pixel(5);
            gridSettings.Styles.Cell.Paddings.PaddingBottom = Unit.Pixel(5);

            gridSettings.Styles.Header.Paddings.PaddingTop = Unit.Pixel(4);
            gridSettings.Styles.Header.Paddings.PaddingBottom = Unit.Pixel(4);
        }

        /// <summary>
        /// Handler LoadHandler
        /// </summary>
        /// <param name="sender">Grid</param>
        /// <param name="e">EventArgs</param>
        public static void LoadHandler(object sender, EventArgs e)
        {
            // The sender must be an ASPxGridView. Resizing is turned off only for an IList source
            // with zero items; other sources are left as they are.
            ASPxGridView grd = sender as ASPxGridView;
            IList TheDataSource = grd.DataSource as IList;
            if (TheDataSource != null && TheDataSource.Count == 0)
                grd.SettingsBehavior.ColumnResizeMode = ColumnResizeMode.Disabled;
        }

        /// <summary>
        /// Handler for CustomColumnDisplayText
        /// </summary>
        /// <param name="sender">Sender(Grid)</param>
        /// <param name="e">Event Arguments</param>
        public static void CustomColumnDisplayTextHandler(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
        {
            // Only grouped columns (GroupIndex other than -1) get custom text; all others keep the
            // default display.
            if (e.Column == null || e.Column.GroupIndex == -1)
                return;

            // The table is resolved from the grid's data source and member, and the metadata is
            // found from that table.
            DataTable dataTable = CDataHelper.GetDataTableFromDataSource(e.Column.Grid.DataSource, e.Column.Grid.DataMember);

            CDataObjectInfo ObjectInfo = CProjectDataHelper.GetDataObjectInfo(dataTable);

            // Without grouped fields in the metadata there is nothing to substitute.
            if (ObjectInfo == null || ObjectInfo.GridGroupedFields.Count == 0)
                return;

            CFieldInfo Field = ObjectInfo[e.Column.FieldName];
            if (Field == null)
                return;

            // A grouped field may name a different display field whose value is shown in the group
            // row. Nothing changes when it has none, names itself, or names a column missing from
            // the table.
            CGroupedFieldInfo groupedField = ObjectInfo.GridGroupedFields[Field.Name];
            if (groupedField == null || groupedField.DisplayFieldInfo == null || groupedField.DisplayFieldInfo == Field || dataTable.Columns[groupedField.DisplayFieldInfo.Name] == null)
                return;

            // The display value is read from the same visible row the text is being produced for.
            Object value = e.GetFieldValue(e.VisibleRowIndex, groupedField.DisplayFieldInfo.Name);

            // Null values show as empty, constants show their caption, and anything else is passed
            // through the current culture's text lookup.
            if (CUtils.IsNull(value))
                e.DisplayText = "";
            else if (groupedField.DisplayFieldInfo.ConstantInfo != null)
                e.DisplayText = groupedField.DisplayFieldInfo.ConstantInfo.Values.GetCaption(value, false);
            else
                e.DisplayText = CGlobalization.GetCurrentCultureText(value.ToString());
        }

        /// <summary>
        /// Garanta que, durante operações de ListChanged evite que a página volte para a primeira página 
        ///  e que as operações de inserção/atualização sejam posicionada no local correto
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="DataObject"></param>
        public static void SetFocusedRow(ASPxGridView grid, CDataObjectBase DataObject)
        {
            // s stays -1 when there is no active key or the key is not among the visible rows;
            // focus and page are then left unchanged.
            int s = -1;
            if (DataObject.ActiveKeyValue != null)
            {
                s = grid.FindVisibleIndexByKeyValue(DataObject.ActiveKeyValue);
                if (s != -1)
                    grid.FocusedRowIndex = s;
            }

            if (s != -1)
            {
                // Integer division gives the zero-based page, e.g. visible index 45 with page size
                // 20 gives page 2.
                grid.PageIndex = s / grid.SettingsPager.PageSize;
            }

        }


        #endregion

    }


}
