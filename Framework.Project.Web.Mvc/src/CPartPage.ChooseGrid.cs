/*
 * Builds and runs the choose grid of a part table. The grid lists candidate records, taken either
 * from a related selection object or from a field's constant values, and its checked rows mirror
 * the rows already present in the part table. CreateChooseGrid loads the candidates through
 * CreateChooseGridFilter, configures and renders the grid, and hooks ChooseGridLoadHandler, which
 * on each load preselects the candidates already present in the table's active view. The client
 * SelectionChanged event calls the web method SelectRows. With Modify it adds or deletes part
 * table rows and returns script that refreshes the editor text from GetDropDownGridText; without
 * it, it only records the selection of existing rows per control. The grid's custom attribute is
 * the shared link that lets the load handler find its control again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.Mvc;
using Framework.Data;
using Framework.Globalization;
using Framework.Project.Adapter.Native;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Utils;

namespace Framework.Project.Web.Mvc
{
    public partial class CPartPage : CDataEditorPage
    {
        #region Methods

        /// <summary>Создает условие для отбора записей в гриде выбора.</summary>
        /// <param name="Part">Part-объект, из таблиц которого берутся значения для условия.</param>
        /// <param name="TableInfo">Описание таблицы Part-объекта, для которой создается условие.</param>
        /// <returns>Возвращает условие для отбора записей или значение <c>Null</c>, если условие не задано.</returns>
        public static CConditionInfo CreateChooseGridFilter(CServerPart Part, CPartTableInfo TableInfo)
        {
            // Without a choose relation there is nothing to filter, so the constant-field choose
            // grid always gets its full value list.
            if (TableInfo.ChooseObjectRelationInfo == null)
                return null;

            // Only the first relation item is used, here and in every other method of this file.
            CObjectRelationItemInfo relationItemInfo = TableInfo.ChooseObjectRelationInfo.Items[0];

            CConditionInfo filterCondition = null;

            // A configured selection filter becomes one raw expression item: custom commands are
            // substituted first, then the selection object's aliases are added to the expression.
            if (!string.IsNullOrEmpty(relationItemInfo.SelectionFilter))
            {
                CFieldInfoList fieldList = relationItemInfo.SelectionObjectInfo.Fields;
                filterCondition = new CConditionInfo(fieldList, new CBaseConditionItemInfo[] {
					new CConditionItemInfo(CConditionItemType.Expression, null, 
                    CPageBase.ProjectAdapter.SqlBuilder.AddAliasToExpressionWithReset(relationItemInfo.SelectionObjectInfo,relationItemInfo.ObjectRelationInfo,null,CPageBase.ProjectAdapter.SqlBuilder.SetCustomCommands(Part.PartInfo.ProjectInfo,relationItemInfo.SelectionFilter))
                    ) });
            }
            // For a child table, candidates are further narrowed to those matching the parent's
            // current row, one equality item per linked field. The condition is created lazily, so
            // it stays null if nothing applies.
            if (TableInfo.ParentTableInfo != null)
            {
                CServerPartTable parentTable = Part.Tables[TableInfo.ParentTableInfo.TableIndex];
                // For each related field used in the parent relation, the matching parent relation
                // entry gives the parent column. That column's value in the parent's active row is
                // then required to equal the selection object's relation field.
                foreach (CObjectRelationItemFieldRelationInfo fieldRelation in relationItemInfo.FieldRelations)
                    if (fieldRelation.RelationedFieldInfo.IsUsedInParentTableFieldRelation)
                    {
                        CParentTableFieldRelationInfo parentTableFieldRelationInfo = TableInfo.ParentTableFieldRelations.GetByRelationedFieldName(fieldRelation.RelationedFieldInfo.Name);
                        if (filterCondition == null)
                            filterCondition = new CConditionInfo(relationItemInfo.SelectionObjectInfo.Fields);
                        CConditionItemInfo.Create(filterCondition,
                            relationItemInfo.SelectionObjectInfo.Fields[fieldRelation.RelationFieldInfo.Name],
                            CDataHelper.GetData(parentTable.ActiveRowView, parentTableFieldRelationInfo.RelationFieldInfo.Name));
                    }
                // Field selections also count when flagged as selection filter or field relation.
                // Here the parent link is looked up by the target field, while the compared
                // selection object field is the source field.
                foreach (CObjectRelationItemFieldSelectionInfo fieldSelectionInfo in relationItemInfo.FieldSelections)
                {
                    if ((fieldSelectionInfo.UseAsSelectionFilter || fieldSelectionInfo.UseAsFieldRelation) &&
                        fieldSelectionInfo.TargetFieldInfo.IsUsedInParentTableFieldRelation)
                    {
                        CParentTableFieldRelationInfo parentTableFieldRelationInfo = TableInfo.ParentTableFieldRelations.GetByRelationedFieldName(fieldSelectionInfo.TargetFieldInfo.Name);
                        if (filterCondition == null)
                            filterCondition = new CConditionInfo(relationItemInfo.SelectionObjectInfo.Fields);
                        CConditionItemInfo.Create(filterCondition,
                            relationItemInfo.SelectionObjectInfo.Fields[fieldSelectionInfo.SourceFieldInfo.Name],
                            CDataHelper.GetData(parentTable.ActiveRowView, parentTableFieldRelationInfo.RelationFieldInfo.Name));
                    }
                }
            }

            // Stays null when no filter text is set and no field is linked to a parent row.
            return filterCondition;
        }

        /// <summary>
        /// Returns null without building anything unless the layout lists a non-customization item
        /// with the computed grid name. Otherwise it builds the settings, loads and binds the
        /// candidate table, renders the grid to HTML, adds that HTML as a component to _dxList and
        /// returns the grid extension.
        /// </summary>
        public CGridViewExtension CreateChooseGrid(CPartFormTableControlInfo ControlInfo, string NamePrefix, bool Add)
        {
            string gridName = CProjectInfoHelper.GetPartFormGridName(NamePrefix, ControlInfo.Name);
            if (_formInfo.LayoutControlInfo.NotInCustomizationFormItems.GetByControlName(gridName) == null)
                return null;

            CGridViewExtension grid = null;

            #region Grid initialization

            CGridViewSettings settings = new CGridViewSettings();
            settings.Name = gridName;
            settings.Theme = CPageBase.Application.ThemeName_DevEx;
            // The attribute holds an encoding of the form and control, which ChooseGridLoadHandler
            // reads back to resolve the control behind a loading grid.
            settings.Attributes[TableControlGridInfoAttributeName] = CPageBase.Helper.GetTableControlInfoAttribute(_formInfo, ControlInfo);

            DataTable relationedTable = null;
            // There are two possible data sources: records of the relation's selection object, or
            // the ordered constant values of a field, shown as one Caption column keyed by Value.
            if (ControlInfo.PartTableInfo.ChooseObjectRelationInfo != null)
            {
                CConditionInfo filterCondition = CreateChooseGridFilter(Part, ControlInfo.PartTableInfo);

                CObjectRelationItemInfo relationItemInfo = ControlInfo.PartTableInfo.ChooseObjectRelationInfo.Items[0];
                // This is the same filter that SelectRows uses with PrepareValues, so the grid
                // shows exactly the rows that a select-all would add.
                relationedTable = CPageBase.ProjectAdapter.LoadDataObject(relationItemInfo.SelectionObjectInfo, relationItemInfo.GetSelectionObjectFields(), filterCondition);

                if (relationItemInfo.SelectionObjectInfo.KeyFieldInfo != null)
                    settings.KeyFieldName = relationItemInfo.SelectionObjectInfo.KeyFieldInfo.Name;

                CPageBase.Helper.PrepareGrid(settings, relationedTable, relationItemInfo.SelectionObjectInfo.GridInfo, relationItemInfo.GetSelectionObjectFields().SuitableRecordListEditorFields);
                // Horizontal scrolling is turned on only when columns don't auto-fit and there are
                // more than two of them.
                settings.Settings.ShowHorizontalScrollBar = !relationItemInfo.SelectionObjectInfo.GridInfo.ColumnAutoWidth && settings.Columns.Count > 2;
            }
            else if (ControlInfo.PartTableInfo.ChooseConstantField != null)
            {
                CFieldInfo fieldInfo = ControlInfo.PartTableInfo.ChooseConstantField;
                // The table has Value and Caption columns; Value is the grid key, and it is what
                // the load handler matches and what the client sends back as the row key.
                relationedTable = fieldInfo.ConstantInfo.GetOrderedValues().GetAsDataTable(null, fieldInfo.IsString);
                settings.KeyFieldName = "Value";

                CProjectGridViewHelper.SetStandardOptions(settings);

                settings.Settings.ShowHorizontalScrollBar = false;

                GridViewDataTextColumn newColumn = new GridViewDataTextColumn();
                newColumn.FieldName = "Caption";
                newColumn.Caption = "Value";
                newColumn.Width = 150;
                settings.Columns.Add(newColumn);
            }

            // Every column, including those added by PrepareGrid, is capped at width 150 and made
            // non-sortable; only the numeric width is compared, not its unit type.
            foreach (MVCxGridViewColumn column in settings.Columns)
            {
                Unit u = column.Width;
                if (u.Value > 150)
                    column.Width = 150;

                column.Settings.AllowSort = DefaultBoolean.False;
            }

            // The selection column is added only when the table can be edited on its active row
            // view, so a read-only table gets a grid without one.
            if (_table.CanEditOnActiveRowView)
                CPageBase.Helper.CreateAndAddSelectColumn(this, settings, true, true);

			settings.Width = CPageBase.Helper.GridWidth;

			// A fixed scroll height of 81 with all records on one page means every candidate is
			// rendered and scrolled rather than paged.
			settings.Settings.ShowVerticalScrollBar = true;
			settings.Settings.VerticalScrollableHeight = 81;
			settings.SettingsPager.Mode = GridViewPagerMode.ShowAllRecords;
			settings.SettingsBehavior.AllowSort = false;
			settings.SettingsBehavior.AllowDragDrop = false;

            settings.Load += ChooseGridLoadHandler;
            // Clicking a data row toggles its selection, which raises SelectionChanged below;
            // non-data rows are ignored.
            settings.ClientSideEvents.RowClick = @" function GridRowClickForSelection(s, e)  {    if (s.IsDataRow(e.visibleIndex))      s.SelectRowOnPage(e.visibleIndex, !s.IsRowSelectedOnPage(e.visibleIndex));  } ";

			// Each client check or uncheck calls SelectRows with Modify true, so a part table row
			// is added or deleted right away. The row key is passed, or null when visibleIndex is
			// -1, which SelectRows treats as all rows. Selections made on the server, as by the
			// load handler, are skipped so they are not sent back.
			settings.ClientSideEvents.SelectionChanged = String.Format(@"function(s, e){{ if (!e.isChangedOnServer) PageMethods.SelectRows(PageMethods.objectID, {0}, {1}, {2}, true, e.isSelected, false, e.visibleIndex != -1 ? s.GetRowKey(e.visibleIndex) : null, ''); }}",
				_formInfo.No, ControlInfo.PartTableInfo.No, ControlInfo.No);

			// The grid is bound to the table loaded above, which is null when the part table has
			// neither a choose relation nor a constant field.
			grid = new CGridViewExtension(settings, CPageBase.Application.HtmlVirtualHelper_ViewContext);

            grid.Bind(relationedTable);
            #endregion

            // Registers the component files of the GridView and TreeList extensions for the page.
            AddComponentFilesToList(DevExpress.Web.Mvc.UI.ExtensionType.GridView);
            AddComponentFilesToList(DevExpress.Web.Mvc.UI.ExtensionType.TreeList);

            #region DxAspNetComponentContainer initialization

            // The grid is rendered to HTML through an MVC component container. That HTML is
            // wrapped in an ASP.NET container control whose ID equals the grid name, and that
            // control is added to _dxList.
            CViewDxComponentBase dxViewComponent = CPageBase.CreateDxMvcComponentContainer();
            dxViewComponent.DxControl = grid;
            dxViewComponent.Id = settings.Name;
            string html = dxViewComponent.GetHtml(false);

            DxHtmlContainerControl control = new DxHtmlContainerControl(html);
            CViewDxAspNetComponentBase dxAspNetComponent = CPageBase.CreateDxAspNetComponentContainer(control);
            control.ID = settings.Name;
            _dxList.Add(dxAspNetComponent);

            #endregion

            return grid;
        }

        /// <summary>
        /// Runs on each grid load: it rebinds, clears every selection and the cpSelecting flag,
        /// then reselects the candidates that already exist as rows in the part table. Grids whose
        /// attribute is empty or doesn't resolve to a control are left untouched.
        /// </summary>
        protected void ChooseGridLoadHandler(object sender, EventArgs e)
        {
            CMVCxGridView grid = sender as CMVCxGridView;

            string controlIndex = grid.Attributes[TableControlGridInfoAttributeName];
            if (string.IsNullOrEmpty(controlIndex))
                return;
            CPartFormTableControlInfo controlInfo = CPageBase.Helper.GetTableControlInfoFromAttribute(_formInfo.PartInfo, controlIndex);

            if (controlInfo == null)
                return;

            // Clearing first makes the selection an exact mirror of the current rows, so rows
            // deleted since the last load end up unchecked.
            grid.DataBind();
            grid.Selection.UnselectAll();
            grid.JSProperties.Remove("cpSelecting");

            // Nothing is selected unless the data source is a DataTable and the part table has an
            // active view.
            DataTable relationedTable = grid.DataSource as DataTable;

            if (relationedTable != null && Part.Tables[controlInfo.PartTableInfo.TableIndex].ActiveView != null)
            {
                if (controlInfo.PartTableInfo.ChooseObjectRelationInfo != null)
                {
                    CObjectRelationItemInfo relationItemInfo = controlInfo.PartTableInfo.ChooseObjectRelationInfo.Items[0];
                    foreach (DataRowView objectTableRowView in Part.Tables[controlInfo.PartTableInfo.TableIndex].ActiveView)
                    {
                        // Each table row is located among the candidates by comparing the relation
                        // fields with the row's relationed field values. A hit selects the
                        // candidate by the selection object's key and sets cpSelecting true for
                        // client script; a miss leaves it unchecked.
                        int index = CDataSearch.Search(relationedTable.DefaultView,
                            relationItemInfo.FieldRelations.RelationFields.Fields,
                            CProjectDataHelper.GetFieldValues(relationItemInfo.FieldRelations.RelationedFields.Fields, objectTableRowView));

                        if (index != -1)
                        {
                            grid.Selection.SelectRowByKey(relationedTable.DefaultView[index][relationItemInfo.SelectionObjectInfo.KeyFieldInfo.Name]);
                            grid.JSProperties["cpSelecting"] = true;
                        }
                    }
                }
                else if (controlInfo.PartTableInfo.ChooseConstantField != null)
                {
                    CFieldInfo fieldInfo = controlInfo.PartTableInfo.ChooseConstantField;
                    foreach (DataRowView objectTableRowView in Part.Tables[controlInfo.PartTableInfo.TableIndex].ActiveView)
                    {
                        // The row's field value is converted to the Value column's data type, so
                        // both sides of the comparison have the same type.
                        int index = CDataSearch.Search(relationedTable.DefaultView,
                            "Value",
                            Convert.ChangeType(CDataHelper.GetData(objectTableRowView, fieldInfo.Name), relationedTable.Columns["Value"].DataType));

                        if (index != -1)
                        {
                            grid.Selection.SelectRowByKey(relationedTable.DefaultView[index]["Value"]);
                            grid.JSProperties["cpSelecting"] = true;
                        }
                    }
                }
            }
        }

        /// <summary>Устанавливает или снимает выбор строк на грид редактора.</summary>
        /// <param name="Selected">Выбраны ли строки.</param>
        /// <param name="Value">Коллекция значений, соответствующих строкам,
        /// для которых устанавливается или снимается выбор. Если не задается, то производится действие для всех строк на гриде.</param>
        [CWebMethod]
        public static string SelectRows(string ObjectID, int FormNo, int PartTableNo, int ControlNo, bool Modify, bool Selected, bool OnlySetEditorText, object Value, string Prefix)
        {
            // Each failed lookup of part, form, table or control returns script that hides the
            // loading pane and shows an error dialog leading back to the main page. Modify true
            // changes the table's rows and returns script for changed fields and the drop-down
            // text. Modify false only updates the per-control selection and returns an empty
            // string.
            CPartCacheObject cacheObject = CPageBase.Application.GetPartCacheObject(ObjectID);
            CServerPart part = cacheObject.part;
            string url;
            if (part == null)
            {
                url = CDataEditorPage.DocumentLocationScript.Replace(@"{0}", CPageBase.GetUrlWithVirtualPath(CPageBase.Application.MainPageUrlName));
                return hideLoadingPaneScript + PageMethods_showDialogScript("", CouldntFindPartInfoMessage, PageMethodDialogType.error, 4, url);
            }
            CPartFormInfo partFormInfo = part.PartInfo.Forms.GetByNo(FormNo);
            if (partFormInfo == null)
            {
                url = CDataEditorPage.DocumentLocationScript.Replace(@"{0}", CPageBase.GetUrlWithVirtualPath(CPageBase.Application.MainPageUrlName));
                return hideLoadingPaneScript + PageMethods_showDialogScript("", CouldntFindPartFormInfoMessage, PageMethodDialogType.error, 4, url);
            }
            CPartTableInfo partTableInfo = part.PartInfo.Tables.GetByNo(PartTableNo);
            if (partTableInfo == null)
            {
                url = CDataEditorPage.DocumentLocationScript.Replace(@"{0}", CPageBase.GetUrlWithVirtualPath(CPageBase.Application.MainPageUrlName));
                return hideLoadingPaneScript + PageMethods_showDialogScript("", CouldntFindPartTableInfoMessage, PageMethodDialogType.error, 4, url);
            }
            CServerPartTable table = part.Tables[partTableInfo.TableIndex];

            // A null Value means the action covers all rows; otherwise it is turned into an array
            // of keys.
            object[] values = null;
            if (Value != null)
                values = CUtils.GetAsArray(Value);

            if (Modify)
            {
                // The part's modified state is captured before the change so the interaction
                // script can report the change. Field tracing runs only when rows are actually
                // changed.
                bool partModified = part.Modified;
                if(!OnlySetEditorText)
                    part.StartTraceModifiedFields();

                // This is passed as All: with no values, every candidate is selected or cleared.
                bool unchecked_ = values == null;
                try
                {
                    if (!OnlySetEditorText)
                        SelectRows(table, Selected, unchecked_, false, values);

                    // The return expression is evaluated inside try, so the modified-fields script
                    // is built before EndTraceModifiedFields runs in finally. With
                    // OnlySetEditorText no rows change, and only the editor text is refreshed.
                    return (OnlySetEditorText ? "" : GetModifiedFieldsInteractionScript(ObjectID, part, partFormInfo, table, partModified, Prefix)) +
                            SetEditorValueScript(
                                CPageBase.Helper.GetEditorFieldInfoAttribute(partFormInfo.No, partTableInfo.No, 0, 0),
                                GetDropDownGridText(table));
                }
                finally
                {
                    if (!OnlySetEditorText)
                        part.EndTraceModifiedFields();
                }

            }
            else
            {
                // Defaults to the table's own control; a nonzero ControlNo picks a form control
                // instead, and an unknown number returns the error script.
                CPartFormTableControlInfo controlInfo = partTableInfo.ControlInfo;
                if (ControlNo != 0)
                {
                    controlInfo = partFormInfo.TableControls.GetByNo(ControlNo);
                    if (controlInfo == null)
                    {
                        url = CDataEditorPage.DocumentLocationScript.Replace(@"{0}", CPageBase.GetUrlWithVirtualPath(CPageBase.Application.MainPageUrlName));
                        return hideLoadingPaneScript + PageMethods_showDialogScript("", CouldntFindPartFormInfoMessage, PageMethodDialogType.error, 4, url);
                    }
                }
                SelectRows(table, controlInfo, Selected, (values == null), values);

                return "";
            }
        }

        /// <summary>
        /// Adds or deletes part table rows so they match the checked candidates. All with Selected
        /// recurses with PrepareValues, adding every candidate; All without Selected deletes every
        /// row of the active view. Otherwise Values are candidate keys or constant values, and a
        /// null or empty array does nothing unless PrepareValues is set.
        /// </summary>
        protected static void SelectRows(CServerPartTable Table, bool Selected, bool All, bool PrepareValues, object[] Values)
        {
            if (All)
            {
                if (Selected)
                    SelectRows(Table, Selected, false, true, Values);
                else
                    CDataHelper.DeleteRows(Table.ActiveView);
            }
            else
            {
                if (PrepareValues || (Values != null && Values.Length != 0))
                {
                    if (Table.ObjectInfo.ChooseObjectRelationInfo != null)
                    {
                        CObjectRelationItemInfo relationItemInfo = Table.ObjectInfo.ChooseObjectRelationInfo.Items[0];

                        CConditionInfo filterCondition = null;
                        // With PrepareValues, the candidates come from the same filter as the
                        // grid. Otherwise an OR condition holds one key equality per value, each
                        // converted to the key field's type; keys 3 and 5 give key = 3 OR key = 5.
                        if (PrepareValues)
                            filterCondition = CreateChooseGridFilter(Table.Part, Table.ObjectInfo);
                        else
                        {
                            filterCondition = new CConditionInfo(relationItemInfo.SelectionObjectInfo.Fields, CLogicOperator.Or);
                            foreach (object value in Values)
                                CConditionItemInfo.Create(filterCondition, relationItemInfo.SelectionObjectInfo.KeyFieldInfo, Convert.ChangeType(value, relationItemInfo.SelectionObjectInfo.KeyFieldInfo.SystemType));
                        }

                        // Only the relation fields are loaded, since they are enough to find or
                        // fill the matching table row.
                        DataTable relationedTable = CPageBase.ProjectAdapter.LoadDataObject(relationItemInfo.SelectionObjectInfo, relationItemInfo.FieldRelations.RelationFields, filterCondition);

                        foreach (DataRowView relationedTableRow in relationedTable.DefaultView)
                        {
                            // Searches the active view for a row whose relationed fields equal
                            // this candidate's relation fields. A row is added only when absent
                            // and deleted only when present, so a repeated request neither
                            // duplicates a row nor deletes a missing one.
                            int rowIndex = CDataSearch.Search(Table.ActiveView, relationItemInfo.FieldRelations.RelationedFields.Fields, CProjectDataHelper.GetFieldValues(relationItemInfo.FieldRelations.RelationFields.Fields, relationedTableRow));
                            if (Selected)
                            {
                                if (rowIndex == -1)
                                {
                                    // The new row gets the relation field values copied from the
                                    // candidate and is committed with EndEdit.
                                    DataRowView newRow = Table.AddNewRowView();
                                    CProjectDataHelper.SetObjectRelationRelationFieldValues(relationItemInfo, relationedTableRow.Row, newRow.Row);
                                    newRow.EndEdit();
                                }
                            }
                            else
                            {
                                if (rowIndex != -1)
                                    Table.ActiveView[rowIndex].Delete();
                            }
                        }
                    }
                    else if (Table.ObjectInfo.ChooseConstantField != null)
                    {
                        CFieldInfo fieldInfo = Table.ObjectInfo.ChooseConstantField;

                        // A prepared call takes every value of the constant field.
                        if (PrepareValues)
                            Values = fieldInfo.GetConstantValues();

                        foreach (object value in Values)
                        {
                            // Each value is converted to the field's system type, so the search
                            // and the stored value both use that type.
                            object convertedValue = Convert.ChangeType(value, fieldInfo.SystemType);
                            int rowIndex = CDataSearch.Search(Table.ActiveView, fieldInfo, convertedValue);
                            if (Selected)
                            {
                                if (rowIndex == -1)
                                {
                                    DataRowView newRow = Table.AddNewRowView();
                                    CDataHelper.SetData(newRow, fieldInfo.Name, convertedValue, true);
                                    newRow.EndEdit();
                                }
                            }
                            else
                            {
                                if (rowIndex != -1)
                                    Table.ActiveView[rowIndex].Delete();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the part's record of selected rows for the given control, not the table
        /// data. All with Selected adds every active view row, and All without Selected clears the
        /// control's selection. Otherwise each value is matched against the key field, and values
        /// without a matching row are ignored.
        /// </summary>
        protected static void SelectRows(CServerPartTable Table, CPartFormTableControlInfo ControlInfo, bool Selected, bool All, object[] Values)
        {
            // Ensures the selected-rows store exists before any add or remove.
            Table.Part.CreateSelectedRowsIfNull();

            if (All)
            {
                if (Selected)
                {
                    foreach (DataRowView rowView in Table.ActiveView)
                        Table.Part.AddToSelectedRows(ControlInfo, rowView);
                }
                else
                    Table.Part.RemoveFromSelectedRows(ControlInfo);
            }
            else
            {
                if ((Values != null) && (Values.Length != 0))
                {
                    foreach (object value in Values)
                    {
                        // GetCorrectedKeyValue adapts the incoming key to the table's key field
                        // before the search.
                        int index = CDataSearch.Search(Table.ActiveView, Table.ObjectInfo.KeyFieldInfo, Table.ObjectInfo.GetCorrectedKeyValue(value));
                        if (index != -1)
                            if (Selected)
                                Table.Part.AddToSelectedRows(ControlInfo, Table.ActiveView[index]);
                            else
                                Table.Part.RemoveFromSelectedRows(ControlInfo, Table.ActiveView[index]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the text shown in the drop-down editor from the rows of the table's active view.
        /// It returns an empty string when there is no active view or no rows.
        /// </summary>
        public static string GetDropDownGridText(CServerPartTable Table)
        {
            string text = "";
            if (Table.ActiveView != null)
            {
                foreach (DataRowView rowView in Table.ActiveView)
                    if (Table.ObjectInfo.ChooseObjectRelationInfo != null)
                    {
                        // For a relation, each row's text joins its visible relationed fields and
                        // the visible target fields of field selections with " - ". For example,
                        // values 12 and Main give "12 - Main"; a row whose result is empty adds
                        // nothing.
                        CObjectRelationItemInfo relationItemInfo = Table.ObjectInfo.ChooseObjectRelationInfo.Items[0];
                        string s = "";
                        CFieldInfoList fieldList = new CFieldInfoList(
                            relationItemInfo.FieldRelations.RelationedFields.VisibleRecordListEditorFields);

                        fieldList.AddRange(
                            relationItemInfo.FieldSelections.TargetFields.VisibleRecordListEditorFields);

                        foreach (CFieldInfo fieldInfo in fieldList)
                        {
                            if (!string.IsNullOrEmpty(s))
                                s += " - ";
                            if (!CUtils.IsNull(rowView[fieldInfo.Name]))
                                s += rowView[fieldInfo.Name];
                        }

                        // Rows are joined with ", ", so two rows give "12 - Main, 15 - Side".
                        if (!string.IsNullOrEmpty(s))
                        {
                            if (!string.IsNullOrEmpty(text))
                                text += ", ";
                            text += s;
                        }
                    }
                    else if (Table.ObjectInfo.ChooseConstantField != null)
                    {
                        CFieldInfo fieldInfo = Table.ObjectInfo.ChooseConstantField;
                        object val = CDataHelper.GetData(rowView, fieldInfo.Name);
                        if (!string.IsNullOrEmpty(text))
                            text += ", ";
                        // A constant value shows its caption when the constant list knows the
                        // stored value, otherwise the raw value. Unlike the relation branch, the
                        // separator is added for every row.
                        CConstantValue constInd = fieldInfo.GetConstantValue(val);
                        if (constInd != null)
                            text += constInd.Caption;
                        else
                            text += val;
                    }
            }
            return text;
        }

        #endregion
    }
}
