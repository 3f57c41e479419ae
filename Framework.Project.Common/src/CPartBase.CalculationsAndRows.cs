/*
 * Works with a part's internal tables through their relation metadata. It finds the rows that
 * point at a given row, pushes changed or cleared field values into the related rows, recalculates
 * row values and summary fields, looks up tables, columns, relations and parent or child rows, and
 * assigns virtual auto-increment values. Relation methods turn a row's field values into a
 * CConditionInfo with CSqlBuilder.GetFieldsDataCondition, then run it on each table with
 * CDataSearch.SelectRows. Summary entry points check SummariesSuspended, choose the matching
 * CFieldSummaryInfo entries and find the summary rows, and a per-summary-row overload gathers the
 * detail rows and writes the aggregate. Shared state read or changed here includes Tables,
 * ColumnChangeSuspended, SummariesSuspended, State and the main table's saved position.
 */
using System;
using System.Collections.Generic;
using Framework.Data;
using Framework.Project.Data;
using Framework.Project.Info;
using System.Data;
using System.Reflection;
using Framework.Utils;
using Framework.Caching;
using Framework.IO;

namespace Framework.Project.Common
{
    public abstract partial class CPartBase<TDataObject> : CPartBase
        where TDataObject : CDataObjectBase, new()
    {
        #region Relations
        
        /// <summary>
        /// Collects the distinct rows, across every table, that reference Data through an object
        /// relation aimed at TableInfo, ignoring relation items marked NoControl. The condition is
        /// built from Data's current field values, and the item's SqlCondition is added as an extra
        /// expression when present. The result may be an empty array, but it is null for a detached
        /// row, so callers must handle both.
        /// </summary>
        public DataRow[] GetUsedDataRows(CPartTableInfo TableInfo, object Data, bool ChildRows)
        {
            // A detached row belongs to no table, so no stored row can reference it yet.
            if (CDataHelper.GetDataRow(Data).RowState == DataRowState.Detached) return null;

            CList<DataRow> Rows = new CList<DataRow>();
            foreach (TDataObject Table in Tables)
                foreach (CObjectRelationInfo ObjectRelation in Table.ObjectInfo.ObjectRelations)
                    foreach (CObjectRelationItemInfo ObjectRelationItem in ObjectRelation.Items)
                        if (ObjectRelationItem.RelationControlType != CRelationControlType.NoControl && IsInternalTableUsedInRelation(TableInfo, ObjectRelationItem.RelationObjectInfo,
                            ObjectRelationItem.FieldRelations.RelationFields, ObjectRelationItem.FieldRelations.RelationedFields, null,
                            DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent | DataViewRowState.ModifiedOriginal, true, false))
                        {
                            // With ChildRows false, a relation whose fields match exactly the
                            // child table's link to its parent (same count, all names contained)
                            // is skipped, so ordinary child rows of TableInfo are not reported as
                            // using it.
                            if (!ChildRows)
                            {
                                CTableInfo RelationTableInfo = null;
                                CPartTableInfo ChildTableInfo = Table.ObjectInfo as CPartTableInfo;
                                // IsChildOf fills RelationTableInfo through the ref argument; it
                                // is only read inside this branch.
                                if (ChildTableInfo.IsChildOf(TableInfo, ref RelationTableInfo))
                                    if (RelationTableInfo.ParentTableFieldRelations.RelationFields.Count == ObjectRelationItem.FieldRelations.RelationFields.Count && RelationTableInfo.ParentTableFieldRelations.RelationFields.Contains(ObjectRelationItem.FieldRelations.RelationFields.FieldNames))
                                        continue;
                            }

                            // RelationedFields are the columns searched in Table, and
                            // RelationFields supply the values taken from Data.
                            CConditionInfo Condition = CSqlBuilder.GetFieldsDataCondition(ObjectRelationItem.FieldRelations.RelationedFields, ObjectRelationItem.FieldRelations.RelationFields, Data);
                            if (!string.IsNullOrEmpty(ObjectRelationItem.SqlCondition))
                                CConditionItemInfo.Create(Condition, CConditionItemType.Expression, null, ObjectRelationItem.SqlCondition);

                            DataRow[] ObjectRelationItemRows = CDataSearch.SelectRows(Table.Table, Condition);
                            // AddRangeIfNotContains keeps a single copy of a row that matches more
                            // than one relation item.
                            if (ObjectRelationItemRows != null && ObjectRelationItemRows.Length > 0) Rows.AddRangeIfNotContains(ObjectRelationItemRows);
                        }
            return Rows.ToArray();
        }

        /// <summary>
        /// Entry point for propagating a change in Data to related rows in every table. Unlike
        /// GetUsedDataRows it also processes NoControl items. With FieldInfo null every relation
        /// item aimed at TableInfo is processed, which lets the per-row step delete or clear
        /// dependents. With FieldInfo set, only items where that field is a relation field or a
        /// field-selection source are processed.
        /// </summary>
        public void ControlInternalRelationedTablesAndSetChangedValues(CPartTableInfo TableInfo, object Data, CPartFieldInfo FieldInfo, object Value)
        {
            if (CDataHelper.GetDataRow(Data).RowState == DataRowState.Detached) return;
            
            foreach (TDataObject Table in Tables)
                foreach (CObjectRelationInfo ObjectRelation in Table.ObjectInfo.ObjectRelations)
                    foreach (CObjectRelationItemInfo ObjectRelationItem in ObjectRelation.Items)
                        if (IsInternalTableUsedInRelation(TableInfo, ObjectRelationItem.RelationObjectInfo,
                            ObjectRelationItem.FieldRelations.RelationFields, ObjectRelationItem.FieldRelations.RelationedFields, null,
                            DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent | DataViewRowState.ModifiedOriginal, true, false))
                            if (FieldInfo == null || FieldInfo != null && (ObjectRelationItem.FieldRelations.RelationFields[FieldInfo.Name] != null || ObjectRelationItem.FieldSelections.SourceFields[FieldInfo.Name] != null))
                                ControlInternalRelationedTablesAndSetChangedValues(Table, ObjectRelationItem, Data, FieldInfo, Value, false);
        }
        
        /// <summary>
        /// Updates the rows of Table that match Data through one relation item. Rows are chosen by
        /// Data's values and the optional SqlCondition. Each matching row is then deleted, emptied,
        /// given the new Value in its relationed field, or given Value in the selected target
        /// fields. When SetEmptyValues is true, the relationed field is not written and only the
        /// relation target fields are set in empty mode.
        /// </summary>
        public void ControlInternalRelationedTablesAndSetChangedValues(TDataObject Table, CObjectRelationItemInfo RelationItemInfo, object Data, CPartFieldInfo FieldInfo, object Value, bool SetEmptyValues)
        {
            CConditionInfo Condition = CSqlBuilder.GetFieldsDataCondition(RelationItemInfo.FieldRelations.RelationedFields, RelationItemInfo.FieldRelations.RelationFields, Data);

            CObjectRelationItemFieldRelationInfo FieldRelationInfo = FieldInfo != null ? RelationItemInfo.FieldRelations.GetByRelationFieldName(FieldInfo.Name) : null;

            // IsOwnerRelation is true when the changed field has its own relation item back to the
            // table that owns RelationItemInfo, using the same set of fields, meaning the field
            // itself selects the linked record.
            bool IsOwnerRelation = false;
            if (!SetEmptyValues && FieldInfo != null)
                foreach (CObjectRelationInfo ObjectRelation in FieldInfo.ObjectRelations)
                {
                    foreach (CObjectRelationItemInfo OwnerRelationItem in ObjectRelation.Items)
                        if (OwnerRelationItem.RelationObjectInfo == (RelationItemInfo.Owner as CPartTableInfo).TableInfo && OwnerRelationItem.FieldRelations.RelationedFields.Count == RelationItemInfo.FieldRelations.RelationFields.Count &&
                            OwnerRelationItem.FieldRelations.RelationedFields.Contains(RelationItemInfo.FieldRelations.RelationFields.FieldNames))
                        {
                            // For an owner relation, a recursive pass with SetEmptyValues true
                            // runs first and clears the target fields of matching rows before this
                            // pass writes the new values.
                            ControlInternalRelationedTablesAndSetChangedValues(Table, RelationItemInfo, Data, FieldInfo, Value, true);
                            IsOwnerRelation = true;
                            break;
                        }
                    if (IsOwnerRelation) break;
                }

            // For an owner relation the condition item on the relationed field is compared with
            // the new Value instead of the value read from Data.
            if (FieldInfo != null && FieldRelationInfo != null && IsOwnerRelation)
                foreach (CConditionItemInfo ConditionItem in Condition.GetByFieldName(FieldRelationInfo.RelationedFieldInfo.Name))
                    ConditionItem.Value = Value;

            if (!string.IsNullOrEmpty(RelationItemInfo.SqlCondition))
                CConditionItemInfo.Create(Condition, CConditionItemType.Expression, null, RelationItemInfo.SqlCondition);

            CDataObjectBase RelationTable = CProjectHelper.GetDataObject(Table.Table, true);
            DataRow[] RelationTableRows = CDataSearch.SelectRows(Table.Table, Condition);
            if (RelationTableRows != null && RelationTableRows.Length > 0)
            {
                foreach (DataRow RelationTableRow in RelationTableRows)
                {
                    // Per-row cascade: a removal (FieldInfo null) deletes the row when the item
                    // asks for it, or else empties it. A row with any empty relationed field is
                    // emptied. A field mapped through FieldRelations and not part of a
                    // parent/child link is written directly. Any other field is copied into the
                    // selected target fields.
                    if (FieldInfo == null && RelationItemInfo.DeleteRowIfRelationedRowDeleted)
                        RelationTableRow.Delete();
                    else
                        if (FieldInfo == null || CProjectDataHelper.IsAnyFieldEmpty(RelationItemInfo.FieldRelations.RelationedFields, RelationTableRow))
                            RelationTable.SetObjectRelationItemRelationedAndTargetFieldsEmptyValues(RelationItemInfo, RelationTableRow);
                        else
                            if (FieldRelationInfo != null && !FieldRelationInfo.RelationedFieldInfo.IsUsedInParentOrChildTableFieldRelation)
                            {
                                if (!SetEmptyValues)
                                {
                                    // The flag is raised only around this single write and
                                    // restored in finally, so an exception from SetData cannot
                                    // leave it changed and nested calls keep the caller's setting.
                                    bool ColumnChangeSuspendedOld = ColumnChangeSuspended;
                                    ColumnChangeSuspended = true;
                                    try
                                    {
                                        CDataHelper.SetData(RelationTableRow, FieldRelationInfo.RelationedFieldInfo.Name, Value, true);
                                    }
                                    finally
                                    {
                                        ColumnChangeSuspended = ColumnChangeSuspendedOld;
                                    }
                                
                                }
                                // Target fields are refreshed from Data's row only in empty mode
                                // or for an owner relation; a plain relationed-field update leaves
                                // them as they are.
                                if (SetEmptyValues || IsOwnerRelation) RelationTable.SetObjectRelationTargetFieldsValues(RelationItemInfo, CDataHelper.GetDataRow(Data), RelationTableRow, SetEmptyValues);
                            }
                            else
                            {
                                // FieldInfo is non-null here because the null case is handled
                                // above. Only targets that react to source changes or are visual
                                // get Value, and fields used in a parent/child link are never
                                // overwritten.
                                CObjectRelationItemFieldSelectionInfo[] RelationItemFieldSelections = RelationItemInfo.FieldSelections.GetListBySourceFieldName(FieldInfo.Name);
                                if (RelationItemFieldSelections != null)
                                    foreach (CObjectRelationItemFieldSelectionInfo RelationItemFieldSelection in RelationItemFieldSelections)
                                        if ((RelationItemFieldSelection.SetSourceFieldChange || RelationItemFieldSelection.TargetFieldInfo.Visual) && !RelationItemFieldSelection.TargetFieldInfo.IsUsedInParentOrChildTableFieldRelation)
                                            CDataHelper.SetData(RelationTableRow, RelationItemFieldSelection.TargetFieldInfo.Name, Value, true);
                            }
                }
            }
        }

        #endregion
        
        #region Calculate Rows
        
        /// <summary>
        /// Row-level calculation only; summaries are left for CalculateAllSummaries.
        /// </summary>
        public void CalculateAllRows()
        {
            foreach (TDataObject d in Tables)
                d.CalculateAllRows();
        }

        /// <summary>
        /// Recalculates the table's rows before its dependent summaries, so the summaries read the
        /// fresh row values.
        /// </summary>
        public void CalculateAll(TDataObject Table, bool FilterReadOnly, bool ReadOnly)
        {
            Table.CalculateAllRows(FilterReadOnly, ReadOnly);
            CalculateAllSummaries(Table);
        }

        /// <summary>
        /// Uses true for both read-only arguments.
        /// </summary>
        public void CalculateAll(TDataObject Table)
        {
            CalculateAll(Table, true, true);
        }

        /// <summary>
        /// Rows of every table are calculated before any summary, so summaries reading other tables
        /// see computed values.
        /// </summary>
        public void CalculateAll()
        {
            CalculateAllRows();
            CalculateAllSummaries();
        }
        
        #endregion
              
        #region Summaries
            
        /// <summary>
        /// Aggregates SummaryInfo.FieldInfo over Rows, counting only rows that pass the summary
        /// condition. A null value counts as 0 and still increases RowCount, so it lowers an
        /// average and can become the Min or Max. For example, values 3, null and 5 give Sum 8,
        /// Count 3 and Average 2.666…. Empty input yields 0 for every type. Rows must not be null
        /// because Length is read.
        /// </summary>
        public object CalculateSummary(CFieldSummaryInfo SummaryInfo, DataRow[] Rows, object SummaryRow)
        {
            int RowCount = 0;
            double Sum = 0;
            if (Rows.Length > 0)
            {
                // The data object of the first row's table evaluates the condition for every row,
                // so all rows are expected to come from one table.
                CDataObjectBase Table = CProjectHelper.GetDataObject(Rows[0].Table, true);
                foreach (DataRow Row in Rows)
                {
                    // The condition can refer to both the detail row and the summary row.
                    if (SummaryInfo.HasCondition && !Table.ControlCondition(SummaryInfo.Condition, Row, SummaryRow)) continue;

                    RowCount++;

                    double dValue = 0;
                    if (!CUtils.IsNull(Row[SummaryInfo.FieldInfo.Name]))
                        dValue = (double)Convert.ChangeType(Row[SummaryInfo.FieldInfo.Name], typeof(double));

                    if (SummaryInfo.SummaryType == CSummaryItemType.Sum || SummaryInfo.SummaryType == CSummaryItemType.Average)
                        Sum += dValue;
                    else if (SummaryInfo.SummaryType == CSummaryItemType.Min || SummaryInfo.SummaryType == CSummaryItemType.Max)
                    {
                        // The first counted row seeds the Min/Max value; later rows replace it
                        // only when smaller or larger.
                        if (RowCount == 1)
                            Sum = dValue;
                        else
                        {
                            if (SummaryInfo.SummaryType == CSummaryItemType.Min && dValue < Sum ||
                                SummaryInfo.SummaryType == CSummaryItemType.Max && dValue > Sum)
                                Sum = dValue;
                        }
                    }
                }
            }
            // Average divides only when RowCount > 0, which avoids division by zero. For an
            // integer source field the result is truncated: values 2 and 3 give 2.5 and then 2.
            if (SummaryInfo.SummaryType == CSummaryItemType.Count)
                Sum = RowCount;
            else
                if (SummaryInfo.SummaryType == CSummaryItemType.Average)
                    if (RowCount > 0)
                    {
                        Sum = Sum / RowCount;
                        if (SummaryInfo.FieldInfo.IsInteger)
                            Sum = Math.Truncate(Sum);
                    }
            // Converting the double to an integral summary type rounds to the nearest value, with
            // ties to even, so 2.5 becomes 2 and 3.5 becomes 4.
            return Convert.ChangeType(Sum, SummaryInfo.SummaryFieldInfo.SystemType);
        }

        /// <summary>
        /// Recomputes one summary row. It selects the detail rows linked to SummaryRow, adds Row
        /// when it is detached, and removes ExcludedRows before storing the aggregate in the
        /// summary field. A detached Row is not yet in its table, so the search cannot find it.
        /// Excluded rows let a caller leave out rows that are still present, for example during
        /// removal.
        /// </summary>
        public void CalculateSummary(CFieldSummaryInfo SummaryInfo, DataRow Row, object SummaryRow, params DataRow[] ExcludedRows)
        {
            CDataObjectBase Table = Tables[SummaryInfo.TableInfo.TableIndex];
            CConditionInfo RelationedCondition = CSqlBuilder.GetFieldsDataCondition(SummaryInfo.FieldRelations.RelationedFields, SummaryInfo.FieldRelations.RelationFields, SummaryRow);
            DataRow[] Rows = CDataSearch.SelectRows(Table.Table, RelationedCondition);
            // SelectRows can return null, and the aggregate overload reads Rows.Length.
            if (Rows == null) Rows = new DataRow[0];

            if ((Row != null && Row.RowState == DataRowState.Detached) || (ExcludedRows != null && ExcludedRows.Length > 0))
            {
                List<DataRow> RowList = new List<DataRow>(Rows);
                if (Row != null && Row.RowState == DataRowState.Detached) RowList.Add(Row);
                if (ExcludedRows != null)
                    foreach (DataRow ExcludedRow in ExcludedRows)
                        RowList.Remove(ExcludedRow);
                Rows = RowList.ToArray();
            }
            
            CDataHelper.SetData(SummaryRow, SummaryInfo.SummaryFieldInfo.Name, CalculateSummary(SummaryInfo, Rows, SummaryRow), true);
        }

        public void CalculateSummary(CFieldSummaryInfo SummaryInfo, DataRow Row, params DataRow[] ExcludedRows)
        {
            // None and Custom are not computed from rows here, so they are skipped.
            if (SummaryInfo.SummaryType == CSummaryItemType.None || SummaryInfo.SummaryType == CSummaryItemType.Custom) return;
            // Table is not used below; SummaryTable holds the rows that receive the aggregate.
            CDataObjectBase Table = Tables[SummaryInfo.TableInfo.TableIndex];
            CDataObjectBase SummaryTable = Tables[SummaryInfo.SummaryTableInfo.TableIndex];
            // The argument order is the reverse of the per-summary-row overload: here the detail
            // Row supplies values to find its summary rows.
            CConditionInfo Condition = CSqlBuilder.GetFieldsDataCondition(SummaryInfo.FieldRelations.RelationFields, SummaryInfo.FieldRelations.RelationedFields, Row);
            DataRow[] SummaryRows = CDataSearch.SelectRows(SummaryTable.Table, Condition);
            if (SummaryRows == null || SummaryRows.Length == 0) return;

            // Positions are saved only in the Normal state and only when not already saved, and
            // they are restored in finally only when this call saved them, so an outer save is
            // left alone.
            bool PositionSavedOldValue = false;
            if (State == CPartState.Normal && !MainTable.PositionSaved)
            {
                SavePositions();
                PositionSavedOldValue = true;
            }
            try
            {
                foreach (DataRow SummaryRow in SummaryRows)
                    CalculateSummary(SummaryInfo, Row, SummaryRow, ExcludedRows);
            }
            finally
            {
                if (PositionSavedOldValue) LoadPositions();
            }
        }

        /// <summary>
        /// SummaryType None is a wildcard that selects every summary of the table. All work is
        /// skipped while summaries are suspended.
        /// </summary>
        public void CalculateSummaries(CPartTableInfo TableInfo, DataRow Row, CSummaryItemType SummaryType, params DataRow[] ExcludedRows)
        {
            if (SummariesSuspended) return;
            foreach (CFieldSummaryInfo SummaryInfo in TableInfo.FieldSummaries)
                if (SummaryType == CSummaryItemType.None || SummaryType == SummaryInfo.SummaryType)
                    CalculateSummary(SummaryInfo, Row, ExcludedRows);
        }
        
        public void CalculateSummaries(CPartTableInfo TableInfo, DataRow Row, params DataRow[] ExcludedRows)
        {
            // None selects all summary types.
            CalculateSummaries(TableInfo, Row, CSummaryItemType.None, ExcludedRows);
        }
        
        /// <summary>
        /// Recomputes the summaries that are stored in rows of this table, with SummaryRow as the
        /// receiving row.
        /// </summary>
        public void CalculateDependentSummaries(CPartTableInfo TableInfo, DataRow SummaryRow)
        {
            foreach (CFieldSummaryInfo SummaryInfo in TableInfo.DependentFieldSummaries)
                CalculateSummary(SummaryInfo, null, (object)SummaryRow, null);
        }

        /// <summary>
        /// Only rows visible in the table's DefaultView are recalculated, and tables without
        /// dependent summaries are skipped.
        /// </summary>
        public void CalculateAllSummaries(TDataObject Table)
        {
            CPartTableInfo TableInfo = Table.ObjectInfo as CPartTableInfo;
            if (TableInfo.DependentFieldSummaries.Count > 0)
            {
                foreach (DataRowView rv in Table.DefaultView)
                    CalculateDependentSummaries(TableInfo, rv.Row);
            }
        }

        public void CalculateAllSummaries()
        {
            foreach (TDataObject Table in Tables)
                CalculateAllSummaries(Table);
        }

        /// <summary>
        /// When the field name appears in a summary's condition expression, a change can move rows
        /// in or out of that summary, so the summarized field's summaries are recalculated.
        /// </summary>
        public void ControlSummaryConditionDependency(CPartFieldInfo FieldInfo, DataRow Row)
        {
            if (SummariesSuspended) return;
            foreach (CFieldSummaryInfo FieldSummaryInfo in FieldInfo.Owner.FieldSummaries)
            {
                if (FieldSummaryInfo.HasCondition && Utils.CUtils.IsInExpression(FieldSummaryInfo.Condition.Expression, FieldInfo.Name))
                    ControlSummaryDependency(FieldSummaryInfo.FieldInfo as CPartFieldInfo, Row);
            }
        }

        public void ControlSummaryDependency(CPartFieldInfo FieldInfo, DataRow Row)
        {
            // Fields of the main table are never treated as summary sources here.
            if (SummariesSuspended || FieldInfo.Owner.IsMainTable) return;
            foreach (CFieldSummaryInfo FieldSummaryInfo in FieldInfo.Owner.FieldSummaries)
                if (FieldSummaryInfo.FieldInfo == FieldInfo)
                    CalculateSummary(FieldSummaryInfo, Row);
        }

        /// <summary>
        /// Recalculates the summaries whose link fields include FieldInfo, optionally filtered by
        /// type. Detached rows are ignored because they cannot be linked yet.
        /// </summary>
        public void ControlSummaryRelationedFieldDependency(CPartTableInfo TableInfo, DataRow Row, CSummaryItemType SummaryType, CPartFieldInfo FieldInfo, bool EndEdit, params DataRow[] ExcludedRows)
        {
            if (SummariesSuspended || Row.RowState == DataRowState.Detached) return;
            foreach (CFieldSummaryInfo FieldSummaryInfo in TableInfo.FieldSummaries)
                if ((SummaryType == CSummaryItemType.None || SummaryType == FieldSummaryInfo.SummaryType) && FieldSummaryInfo.FieldRelations.RelationedFields.Contains(FieldInfo))
                {
                    // EndEdit commits the row's pending edit before its values are used to find
                    // the summary rows.
                    if (EndEdit) Row.EndEdit();
                    CalculateSummary(FieldSummaryInfo, Row, ExcludedRows);
                }
        }

        /// <summary>
        /// Covers the three ways a field change can affect summaries: a changed link field, a
        /// change to a field named in a condition, and a change to the summarized value itself.
        /// </summary>
        public void ControlAllSummaryDependency(CPartFieldInfo FieldInfo, DataRow Row)
        {
            if (SummariesSuspended) return;
            ControlSummaryRelationedFieldDependency(FieldInfo.Owner, Row, CSummaryItemType.None, FieldInfo, true);
            ControlSummaryConditionDependency(FieldInfo, Row);
            ControlSummaryDependency(FieldInfo, Row);
        }

        #endregion

        #region General Methods

        /// <summary>
        /// The data object is found by the table info's TableIndex position in Tables.
        /// </summary>
        public DataTable GetDataTable(CPartTableInfo TableInfo)
        {
            CDataObjectBase Table = Tables[TableInfo.TableIndex];
            return Table.Table;
        }

        /// <summary>
        /// Finds the column whose extended property holds this exact field info, scanning all
        /// columns; returns null when none matches.
        /// </summary>
        public DataColumn GetDataColumn(CPartFieldInfo FieldInfo)
        {
            DataTable Table = GetDataTable(FieldInfo.Owner);
            foreach (DataColumn Column in Table.Columns)
                if (Column.ExtendedProperties[CProjectDataHelper.FieldInfoPropertyName].Equals(FieldInfo))
                    return Column;
            return null;
        }

        /// <summary>
        /// Matches by reference against the table info stored in each relation's extended
        /// properties; returns null when none matches.
        /// </summary>
        public DataRelation GetDataRelation(CPartTableInfo ChildTableInfo)
        {
            foreach (DataRelation Rel in Data.Relations)
                if (Rel.ExtendedProperties[CProjectDataHelper.DataObjectInfoPropertyName] == ChildTableInfo)
                    return Rel;
            return null;
        }

        public DataRelation GetDataRelation(string ChildTableName)
        {
            return GetDataRelation((CPartTableInfo)PartInfo.Tables[ChildTableName]);
        }

        /// <summary>
        /// Returns null for the main table and throws CProjectException, naming the part and table,
        /// when no parent links are defined. Any exception while reading the parent row is
        /// swallowed, and the active row of the parent table's data object is returned instead.
        /// </summary>
        public DataRow GetParentRow(CPartTableInfo TableInfo, DataRow Row, DataRowVersion Version)
        {
            if (TableInfo.IsMainTable) return null;
            if (TableInfo.ParentTableFieldRelations.Count == 0) throw new CProjectException(
                "Üst veri satırı alınmak istenen satırın tablosuna ait üst tablo bağlantıları yapılmamış !" + Environment.NewLine +
                "PartName = " + PartName + Environment.NewLine +
                "PartTableName = " + TableInfo.Name);
            try
            {
                return CDataHelper.GetParentRow(Row, Version);
            }
            catch
            {
                CDataObjectBase MainTable = Tables[TableInfo.ParentTableInfo.TableIndex];
                return MainTable.ActiveRowView.Row;
            }
        }

        public DataRow GetParentRow(CPartTableInfo TableInfo, DataRow Row)
        {
            return GetParentRow(TableInfo, Row, DataRowVersion.Default);
        }

        /// <summary>
        /// The table info is read from the row's own table.
        /// </summary>
        public DataRow GetParentRow(DataRow Row, DataRowVersion Version)
        {
            return GetParentRow(CProjectDataHelper.GetPartTableInfo(Row.Table), Row, Version);
        }

        public DataRow GetParentRow(DataRow Row)
        {
            return GetParentRow(Row, DataRowVersion.Default);
        }
        
        /// <summary>
        /// Throws CProjectException, naming the part and table, when the table has no child tables
        /// defined; otherwise DataRow.GetChildRows follows the relation.
        /// </summary>
        public DataRow[] GetChildRows(CPartTableInfo TableInfo, DataRow Row, DataRelation Relation)
        {
            if (TableInfo.ChildTables.Count == 0) throw new CProjectException(
                "Alt veri satırları alınmak istenen satırın tablosuna ait alt tablo tanımı bulunamadı !" + Environment.NewLine +
                "PartName = " + PartName + Environment.NewLine +
                "PartTableName = " + TableInfo.Name);
            return Row.GetChildRows(Relation);
        }

        public DataRow[] GetChildRows(CPartTableInfo TableInfo, DataRow Row, CPartTableInfo ChildTableInfo)
        {
            // The relation is found by GetDataRelation and can be null when no relation refers to
            // the child table info.
            return GetChildRows(TableInfo, Row, GetDataRelation(ChildTableInfo));
        }

        public DataRow[] GetChildRows(CPartTableInfo TableInfo, DataRow Row, string ChildTableName)
        {
            return GetChildRows(TableInfo, Row, (CPartTableInfo)PartInfo.Tables[ChildTableName]);
        }

        /// <summary>
        /// The table info is read from the row's own table.
        /// </summary>
        public DataRow[] GetChildRows(DataRow Row, DataRelation Relation)
        {
            return GetChildRows(CProjectDataHelper.GetPartTableInfo(Row.Table), Row, Relation);
        }

        public DataRow[] GetChildRows(DataRow Row, CPartTableInfo ChildTableInfo)
        {
            return GetChildRows(Row, GetDataRelation(ChildTableInfo));
        }

        public DataRow[] GetChildRows(DataRow Row, string ChildTableName)
        {
            return GetChildRows(Row, (CPartTableInfo)PartInfo.Tables[ChildTableName]);
        }
        
        #endregion

        #region Virtual Fields

        /// <summary>
        /// Only tables with an active view are processed, but it is each table's DefaultView that
        /// is scanned.
        /// </summary>
        public void SetVirtualAutoIncrementFields(bool ControlTable, bool IfExists)
        {
            foreach (TDataObject dObj in Tables)
                if (dObj.ActiveView != null)
                {
                    CPartTableInfo ti = dObj.ObjectInfo as CPartTableInfo;
                    SetVirtualAutoIncrementFields(ti, dObj.DefaultView, ControlTable, IfExists);
                }
        }

        public void SetVirtualAutoIncrementFields(CPartTableInfo TableInfo, DataView View, bool ControlTable, bool IfExists)
        {
            // Fields whose table info refuses a value through CanSetVirtualAutoIncrementValue are
            // skipped.
            foreach (CPartFieldInfo fi in TableInfo.VirtualAutoIncrementFields)
                if (TableInfo.CanSetVirtualAutoIncrementValue(fi))
                    SetVirtualAutoIncrementFields(fi, View, ControlTable, IfExists);
        }

        /// <summary>
        /// Only Added or Detached rows receive values, so rows already stored keep theirs.
        /// </summary>
        public void SetVirtualAutoIncrementFields(CPartFieldInfo FieldInfo, DataView View, bool ControlTable, bool IfExists)
        {
            foreach (DataRowView Row in View)
                if (Row.Row.RowState == DataRowState.Added || Row.Row.RowState == DataRowState.Detached)
                    SetVirtualAutoIncrementField(FieldInfo, Row.Row, ControlTable, IfExists);
        }

        #endregion
    }
}
