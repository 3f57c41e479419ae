/*
 * Fills a row's object-relation fields with default values and finds the part's own in-memory
 * tables and rows that a relation points at. The overload taking a CDataObjectInfo walks the
 * object's relations, pairs each with any broader relation over the same fields, and passes each
 * suitable item to the item overload; that overload checks part state and suspensions, then calls
 * the core overload with the item's first-value mode. The core overload builds an extra filter and
 * takes the first row from the first matching internal table, or from ProjectAdapter when no such
 * table exists, then copies its values into the row. Re-entry is blocked by
 * ObjectRelationsSuspended, SuspendedObjectRelations, SelectFirstValueProcessedObjectRelations and
 * SuspendedFields, which the part holds across calls. The lookup helpers pick candidate tables by
 * relation object type and parent-row checks, then search them in order with a condition built
 * from the given data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Framework.Data;
using Framework.Project.Info;
using Framework.Utils;
using Framework.Project.Data;

namespace Framework.Project.Common
{
    public abstract partial class CPartBase<TDataObject> : CPartBase where TDataObject : CDataObjectBase, new()
    {
        /// <summary>
        /// Core step: picks the first suitable related row and copies its values into Row. It
        /// returns true only when a row was found and its values were written; every other path
        /// returns false, and most of them first clear the relationed and target fields.
        /// </summary>
        public bool SetObjectRelationDefaultValues(CObjectRelationItemInfo RelationItemInfo, DataRow Row, CFirstValueSelectionType FirstValueSelectionType, bool NotCreateRelationFilterItems, bool Suspend)
        {
            // Returns early when all relations are suspended, when this item is already being
            // written higher up the call stack, or when it was already handled in the current
            // first-value pass. The processed set is only checked when it is non-null.
            if (ObjectRelationsSuspended || SuspendedObjectRelations.Contains(RelationItemInfo) || SelectFirstValueProcessedObjectRelations != null && SelectFirstValueProcessedObjectRelations.Contains(RelationItemInfo)) return false;
            CDataObjectBase DataObject = CProjectHelper.GetDataObject(Row.Table, true);
            // With None, nothing is selected and the fields are cleared in the outer else branch.
            if (FirstValueSelectionType != CFirstValueSelectionType.None)
            {
                // The item is marked as processed before any early return below, so a nested call
                // for the same item within this pass stops at the guard.
                if (SelectFirstValueProcessedObjectRelations != null) SelectFirstValueProcessedObjectRelations.Add(RelationItemInfo);
                foreach (CObjectRelationItemFieldRelationInfo FieldRelation in RelationItemInfo.FieldRelations)
                {
                    // Only looks at field relations used for filtering whose relationed field is
                    // also governed by some other object relation.
                    if (!RelationItemInfo.NotUseForSelectionFilterFieldRelations.Contains(FieldRelation) && FieldRelation.RelationedFieldInfo.ObjectRelation != null && FieldRelation.RelationedFieldInfo.ObjectRelation != RelationItemInfo.ObjectRelationInfo)
                    {
                        CObjectRelationItemInfo ObjectRelationItem = DataObject.GetSuitableObjectRelationItem(FieldRelation.RelationedFieldInfo.ObjectRelation, Row, false);
                        // When that other relation does not select a first value itself and any of
                        // its non-filter relationed fields is still empty, no value is picked for
                        // this item: its fields are cleared and the method stops.
                        if (ObjectRelationItem != null && ObjectRelationItem.FirstValueSelectionType == CFirstValueSelectionType.None)
                        {
                            if (CProjectDataHelper.IsAnyFieldEmpty(ObjectRelationItem.NotUseForSelectionFilterRelationedFields, Row))
                            {
                                DataObject.SetObjectRelationItemRelationedAndTargetFieldsEmptyValues(RelationItemInfo, Row);
                                return false;
                            }
                        }
                    }
                }
                CConditionInfo AdditionalFilter = null;
                // With unique selection, the filter also takes into account the sibling rows under
                // the same parent row, found through the table's first parent relation. When the
                // table has no parent relation or the row has no parent, no such filter is built
                // here.
                if (RelationItemInfo.UniqueSelection)
                {
                    List<DataRow> ConnectedRows = new List<DataRow>();
                    if (Row.Table.ParentRelations.Count > 0)
                    {
                        DataRow ParentRow = Row.GetParentRow(Row.Table.ParentRelations[0]);
                        if (ParentRow != null) ConnectedRows.AddRange(ParentRow.GetChildRows(Row.Table.ParentRelations[0]));
                    }
                    if (ConnectedRows.Count > 0)
                    {
                        CFieldInfo EmptyFieldInfo = null;
                        foreach (CFieldInfo FieldInfo in RelationItemInfo.FieldRelations.RelationedFields)
                        {
                            if (CUtils.GetDBNullIfNull(FieldInfo.GetEmptyValue()).Equals(Row[FieldInfo.Name]))
                            {
                                EmptyFieldInfo = FieldInfo;
                                break;
                            }
                        }
                        // The filter is built over the related object's fields: first the initial
                        // filter items and default values, then the unique-selection items
                        // computed from the sibling rows.
                        AdditionalFilter = new CConditionInfo(RelationItemInfo.RelationObjectInfo.Fields);
                        CProjectHelper.CreateInitialFilterItemsAndDefaultValues(AdditionalFilter, null, RelationItemInfo, Row);
                        CProjectHelper.CreateUniqueSelectionFilterItems(RelationItemInfo, AdditionalFilter, Row.Table, ConnectedRows, Row);
                    }
                }
                foreach (CObjectRelationItemFieldSelectionInfo FieldSelection in RelationItemInfo.FieldSelections)
                {
                    // Each flagged field selection adds an equality condition: source field equals
                    // the row's current target field value, with a null value turned into a
                    // non-null value of the source field's type.
                    if (FieldSelection.UseAsSelectionFilter)
                    {
                        if (AdditionalFilter == null) AdditionalFilter = new CConditionInfo(RelationItemInfo.RelationObjectInfo.Fields);
                        CConditionItemInfo.Create(AdditionalFilter, FieldSelection.SourceFieldInfo, CUtils.GetNotNullValue(Row[FieldSelection.TargetFieldInfo.Name], FieldSelection.SourceFieldInfo.SystemType));
                    }
                }
                // Looks for internal tables holding the related object in any row state, main
                // table included. Only the first returned table is used for the view.
                DataTable[] Tables = GetInternalTablesUsedInObjectRelation(RelationItemInfo, Row, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent | DataViewRowState.ModifiedOriginal, true);
                DataView DefaultView = null;
                // The view shows current rows only, filtered by the extra filter rendered as SQL
                // and sorted by the related object's ordered fields, so index 0 is the first row
                // in that order.
                if (Tables != null && Tables.Length > 0) DefaultView = new DataView(Tables[0], AdditionalFilter != null ? SqlBuilder.GetConditionSql(AdditionalFilter, true) : "", SqlBuilder.GetOrdersSql(RelationItemInfo.RelationObjectInfo.OrderedFields, true), DataViewRowState.CurrentRows);
                // ProjectAdapter is asked only when no internal table matched. If an internal
                // table exists but its view is empty, no adapter query is made and the fields are
                // cleared below.
                if (DefaultView == null)
                {
                    // The adapter is skipped while any relationed field used as a selection filter
                    // is empty; with no such fields it is always queried. The last argument asks
                    // for a single value when the mode is FirstSingleValue.
                    if (RelationItemInfo.UseForSelectionFilterRelationedFields.Count == 0 || !CProjectDataHelper.IsAnyFieldEmpty(RelationItemInfo.UseForSelectionFilterRelationedFields, Row))
                        DefaultView = ProjectAdapter.GetObjectRelationFirstData(RelationItemInfo, AdditionalFilter, Row, NotCreateRelationFilterItems, FirstValueSelectionType == CFirstValueSelectionType.FirstSingleValue).DefaultView;
                }
                if (DefaultView != null && DefaultView.Count > 0)
                {
                    // While suspended, change handling that calls back into this method for the
                    // same item returns false at the guard instead of recursing; the finally block
                    // removes the item even if writing throws.
                    if (Suspend) SuspendedObjectRelations.Add(RelationItemInfo);
                    try
                    {
                        CProjectDataHelper.SetObjectRelationRelationFieldValues(RelationItemInfo, DefaultView[0].Row, Row);
                        // Target fields are copied from the selected row only when Suspend is
                        // true; relation fields are copied in both cases.
                        if (Suspend) DataObject.SetObjectRelationTargetFieldsValues(RelationItemInfo, DefaultView[0].Row, Row);
                        return true;
                    }
                    finally
                    {
                        if (Suspend) SuspendedObjectRelations.Remove(RelationItemInfo);
                    }
                }
                else DataObject.SetObjectRelationItemRelationedAndTargetFieldsEmptyValues(RelationItemInfo, Row);
            }
            else DataObject.SetObjectRelationItemRelationedAndTargetFieldsEmptyValues(RelationItemInfo, Row);
            return false;
        }

        /// <summary>
        /// Resolves the item of RelationInfo that suits this row and hands it to the item overload
        /// below, which applies the state checks; returns false when no item suits.
        /// </summary>
        public bool SetObjectRelationDefaultValues(CObjectRelationInfo RelationInfo, DataRow Row, bool NotCreateRelationFilterItems, bool Suspend)
        {
            if (ObjectRelationsSuspended) return false;
            CObjectRelationItemInfo RelationItemInfo = CProjectHelper.GetDataObject(Row.Table, true).GetSuitableObjectRelationItem(RelationInfo, Row, false);
            if (RelationItemInfo != null) return SetObjectRelationDefaultValues(RelationItemInfo, Row, NotCreateRelationFilterItems, Suspend);
            return false;
        }

        /// <summary>
        /// Runs the core step only for a non-null item whose relationed fields are not suspended,
        /// and only if the item selects a first value or the part is a new record with
        /// source-change defaults enabled and not suspended. In the latter case with mode None, the
        /// core step clears the item's fields and returns false.
        /// </summary>
        public bool SetObjectRelationDefaultValues(CObjectRelationItemInfo RelationItemInfo, DataRow Row, bool NotCreateRelationFilterItems, bool Suspend)
        {
            if (ObjectRelationsSuspended || SuspendedObjectRelations.Contains(RelationItemInfo)) return false;
            bool Result = false;
            if (RelationItemInfo != null && (RelationItemInfo.FirstValueSelectionType != CFirstValueSelectionType.None || State == CPartState.NewRecord && !SetDefaultValueIfSourceObjectRelationFieldChangedSuspended && RelationItemInfo.SetDefaultValueIfSourceObjectRelationFieldChanged) && !SuspendedFields.Contains(RelationItemInfo.FieldRelations.RelationedFields)) Result = SetObjectRelationDefaultValues(RelationItemInfo, Row, RelationItemInfo.FirstValueSelectionType, NotCreateRelationFilterItems, Suspend);
            return Result;
        }

        /// <summary>
        /// Applies first-value defaults for every relation of ObjectInfo that has at least one item
        /// selecting a first value. SelectFirstValuedRelations records every relation already
        /// handled here, both outer and reverse, so each is processed at most once per call.
        /// </summary>
        public void SetObjectRelationDefaultValues(CDataObjectInfo ObjectInfo, DataRow Row, bool NotCreateRelationFilterItems, bool SuspendObjectRelations)
        {
            if (ObjectRelationsSuspended) return;
            CDataObjectBase DataObject = CProjectHelper.GetDataObject(Row.Table, true);
            List<CObjectRelationInfo> SelectFirstValuedRelations = new List<CObjectRelationInfo>();
            foreach (CObjectRelationInfo RelationInfo in ObjectInfo.ObjectRelations)
            {
                if (RelationInfo.Items.HasSelectFirstValue())
                {
                    if (SelectFirstValuedRelations.Contains(RelationInfo)) continue;
                    SelectFirstValuedRelations.Add(RelationInfo);
                    CObjectRelationItemInfo RelationItemInfo = DataObject.GetSuitableObjectRelationItem(RelationInfo, Row, false);
                    if (RelationItemInfo == null) continue;
                    bool OverridingRelationByBroadFields = false;
                    // For each relationed field used as a filter, other relations over that same
                    // field are handled here, before the outer relation itself. The outer relation
                    // is already in the list, so it is skipped when it appears among the field's
                    // relations.
                    foreach (CFieldInfo FieldInfo in RelationItemInfo.FieldRelations.RelationedFields)
                    {
                        if (!RelationItemInfo.NotUseForSelectionFilterRelationedFields.Contains(FieldInfo))
                        {
                            foreach (CObjectRelationInfo ReverseRelationInfo in FieldInfo.ObjectRelations)
                            {
                                if (SelectFirstValuedRelations.Contains(ReverseRelationInfo))
                                {
                                    continue;
                                }
                                // Adding the reverse relation here also makes the outer loop skip
                                // it later.
                                SelectFirstValuedRelations.Add(ReverseRelationInfo);
                                CObjectRelationItemInfo ReverseRelationItemInfo = CProjectHelper.GetDataObject(Row.Table, true).GetSuitableObjectRelationItem(ReverseRelationInfo, Row, false);
                                if (ReverseRelationItemInfo != null)
                                {
                                    // A reverse item is broader when it has more relationed fields
                                    // and includes all of this item's fields. Example: this item
                                    // uses {A} and the reverse item uses {A, B}; since 2 > 1 and
                                    // {A} is contained, this item is set first and then the
                                    // broader one, so the broader values win.
                                    if (ReverseRelationItemInfo.FieldRelations.RelationedFields.Count > RelationItemInfo.FieldRelations.RelationedFields.Count && ReverseRelationItemInfo.FieldRelations.RelationedFields.Contains(RelationItemInfo.FieldRelations.RelationedFields))
                                    {
                                        OverridingRelationByBroadFields = true;
                                        SetObjectRelationDefaultValues(RelationItemInfo, Row, NotCreateRelationFilterItems, SuspendObjectRelations);
                                    }
                                    SetObjectRelationDefaultValues(ReverseRelationItemInfo, Row, NotCreateRelationFilterItems, SuspendObjectRelations);
                                }
                            }
                        }
                    }
                    // When a broader relation already caused this item to be set, it is not set a
                    // second time.
                    if (!OverridingRelationByBroadFields) SetObjectRelationDefaultValues(RelationItemInfo, Row, NotCreateRelationFilterItems, SuspendObjectRelations);
                }
            }
        }

        /// <summary>
        /// A part table qualifies when its table type is the related object and it is not the main
        /// table, unless AllowMainTable. RelationedFields holds the fields on the candidate table's
        /// side and RelationFields the matching fields on the other side.
        /// </summary>
        public bool IsInternalTableUsedInRelation(CPartTableInfo TableInfo, CDataObjectInfo RelationObjectInfo, CFieldInfoList RelationedFields, CFieldInfoList RelationFields, object Data, DataViewRowState RowState, bool AllowMainTable, bool ControlParentTableRelations)
        {
            if (!AllowMainTable && TableInfo.IsMainTable || TableInfo.TableInfo != RelationObjectInfo) return false;
            // With ControlParentTableRelations, every field that links the candidate table to its
            // parent must be among RelationedFields by name; otherwise the table cannot belong to
            // this relation.
            if (ControlParentTableRelations)
            {
                foreach (CFieldInfo FieldInfo in TableInfo.ParentTableFieldRelations.RelationedFields)
                {
                    if (RelationedFields[FieldInfo.Name] == null) return false;
                }
            }
            // When data is given and both sides sit under a top-level parent, the parent row named
            // by the data must exist among the part's rows in RowState.
            if (Data != null && TableInfo.TopLevelParentTableFieldRelations.Count > 0 && (RelationFields[0].Owner as CTableInfo).TopLevelParentTableFieldRelations.Count > 0)
            {
                CFieldInfoList ReferedRelationFields = new CFieldInfoList();
                foreach (CFieldInfo FieldInfo in TableInfo.BottomLevelParentTableFieldRelations.RelationedFields.RealFields)
                {
                    // Each field of the candidate's bottom-level parent link is matched to the
                    // relation field at the same index; a link field outside the relation
                    // disqualifies the table.
                    int i = RelationedFields.RealFields.IndexOf(FieldInfo);
                    if (i == -1) return false;
                    ReferedRelationFields.Add(RelationFields[i]);
                }
                // The condition compares the parent's link fields with the data values of the
                // matched relation fields and is run against the parent table's rows.
                CConditionInfo Condition = CSqlBuilder.GetFieldsDataCondition(TableInfo.BottomLevelParentTableFieldRelations.RelationFields, ReferedRelationFields, Data);
                TDataObject DataObject = (TDataObject)this.Tables[TableInfo.ParentTableInfo];
                DataRow[] Rows = CDataSearch.SelectRows(DataObject.Table, Condition, RowState);
                if (Rows == null || Rows.Length == 0) return false;
            }
            return true;
        }

        public bool IsInternalTableUsedInRelation(CPartTableInfo TableInfo, CDataObjectInfo RelationObjectInfo, CFieldInfoList RelationedFields, CFieldInfoList RelationFields, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            return IsInternalTableUsedInRelation(TableInfo, RelationObjectInfo, RelationedFields, RelationFields, Data, RowState, AllowMainTable, false);
        }

        /// <summary>
        /// Checks every table of the part in PartInfo order and returns the qualifying ones; the
        /// result is never null but may be empty.
        /// </summary>
        public override DataTable[] GetInternalTablesUsedInRelation(CDataObjectInfo RelationObjectInfo, CFieldInfoList RelationedFields, CFieldInfoList RelationFields, object Data, DataViewRowState RowState, bool AllowMainTable, bool ControlParentTableRelations)
        {
            List<DataTable> TableInfos = new List<DataTable>();
            foreach (CPartTableInfo TableInfo in this.PartInfo.Tables)
            {
                if (IsInternalTableUsedInRelation(TableInfo, RelationObjectInfo, RelationedFields, RelationFields, Data, RowState, AllowMainTable, ControlParentTableRelations)) TableInfos.Add(GetDataTable(TableInfo));
            }
            return TableInfos.ToArray();
        }

        /// <summary>
        /// Same as the overload above, without the parent-link name check.
        /// </summary>
        public DataTable[] GetInternalTablesUsedInRelation(CDataObjectInfo RelationObjectInfo, CFieldInfoList RelationedFields, CFieldInfoList RelationFields, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            return GetInternalTablesUsedInRelation(RelationObjectInfo, RelationedFields, RelationFields, Data, RowState, AllowMainTable, false);
        }

        /// <summary>
        /// The relation's fields are passed in swapped order, so that the fields of the related
        /// object, which are the candidate tables' side, arrive as RelationedFields.
        /// </summary>
        public override DataTable[] GetInternalTablesUsedInObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            DataTable[] Result = GetInternalTablesUsedInRelation(RelationItemInfo.RelationObjectInfo, RelationItemInfo.FieldRelations.RelationFields, RelationItemInfo.FieldRelations.RelationedFields, Data, RowState, AllowMainTable);
            // Without data, the parent row cannot be checked, so internal tables are returned only
            // if the item's relationed fields cover enough of the owner table's parent link.
            // Example: with two top-level parent relations and only one parent-link field among
            // the relationed fields, 1 < 2 and an empty array is returned.
            if (Data == null && Result.Length > 0)
            {
                int Code = 0;
                CPartTableInfo TableInfo = RelationItemInfo.Owner as CPartTableInfo;
                foreach (CFieldInfo Field in RelationItemInfo.FieldRelations.RelationedFields)
                {
                    if (TableInfo.ParentTableFieldRelations.RelationedFields.Contains(Field)) Code++;
                }
                if (Code < TableInfo.TopLevelParentTableFieldRelations.Count) return new DataTable[0];
            }
            return Result;
        }

        /// <summary>
        /// Reverse direction: candidates are tables of the item owner's own table type, with the
        /// item's relationed fields as the candidate side and no parent-link name check.
        /// </summary>
        public DataTable[] GetInternalTablesUsedInReverseObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            CPartTableInfo TableInfo = RelationItemInfo.Owner as CPartTableInfo;
            return GetInternalTablesUsedInRelation(TableInfo.TableInfo, RelationItemInfo.FieldRelations.RelationedFields, RelationItemInfo.FieldRelations.RelationFields, Data, RowState, AllowMainTable, false);
        }

        /// <summary>
        /// A part table info is reduced to its underlying table info so that candidates are matched
        /// by table type.
        /// </summary>
        public DataTable[] GetInternalTablesUsedInParentTableRelation(CParentTableFieldRelationInfoList RelationInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            return GetInternalTablesUsedInRelation(RelationInfo.TableInfo is CPartTableInfo ? (RelationInfo.TableInfo as CPartTableInfo).TableInfo : RelationInfo.TableInfo, RelationInfo.RelationedFields, RelationInfo.RelationFields, Data, RowState, AllowMainTable);
        }

        /// <summary>
        /// True when at least one internal table qualifies for the relation; no rows are searched.
        /// </summary>
        public bool InternalTableExistsUsedInObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            return GetInternalTablesUsedInObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable).Length > 0;
        }

        public bool InternalTableExistsUsedInReverseObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            return GetInternalTablesUsedInReverseObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable).Length > 0;
        }

        public bool InternalTableExistsUsedInParentTableRelation(CParentTableFieldRelationInfoList RelationInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            return GetInternalTablesUsedInParentTableRelation(RelationInfo, Data, RowState, AllowMainTable).Length > 0;
        }

        /// <summary>
        /// Returns null when no table qualifies. Otherwise it searches the tables in order with one
        /// condition built from the item and Data and returns the first non-empty result; when none
        /// matches, the last table's search result is returned. InternalTables receives the
        /// qualifying tables in every case.
        /// </summary>
        public DataRow[] FindInInternalTablesUsedInObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable, ref DataTable[] InternalTables)
        {
            InternalTables = GetInternalTablesUsedInObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable);
            if (InternalTables == null || InternalTables.Length == 0) return null;
            DataRow[] Rows = null;
            CConditionInfo Condition = SqlBuilder.GetObjectRelationCondition(RelationItemInfo, Data, false);
            foreach (DataTable i_Table in InternalTables)
            {
                Rows = CDataSearch.SelectRows(i_Table, Condition, RowState);
                if (Rows != null && Rows.Length > 0) break;
            }
            return Rows;
        }

        /// <summary>
        /// Same search, discarding the list of qualifying tables.
        /// </summary>
        public DataRow[] FindInInternalTablesUsedInObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            DataTable[] DataTables = null;
            return FindInInternalTablesUsedInObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable, ref DataTables);
        }

        /// <summary>
        /// Same search as the forward version, but over tables of the owner's type with the reverse
        /// condition; InternalTables receives the qualifying tables.
        /// </summary>
        public DataRow[] FindInInternalTablesUsedInReverseObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable, ref DataTable[] InternalTables)
        {
            InternalTables = GetInternalTablesUsedInReverseObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable);
            if (InternalTables == null || InternalTables.Length == 0) return null;
            DataRow[] Rows = null;
            CConditionInfo Condition = SqlBuilder.GetReverseObjectRelationCondition(RelationItemInfo, Data, false);
            foreach (DataTable i_Table in InternalTables)
            {
                Rows = CDataSearch.SelectRows(i_Table, Condition, RowState);
                if (Rows != null && Rows.Length > 0) break;
            }
            return Rows;
        }

        public DataRow[] FindInInternalTablesUsedInReverseObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            DataTable[] DataTables = null;
            return FindInInternalTablesUsedInReverseObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable, ref DataTables);
        }

        /// <summary>
        /// Same search over tables reached by a parent-table link, with the condition built from
        /// the link fields and Data.
        /// </summary>
        public DataRow[] FindInInternalTablesUsedInParentTableRelation(CParentTableFieldRelationInfoList RelationInfo, object Data, DataViewRowState RowState, bool AllowMainTable, ref DataTable[] InternalTables)
        {
            InternalTables = GetInternalTablesUsedInParentTableRelation(RelationInfo, Data, RowState, AllowMainTable);
            if (InternalTables == null || InternalTables.Length == 0) return null;
            DataRow[] Rows = null;
            CConditionInfo Condition = CSqlBuilder.GetParentTableFieldRelationCondition(RelationInfo, Data);
            foreach (DataTable i_Table in InternalTables)
            {
                Rows = CDataSearch.SelectRows(i_Table, Condition, RowState);
                if (Rows != null && Rows.Length > 0) break;
            }
            return Rows;
        }

        public DataRow[] FindInInternalTablesUsedInParentTableRelation(CParentTableFieldRelationInfoList RelationInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            DataTable[] DataTables = null;
            return FindInInternalTablesUsedInParentTableRelation(RelationInfo, Data, RowState, AllowMainTable, ref DataTables);
        }

        /// <summary>
        /// True only when some qualifying table has a matching row in RowState; a null or empty
        /// search result both count as not found.
        /// </summary>
        public bool ExistsInInternalTablesUsedInObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            DataRow[] Rows = FindInInternalTablesUsedInObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable);
            return Rows != null && Rows.Length > 0;
        }

        /// <summary>
        /// Like the other existence checks, but also hands back the qualifying tables through
        /// InternalTables.
        /// </summary>
        public bool ExistsInInternalTablesUsedInReverseObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable, ref DataTable[] InternalTables)
        {
            DataRow[] Rows = FindInInternalTablesUsedInReverseObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable, ref InternalTables);
            return Rows != null && Rows.Length > 0;
        }

        public bool ExistsInInternalTablesUsedInReverseObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            DataTable[] DataTables = null;
            return ExistsInInternalTablesUsedInReverseObjectRelation(RelationItemInfo, Data, RowState, AllowMainTable, ref DataTables);
        }

        public bool ExistsInInternalTablesUsedInParentTableRelation(CParentTableFieldRelationInfoList RelationInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            DataRow[] Rows = FindInInternalTablesUsedInParentTableRelation(RelationInfo, Data, RowState, AllowMainTable);
            return Rows != null && Rows.Length > 0;
        }
    }
}
