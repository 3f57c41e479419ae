/*
 * Row-level operations for a part whose data lives in one DataSet, Data, with one data object per
 * table in Tables. Most methods loop over every table object: collecting errors, ending edits,
 * saving positions, setting access levels and copying. Import and CopyData clear and refill Data
 * while integration or all processing is suspended, then recompute virtual auto-increment values
 * and mark the part modified. CopyRow copies a row and then, recursively, its copyable child rows,
 * with State set to CopyingRow for the whole copy. A stack of DataSet snapshots gives undo:
 * SaveToDataHistory pushes, RestoreFromDataHistory pops and merges, and AcceptChanges drops the
 * top entry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;

using Framework;
using Framework.Utils;
using Framework.Data;
using Framework.Data.Sql;
using Framework.IO;
using Framework.Caching;

using Framework.Project.Info;
using Framework.Project.Info.Loader.Factory;
using Framework.Project.Info.Loader.Wcf;
using Framework.Project.Data;

namespace Framework.Project.Common
{
    public abstract partial class CPartBase<TDataObject> : CPartBase
        where TDataObject : CDataObjectBase, new()
    {
        #region SetParentTableFieldRelationValues

        /// <summary>
        /// Fills the relation fields of a child row from its parent row. The table info is looked
        /// up from the row's own table, and rows of the main table are left untouched.
        /// </summary>
        public void SetParentTableFieldRelationValues(DataRow Row)
        {
            CPartTableInfo TableInfo = CProjectDataHelper.GetPartTableInfo(Row.Table);
            if (TableInfo.IsMainTable)
                return;

            SetParentTableFieldRelationValues(TableInfo, Row);
        }

        /// <summary>
        /// Copies each parent relation field into the row. The parent comes from GetParentRow. When
        /// that gives null, the parent table's active row view is used instead, so a child added
        /// under the current parent takes that parent's values. With no parent either way, the row
        /// is left unchanged.
        /// </summary>
        public void SetParentTableFieldRelationValues(CPartTableInfo TableInfo, DataRow Row)
        {
            if (TableInfo.ParentTableFieldRelations.Count == 0)
                return;

            DataRow ParentRow = GetParentRow(TableInfo, Row);
            if (ParentRow == null)
            {
                TDataObject ParentTable = Tables[TableInfo.ParentTableInfo.TableIndex];
                ParentRow = ParentTable.ActiveRowView != null ? ParentTable.ActiveRowView.Row : null;
                // A detached active parent row has not yet been added to its table, so editing on
                // the parent table is ended before the child reads the parent's values.
                if ((ParentRow != null) && (ParentRow.RowState == DataRowState.Detached))
                {
                    ParentTable = Tables[TableInfo.ParentTableInfo.TableIndex];
                    ParentTable.EndEdit();
                }
            }

            if (ParentRow != null)
            {
                // RelationFieldInfo names the parent column and RelationedFieldInfo names the
                // child column. The parent's Default version is requested, which for a row still
                // under edit is its proposed value.
                foreach (CParentTableFieldRelationInfo FieldRelationInfo in TableInfo.ParentTableFieldRelations)
                    CDataHelper.SetData(Row,
                        FieldRelationInfo.RelationedFieldInfo.Name,
                        CDataHelper.GetData(ParentRow, 
                            FieldRelationInfo.RelationFieldInfo.Name, DataRowVersion.Default), true);
            }
        }

        #endregion

        #region GetLastError, ResetLastError

        /// <summary>
        /// Joins the part's own LastError with each table's error, putting a line break only
        /// between two non-empty pieces. Example: a part error "A" with table errors "" and "B"
        /// first stays "A", because the first table adds nothing, and then becomes "A", a newline,
        /// and "B".
        /// </summary>
        public string GetLastError()
        {
            string Result = LastError;
            foreach (TDataObject TableData in Tables)
            {
                if (!String.IsNullOrEmpty(Result) && (!String.IsNullOrEmpty(TableData.LastError)))
                    Result += Environment.NewLine;
                Result += TableData.LastError;
            }
            return Result;
        }

        /// <summary>
        /// Clears the part's error and every table's error, so that GetLastError afterwards shows
        /// only new failures. CheckRow calls this first.
        /// </summary>
        public void ResetLastError()
        {
            FLastError = "";

            foreach (TDataObject TableData in Tables)
                TableData.ResetLastError();
        }

        #endregion

        #region EndEdit

        /// <summary>
        /// Runs SynchronizedEndEditAllTables through CUtils.SynchronizeMethod rather than calling
        /// it directly. SaveToDataHistory calls this before taking a snapshot, so open edits are
        /// included in the copy.
        /// </summary>
        public void EndEditAllTables()
        {
            CUtils.SynchronizeMethod(new MethodInvoker(SynchronizedEndEditAllTables));
        }

        protected void SynchronizedEndEditAllTables()
        {
            foreach (TDataObject TableData in Tables)
                TableData.EndEditView();
        }

        #endregion

        #region Export, Import

        /// <summary>
        /// Writes only the data as XML, without a schema, so Import can read it back into the
        /// existing table structure.
        /// </summary>
        public void Export(Stream Stream)
        {
            Data.WriteXml(Stream, XmlWriteMode.IgnoreSchema);
        }

        /// <summary>
        /// File.Create overwrites an existing file. The stream is closed when the export finishes
        /// or throws.
        /// </summary>
        public void Export(string FileName)
        {
            using (FileStream Stream = File.Create(FileName))
            {
                Export(Stream);
            }
        }

        /// <summary>
        /// Replaces all data with the XML from the stream. Integration is suspended while the data
        /// is cleared, read and patched. The finally block resumes integration and calls
        /// SetAllModified(RealData) on both success and failure. The main table must end up with at
        /// least one visible row, otherwise a CProjectException is thrown.
        /// </summary>
        public void Import(Stream Stream)
        {
            try
            {
                SuspendIntegration();
                try
                {
                    Data.Clear();
                    // IgnoreSchema skips any inline schema, so data whose tables or columns Data
                    // does not already have is not loaded.
                    Data.ReadXml(Stream, XmlReadMode.IgnoreSchema);

                    DataRowView DataRowView;
                    if (MainTable.ActiveView.Count == 0)
                        throw new CProjectException("Yüklenen veri içerisinde bölüme ait ana tablo içerisinde kayıt bulunamadı !");

                    if (RealData)
                    {
                        // For real data the virtual auto-increment counters are reset first, then
                        // the fields are assigned again for the imported rows.
                        ResetVirtualAutoIncrementFieldCurrentValues();
                        SetVirtualAutoIncrementFields(true, true);

                        // Main table default values are applied to every visible main row.
                        foreach (DataRowView DataRowViewItem in MainTable.ActiveView)
                        {
                            DataRowView = DataRowViewItem;
                            CProjectDataHelper.SetFieldValues(MainTable.DefaultValues, DataRowView.Row);
                        }
                    }

                    // In every table, nulls in non-nullable columns are replaced with the field's
                    // empty value, and columns without field info are skipped. GetDBNullIfNull
                    // turns a null empty value into DBNull, so such a cell stays null.
                    foreach (TDataObject TableData in Tables)
                    {
                        foreach (DataColumn DataColumn in TableData.Table.Columns)
                        {
                            CFieldInfo FieldInfo = CProjectDataHelper.GetFieldInfo(DataColumn, false);
                            if ((FieldInfo != null) && (!FieldInfo.Nullable))
                            {
                                foreach (DataRowView DataRowViewItem in TableData.DefaultView)
                                {
                                    DataRowView = DataRowViewItem;
                                    if (CUtils.IsNull(DataRowView[DataColumn.Ordinal]))
                                        DataRowView[DataColumn.Ordinal] = CUtils.GetDBNullIfNull(FieldInfo.GetEmptyValue());
                                }
                            }
                        }
                    }


                    // Data that is not real is accepted at once, so the imported rows count as
                    // unchanged rather than added.
                    if (!RealData)
                        Data.AcceptChanges();
                }
                finally
                {
                    ResumeIntegration();
                    SetAllModified(RealData);
                }
            }
            catch (Exception ex)
            {
                // For real data a failed import is followed by NewRecord, and the exception is
                // then rethrown to the caller.
                if (RealData)
                    NewRecord();
                throw ex;
            }
        }

        /// <summary>
        /// Opens the file read-only and closes it after the import, including when the import
        /// throws.
        /// </summary>
        public void Import(string FileName)
        {
            using (FileStream Stream = File.OpenRead(FileName))
            {
                Import(Stream);
            }
        }

        #endregion

        #region AddNewRowView, CreateFirstRows, CreateFirstChildRows

        /// <summary>
        /// Every AddNewRowView overload ends here. The table info's TableIndex picks the data
        /// object, which adds the row, and EndEdit is passed through. Overloads without a table use
        /// the main table, overloads without EndEdit pass true, and the name overloads look the
        /// table up in PartInfo.Tables.
        /// </summary>
        public DataRowView AddNewRowView(CPartTableInfo TableInfo, bool EndEdit)
        {
            TDataObject TableData = Tables[TableInfo.TableIndex];
            return TableData.AddNewRowView(EndEdit);
        }

        public DataRowView AddNewRowView(CPartTableInfo TableInfo)
        {
            return AddNewRowView(TableInfo, true);
        }

        public DataRowView AddNewRowView(bool EndEdit)
        {
            return AddNewRowView(PartInfo.MainTableInfo, EndEdit);
        }

        public DataRowView AddNewRowView(string TableName, bool EndEdit)
        {
            return AddNewRowView(PartInfo.Tables[TableName], EndEdit);
        }

        public DataRowView AddNewRowView(string TableName)
        {
            return AddNewRowView(PartInfo.Tables[TableName]);
        }

        public DataRowView AddNewRowView()
        {
            return AddNewRowView(true);
        }

        /// <summary>
        /// Adds one row to each listed table that has CreateFirstRow set and no active row yet.
        /// CheckIsVisual limits this to visual tables, and CheckParentIsNull limits it to tables
        /// without a parent table; passing false turns each filter off. A table that already has an
        /// active row is skipped, so a repeated call adds nothing.
        /// </summary>
        public void CreateFirstRows(CPartTableInfoList Tabless, bool CheckIsVisual, bool CheckParentIsNull)
        {
            foreach (CPartTableInfo TablesInfo in Tabless)
            {
                if (((!CheckIsVisual) || (TablesInfo.Visual)) && ((!CheckParentIsNull) || (TablesInfo.ParentTableInfo == null)) &&
                    (TablesInfo.CreateFirstRow && Tables[TablesInfo.TableIndex].ActiveRowView == null))
                    Tables[TablesInfo.TableIndex].AddNewRowView(); 
            }
        }

        /// <summary>
        /// Gives each child table of TableInfo its first row, with both filters off.
        /// </summary>
        public void CreateFirstChildRows(CPartTableInfo TableInfo)
        {
            CreateFirstRows(TableInfo.ChildTables, false, false);
        }

        #endregion

        #region SetActiveRow

        /// <summary>
        /// Makes Row current by moving its table's position to the row's index in the active view.
        /// The parent row is made current first, recursively, so the whole chain above is
        /// positioned before the child is searched for; the result of the parent call is ignored.
        /// Returns false when the row is not in the active view.
        /// </summary>
        public override bool SetActiveRow(DataRow Row)
        {
            DataRow ParentRow = CDataHelper.GetParentRow(Row);
            if (ParentRow != null)
                SetActiveRow(ParentRow);

            DataView DataView = Tables[Row.Table].ActiveView;
            // A linear search that compares row references, so it costs O(n) for a view of n rows.
            for (int i = 0; i < DataView.Count; i++)
                if (DataView[i].Row == Row)
                {
                    Tables[Row.Table].Position = i;
                    return true;
                }

            return false;
        }

        #endregion

        #region SavePositions, SetPositions, LoadPositions, TrySavePositions, TryLoadPositions

        /// <summary>
        /// Returns one position per table, in Tables order. SetPositions expects the same order.
        /// </summary>
        public int[] SavePositions()
        {
            List<int> Result = new List<int>();
            foreach (TDataObject TableData in Tables)
                Result.Add(TableData.SavePosition());
            return Result.ToArray();
        }

        /// <summary>
        /// Applies positions by index. Extra positions are ignored, and tables beyond the end of
        /// the array keep their current position. Example: with three tables, [2, 0] sets table 0
        /// to 2 and table 1 to 0, and leaves table 2 alone.
        /// </summary>
        public void SetPositions(int[] Positions)
        {
            for (int i = 0; i < Tables.Count; i++)
                if (i < Positions.Length)
                {
                    TDataObject TableData = Tables[i];
                    TableData.SetPosition(Positions[i]);
                }
        }

        /// <summary>
        /// Calls LoadPosition on every table. It pairs with the per-table SavePosition calls made
        /// by SavePositions and takes no array.
        /// </summary>
        public void LoadPositions()
        {
            foreach (TDataObject TableData in Tables)
                TableData.LoadPosition();
        }

        /// <summary>
        /// Saves only when RestorePositions is set. The returned array is discarded, and
        /// TryLoadPositions later restores through each table's LoadPosition.
        /// </summary>
        public void TrySavePositions()
        {
            if (RestorePositions)
                SavePositions();
        }

        /// <summary>
        /// Restores only once: RestorePositions is cleared after loading, so later calls do nothing
        /// until the flag is set again.
        /// </summary>
        public void TryLoadPositions()
        {
            if (RestorePositions)
            {
                LoadPositions();
                RestorePositions = false;
            }
        }
        #endregion

        #region CopyData

        /// <summary>
        /// Passes a copy of the DataSet, because CopyData clears the part's current data before it
        /// reads from the source.
        /// </summary>
        public void CopyData()
        {
            CopyData(Data.Copy(), false);
        }

        /// <summary>
        /// Turns the given data into a new record of this part. ProjectAdapter.NewPart is called
        /// with the part ID, then the current data is cleared and refilled from the parameter while
        /// all processing is suspended. After resuming, virtual auto-increment fields are set,
        /// everything is recalculated and the part is marked modified.
        /// </summary>
        public virtual void CopyData(DataSet Data, bool ControlIdentityUniqueIndex)
        {
            ProjectAdapter.NewPart(ID);
            SuspendAll();
            try
            {
                // Inside this method Data is the parameter, while ClearData empties the part's own
                // tables.
                ClearData();
                CopyToPartTables(Data, ControlIdentityUniqueIndex);
            }
            finally
            {
                ResumeAll();
            }

            SetVirtualAutoIncrementFields(false, false);
            CalculateAll();
            SetAllModified(true);
        }

        /// <summary>
        /// Copies every table with one shared CopiedRows list, so a table already copied as another
        /// table's parent is not copied again. Returns the total number of rows added.
        /// </summary>
        public int CopyToPartTables(DataSet Data, bool ControlIdentityUniqueIndex)
        {
            int Result = 0;
            List<DataRow> CopiedRows = new List<DataRow>();
            foreach (TDataObject TableData in Tables)
                Result += CopyToPartTable(TableData.ObjectInfo as CPartTableInfo, Data, CopiedRows, ControlIdentityUniqueIndex);
            return Result;
        }

        /// <summary>
        /// Copies a table only when CopyableWithParentTable is set. Its parent table is copied
        /// first, recursively, so parent rows are added before the child rows; a parent that is not
        /// copyable adds 0 and the child is still copied. Source and target tables are matched by
        /// TableIndex, with this.Data as the target.
        /// </summary>
        public int CopyToPartTable(CPartTableInfo TableInfo, DataSet Data, List<DataRow> CopiedRows, bool ControlIdentityUniqueIndex)
        {
            int Result = 0;
            if (TableInfo.CopyableWithParentTable)
            {
                if (TableInfo.ParentTableInfo != null)
                    Result += CopyToPartTable(TableInfo.ParentTableInfo, Data, CopiedRows, ControlIdentityUniqueIndex);
                Result += CopyDataTable(TableInfo, Data.Tables[TableInfo.TableIndex], this.Data.Tables[TableInfo.TableIndex], CopiedRows, ControlIdentityUniqueIndex);
            }
            return Result;
        }

        /// <summary>
        /// Copies each visible row of Source into Target and returns the number of rows added. A
        /// row is skipped when it is already in CopiedRows or, with ControlIdentityUniqueIndex,
        /// when Target already has a row with the same identity unique index values.
        /// </summary>
        public int CopyDataTable(CPartTableInfo TableInfo, DataTable Source, DataTable Target, List<DataRow> CopiedRows, bool ControlIdentityUniqueIndex)
        {
            int Result = 0;
            int Index;
            DataRowView NewDataRowView;
            foreach (DataRowView SourceDataRowView in Source.DefaultView)
            {
                // IndexOf searches the list linearly by reference, so each source row costs O(k)
                // when k rows have been copied so far.
                if ((CopiedRows != null) && (CopiedRows.IndexOf(SourceDataRowView.Row) != -1))
                    continue;

                if (ControlIdentityUniqueIndex)
                {
                    Index = CDataSearch.Search(Target, TableInfo.Indexes.IdentityUniqueIndex.Fields.Fields.Fields,
                        CProjectDataHelper.GetFieldValues(TableInfo.Indexes.IdentityUniqueIndex.Fields.Fields.Fields, SourceDataRowView));
                    if (Index != -1)
                        continue;
                }

                // The whole item array is copied, so Source and Target must have the same column
                // order. Fields that are not copyable are then reset to their empty value, except
                // auto-increment, virtual auto-increment and relation fields, which keep the
                // source value.
                NewDataRowView = Target.DefaultView.AddNew();
                NewDataRowView.Row.ItemArray = SourceDataRowView.Row.ItemArray;
                foreach (CFieldInfo FieldInfo in TableInfo.Fields)
                    if ((!FieldInfo.Copyable) && (!FieldInfo.AutoIncrement)
                        && (!FieldInfo.VirtualAutoIncrement)
                        && (!FieldInfo.IsUsedInParentOrChildTableFieldRelation)
                        )
                        CDataHelper.SetData(NewDataRowView, FieldInfo.Name, FieldInfo.GetEmptyValue(), true);
                NewDataRowView.EndEdit();
                // Recording the source row lets later tables in the same pass skip it.
                if (CopiedRows != null)
                    CopiedRows.Add(SourceDataRowView.Row);
                Result++;
            }
            return Result;
        }

        #endregion

        #region CopyRow

        /// <summary>
        /// Copies SourceRow into DestTable, then its copyable child rows recursively, and returns
        /// the target row view. With AlwaysAddNew a new row is always added. Otherwise the first
        /// unmanaged unique index is used to find a target row with the same key values, which is
        /// overwritten, and a new row is added only when none matches. State is restored in
        /// finally, even when an exception is thrown.
        /// </summary>
        public DataRowView CopyRow(DataTable DestTable, DataRow SourceRow, DataRow ParentRow, bool AlwaysAddNew)
        {
            CPartState OldState = State;
            State = CPartState.CopyingRow;
            try
            {
                DataRowView Result = null;
                CPartTableInfo DestTableInfo = CProjectDataHelper.GetPartTableInfo(DestTable);
                if (DestTableInfo == null)
                    throw new CProjectException("Hedef tabloya ait tablo bilgisi bulunamadı !" + Environment.NewLine +
                    "PartName = " + PartName +  Environment.NewLine + 
                    "TableName = " + DestTable.TableName);

                CTableInfo SourceTableInfo = CProjectDataHelper.GetTableInfo(SourceRow.Table);
                if (SourceTableInfo == null)
                    throw new CProjectException("Kaynak tabloya ait tablo bilgisi bulunamadı !" + Environment.NewLine +
                    "PartName = " + PartName + Environment.NewLine +
                    "TableName = " + SourceRow.Table.TableName);

                // Source and target must share the same table info object, so rows are copied only
                // between tables of one definition.
                if (DestTableInfo != SourceTableInfo)
                    throw new CProjectException("Hedef tablo bilgisi ile kaynak tablo bilgisi farklı olamaz !" + Environment.NewLine + 
                        "PartName = " + PartName + Environment.NewLine +
                        "DestTableName = " + DestTableInfo.Name + Environment.NewLine +
                        "SourceTableName = " + SourceTableInfo.Name);

                if (AlwaysAddNew)
                    Result = AddNewRowView(DestTableInfo);
                else
                {
                    CIndexInfo Index = DestTableInfo.Indexes.FirstUnManagedUniqueIndex;
                    if (Index == null)
                        throw new CProjectException("Hedef tabloya ait benzersiz indeks bulunamadı !" + Environment.NewLine +
                        "PartName = " + PartName + Environment.NewLine +
                        "DestTableName = " + DestTableInfo.Name);

                    CFieldInfo[] IndexFields = Index.Fields.Fields.Fields;
                    string[] IndexFieldNames = Index.Fields.Fields.FieldNames;
                    object[] IndexFieldValues = CDataHelper.GetRowValues(IndexFieldNames, SourceRow);

                    int IndexOf = CDataSearch.Search(DestTable, IndexFields, IndexFieldValues);
                    if (IndexOf != -1)
                        Result = DestTable.DefaultView[IndexOf];
                    else
                        Result = AddNewRowView(DestTableInfo);
                }

                // Attaching the target row to ParentRow links nested copies to the new parent row.
                if (ParentRow != null)
                    Result.Row.SetParentRow(ParentRow);

                foreach (DataColumn SourceColumn in SourceRow.Table.Columns)
                {
                    CFieldInfo SourceFieldInfo = CProjectDataHelper.GetFieldInfo(SourceColumn);
                    if (SourceFieldInfo == null)
                        throw new CProjectException("Kaynak alana ait alan bilgisi bulunamadı !" + Environment.NewLine +
                        "PartName = " + PartName + Environment.NewLine +
                        "SourceTableName = " + SourceTableInfo.Name + Environment.NewLine +
                        "FieldName = " + SourceColumn.ColumnName);

                    // Non-copyable and auto-increment fields are always skipped. Virtual
                    // auto-increment fields are skipped for a new top-level row. Under a parent,
                    // the fields filled through the parent relation are skipped so they keep the
                    // new parent's values instead of the source's.
                    if (!SourceFieldInfo.Copyable || SourceFieldInfo.AutoIncrement 
                        || ((ParentRow == null) && AlwaysAddNew && SourceFieldInfo.VirtualAutoIncrement)
                        || (ParentRow != null) && (DestTableInfo.ParentTableFieldRelations.RelationedFields.IndexOf(SourceFieldInfo) != -1)
                        )
                        continue;

                    // Every copied source column must exist by name in the target, otherwise a
                    // CProjectException is thrown.
                    DataColumn DestColumn = DestTable.Columns[SourceColumn.ColumnName];
                    if (DestColumn == null)
                        throw new CProjectException("Kaynak tablodaki fiziksel alan hedef tabloda bulunamadı !" + Environment.NewLine +
                            "PartName = " + PartName + Environment.NewLine +
                            "DestTableName = " + DestTableInfo.Name + Environment.NewLine +
                            "SourceTableName = " + SourceTableInfo.Name + Environment.NewLine +
                            "FieldName = " + SourceColumn.ColumnName);

                    CDataHelper.SetData(Result, SourceFieldInfo.Name, SourceRow[SourceColumn], true);
                }
                Result.EndEdit();

                DataRow[] ChildDestRows;
                DataRow[] ChildSourceRows;
                // Child relations are paired by index between the target and source tables, which
                // relies on both tables listing them in the same order. For each copyable child
                // table, the target row's existing children are deleted before the source children
                // are copied under it, so the target ends up with the source's children rather
                // than a merge of both.
                for (int i = 0; i < Result.Row.Table.ChildRelations.Count; i++)
                {
                    if (!CProjectDataHelper.GetPartTableInfo(Result.Row.Table.ChildRelations[i].ChildTable).CopyableWithParentTable)
                        continue;

                    ChildDestRows = Result.Row.GetChildRows(Result.Row.Table.ChildRelations[i]);
                    ChildSourceRows = SourceRow.GetChildRows(SourceRow.Table.ChildRelations[i]);

                    if (ChildDestRows != null)
                        foreach (DataRow ChildRow in ChildDestRows)
                        {
                            DataRow ChildRowTemp = ChildRow;
                            ChildRowTemp.Delete();
                        }

                    if (ChildSourceRows != null)
                        foreach (DataRow ChildRow in ChildSourceRows)
                        {
                            DataRow ChildRowTemp = ChildRow;
                            // The nested call passes the result row as the parent, so the child's
                            // relation fields keep the new parent's values rather than being
                            // copied.
                            CopyRow(Result.Row.Table.ChildRelations[i].ChildTable, ChildRowTemp, Result.Row, AlwaysAddNew);
                        }
                }

                return Result;
            }
            finally
            {
                State = OldState;
            }
        }

        /// <summary>
        /// When Suspend is set, ObjectRelationsSuspended is on during the copy and its old value is
        /// restored afterwards. The data object of DestTable is then marked fully modified, even if
        /// the copy threw.
        /// </summary>
        public DataRowView CopyRow(DataTable DestTable, DataRow SourceRow, DataRow ParentRow, bool AlwaysAddNew, bool Suspend)
        {
            bool OldObjectRelationsSuspended = ObjectRelationsSuspended;
            if (Suspend)
                ObjectRelationsSuspended = true;
            try
            {
                return CopyRow(DestTable, SourceRow, ParentRow, AlwaysAddNew);
            }
            finally
            {
                if (Suspend)
                {
                    ObjectRelationsSuspended = OldObjectRelationsSuspended;
                    CProjectHelper.GetDataObject(DestTable, true).SetAllModified(true);
                }
            }
        }

        /// <summary>
        /// Copies the row within its own table.
        /// </summary>
        public DataRowView CopyRow(DataRow SourceRow, DataRow ParentRow, bool AlwaysAddNew, bool Suspend)
        {
            return CopyRow(SourceRow.Table, SourceRow, ParentRow, AlwaysAddNew, Suspend);
        }

        /// <summary>
        /// Copies the row within its own table, with no parent row.
        /// </summary>
        public DataRowView CopyRow(DataRow SourceRow, bool AlwaysAddNew, bool Suspend)
        {
            return CopyRow(SourceRow, null, AlwaysAddNew, Suspend);
        }

        #endregion

        #region Copy

        /// <summary>
        /// Returns a clone of the part. With NewData, the clone also receives a copy of this part's
        /// data as a new record through CopyData.
        /// </summary>
        public CPartBase<TDataObject> Copy(bool NewData)
        {
            CPartBase<TDataObject> Result = Clone();
            DataSet Source = Data.Copy();
            if (NewData)
                Result.CopyData(Source, false);
            return Result;
        }

        public CPartBase<TDataObject> Copy()
        {
            return Copy(true);
        }

        #endregion

        #region MoveRow

        /// <summary>
        /// Moves the table's row up or down through the data object's MoveRow, with integration
        /// suspended. The finally block resumes integration, calls the current-item-changed handler
        /// and sets Modified, even when MoveRow returned false or threw.
        /// </summary>
        public bool MoveRow(CPartTableInfo TableInfo, bool Down)
        {
            TDataObject TableData = Tables[TableInfo.TableIndex];
            SuspendIntegration();
            try
            {
                return TableData.MoveRow(Down);
            }
            finally
            {
                ResumeIntegration();
                TableData.CallCurrentItemChangedHandler();
                Modified = true;
            }
        }

        #endregion

        #region ExecuteCommand

        /// <summary>
        /// The base implementation handles no command and returns null.
        /// </summary>
        public virtual object ExecuteCommand(CPartCommandInfo CommandInfo, params object[] Parameters)
        {
            return null;
        }

        /// <summary>
        /// Looks the command up by name in PartInfo.Commands and passes it to the virtual overload.
        /// </summary>
        public object ExecuteCommand(string CommandName, params object[] Parameters)
        {
            return ExecuteCommand(PartInfo.Commands[CommandName], Parameters);
        }

        #endregion

        #region CheckRow

        /// <summary>
        /// Validates one row after clearing earlier errors. Because &amp;&amp; stops at the first
        /// false, later checks are skipped once one check fails. The order is: empty records,
        /// unsuitable expressions, required fields with false and then true as the third argument,
        /// limited fields, regular expression fields, and object relations.
        /// </summary>
        public bool CheckRow(DataRow Row, bool FireEvent)
        {
            ResetLastError();
            CDataObjectBase TableData = CProjectHelper.GetDataObject(Row.Table, true);
            return ControlEmptyRecords(Row) && ControlUnSuitableExpressions(true, Row)
                && TableData.ControlRequiredFields(null, Row, false, FireEvent)
                && TableData.ControlRequiredFields(null, Row, true, FireEvent)
                && TableData.ControlLimitedFields(null, Row, FireEvent)
                && TableData.ControlRegularExpressionFields(null, Row, FireEvent)
                && TableData.ControlObjectRelations(Row);
        }

        /// <summary>
        /// Editing on the table is ended first, so pending values are part of the current row that
        /// is checked.
        /// </summary>
        public bool CheckRow(CPartTableInfo TableInfo, bool FireEvent)
        {
            EndEdit(TableInfo);
            return CheckRow(this[TableInfo].Row, FireEvent);
        }

        #endregion

        #region Assign

        /// <summary>
        /// Takes over data, positions and modified state from another part of the same type.
        /// Modified-change handling and integration are suspended while Source's data is merged and
        /// its positions applied. Modified and LastModified are copied only after the flag and
        /// integration are restored.
        /// </summary>
        public virtual void Assign(CPartBase<TDataObject> Source)
        {
            bool OldModifiedChangeSuspended = ModifiedChangeSuspended;
            ModifiedChangeSuspended = true;
            SuspendIntegration();
            try
            {
                MergeData(Source.Data, true, false);
                // Positions are applied after the merge, so they index into the merged rows.
                SetPositions(Source.SavePositions());
            }
            finally
            {
                ModifiedChangeSuspended = OldModifiedChangeSuspended;
                ResumeIntegration();
            }

            Modified = Source.Modified;
            LastModified = Source.LastModified;
        }

        #endregion

        #region SetAllAccessLevel

        /// <summary>
        /// Sets the same access level on the part and on every table.
        /// </summary>
        public void SetAllAccessLevel(CListAccessLevel AccessLevel)
        {
            this.AccessLevel = AccessLevel;
            foreach (TDataObject TableData in Tables)
                TableData.AccessLevel = AccessLevel;
        }

        #endregion

        #region IsNewActiveRowView

        /// <summary>
        /// Only the main table decides whether the part shows a new record.
        /// </summary>
        public bool IsNewActiveRowView()
        {
            TDataObject TableData = MainTable;
            return TableData.IsNewActiveRowView();
        }

        #endregion

        #region DataHistory

        /// <summary>
        /// Pushes a snapshot of all data onto the undo stack, which is created on first use.
        /// Nothing is saved while the part is unmodified, and open edits are ended first so the
        /// snapshot includes them.
        /// </summary>
        public void SaveToDataHistory()
        {
            if (Modified)
            {
                if (DataHistory == null)
                    DataHistory = new Stack<DataSet>();

                EndEditAllTables();
                DataHistory.Push(Data.Copy());
            }
        }

        /// <summary>
        /// Pops the newest snapshot and merges it back. Returns false when the stack is missing or
        /// empty, or when the popped entry is null.
        /// </summary>
        public bool RestoreFromDataHistory()
        {
            if ((DataHistory == null) || (DataHistory.Count == 0))
                return false;
            else
            {
                DataSet SavedData = DataHistory.Pop();

                if (SavedData != null)
                {
                    MergeData(SavedData, true, true);
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Clears and drops the stack; the next SaveToDataHistory creates a new one.
        /// </summary>
        public void ResetDataHistory()
        {
            if (DataHistory != null)
            {
                DataHistory.Clear();
                DataHistory = null;
            }
        }

        /// <summary>
        /// The newest snapshot is no longer needed for undo, so it is dropped without touching
        /// Data. With no history, nothing happens.
        /// </summary>
        public void AcceptChanges()
        {
            if ((DataHistory == null) || (DataHistory.Count == 0))
                return;

            DataHistory.Pop();
        }

        /// <summary>
        /// Undoes changes, using the newest snapshot when there is one. Without history, a new main
        /// row is replaced through NewRecord, otherwise DataSet.RejectChanges restores the last
        /// accepted values, and then Modified is cleared. Selected rows are fixed up in every case,
        /// since rows they point to may have been removed.
        /// </summary>
        public void RejectChanges()
        {
            if (!RestoreFromDataHistory())
            {
                if (IsNewActiveRowView())
                    NewRecord();
                else
                    Data.RejectChanges();
                Modified = false;
            }

            UpdateOrRemoveRemovedSelectedRows();
        }

        /// <summary>
        /// Walks SelectedRows backwards so RemoveAt does not shift entries not yet visited. An
        /// entry whose row is detached or deleted is re-pointed to a live row with the same key
        /// value in the table's default view. It is removed when it has no key value or there is no
        /// live match.
        /// </summary>
        public void UpdateOrRemoveRemovedSelectedRows()
        {
            if (SelectedRows != null)
            {
                for (int i = SelectedRows.Count - 1; i >= 0; i--)
                {
                    if ((SelectedRows[i].RowView.Row.RowState == DataRowState.Detached
                        || SelectedRows[i].RowView.Row.RowState == DataRowState.Deleted))
                    {
                        if (SelectedRows[i].KeyValue != null)
                        {
                            TDataObject TableData = Tables[SelectedRows[i].ControlInfo.PartTableInfo];
                            int Index = CDataSearch.Search(TableData.DefaultView, SelectedRows[i].ControlInfo.PartTableInfo.KeyFieldInfo, SelectedRows[i].KeyValue);
                            if (Index != -1
                                && TableData.DefaultView[Index].Row.RowState != DataRowState.Detached
                                && TableData.DefaultView[Index].Row.RowState != DataRowState.Deleted)
                            {
                                SelectedRows[i] = new CPartFormTableControlInfoRowView(SelectedRows[i].ControlInfo, 
                                    TableData.DefaultView[Index], SelectedRows[i].KeyValue);
                                continue;
                            }
                        }
                        SelectedRows.RemoveAt(i);
                    }
                }
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// Returns the property table in Data, creating it on first use with a string name column
        /// and an object value column. Throws a CProjectException while the part has no tables.
        /// </summary>
        public DataTable GetPropertyTable()
        {
            if (Tables.Count == 0)
                throw new CProjectException("Bölüme ait tablolar oluşturulmadan özellik tablosuna erişilemez !");

            DataTable PropertyTable = Data.Tables[PropertyTableName];
            if (PropertyTable == null)
            {
                PropertyTable = new DataTable(PropertyTableName);
                PropertyTable.Columns.Add(PropertyTableNameColumnName, typeof(string));
                PropertyTable.Columns.Add(PropertyTableValueColumName, typeof(object));
                Data.Tables.Add(PropertyTable);
            }

            return PropertyTable;
        }

        /// <summary>
        /// Reads a property by name and converts the stored value to T. Only the first matching row
        /// is used, and a missing name gives default(T). The name is turned into a filter literal
        /// with CSqlCommand.GetSqlValue.
        /// </summary>
        public T GetPropertyValue<T>(string Name)
        {
            DataTable PropertyTable = GetPropertyTable();
            DataRow[] Rows = PropertyTable.Select("Name = " + CSqlCommand.GetSqlValue(Name));

            if ((Rows != null) && (Rows.Length > 0))
                return CUtils.ConvertValue<T>(Rows[0][PropertyTableValueColumName]);
            else
                return default(T);
        }

        /// <summary>
        /// Updates the first row with this name, or adds a row when none exists, so repeated calls
        /// for one name do not add rows. A new row is committed through its row view and an
        /// existing row through DataRow.EndEdit.
        /// </summary>
        public void SetPropertyValue(string Name, object Value)
        {
            DataTable PropertyTable = GetPropertyTable();
            DataRow[] Rows = PropertyTable.Select("Name = " + CSqlCommand.GetSqlValue(Name));
            DataRow NewRow = null;
            DataRowView NewRowView = null;

            if ((Rows == null) || (Rows.Length == 0))
            {
                NewRowView = PropertyTable.DefaultView.AddNew();
                NewRow = NewRowView.Row;
            }
            else
                NewRow = Rows[0];

            NewRow[PropertyTableNameColumnName] = Name;
            NewRow[PropertyTableValueColumName] = Value;
            if (NewRowView != null)
                NewRowView.EndEdit();
            else
                NewRow.EndEdit();
        }

        #endregion

        #region Event Keys

        /// <summary>
        /// Static objects used as event keys; only their reference identity matters.
        /// </summary>
        protected static readonly object ModifiedChangedEventKey = new object();
        protected static readonly object LastModifiedChangedEventKey = new object();
        protected static readonly object ReadOnlyChangedEventKey = new object();
        protected static readonly object BeforeNewRecordEventKey = new object();
        protected static readonly object AfterNewRecordEventKey = new object();
        protected static readonly object BeforeSaveRecordEventKey = new object();
        protected static readonly object AfterSaveRecordEventKey = new object();
        protected static readonly object BeforeDeleteRecordEventKey = new object();
        protected static readonly object AfterDeleteRecordEventKey = new object();
        protected static readonly object BeforeLoadRecordEventKey = new object();
        protected static readonly object OnLoadRecordEventKey = new object();
        protected static readonly object AfterLoadRecordEventKey = new object();
        protected static readonly object OnRequiredFieldsEventKey = new object();
        protected static readonly object OnLimitedFieldsEventKey = new object();
        protected static readonly object DataColumnChangingEventKey = new object();
        protected static readonly object DataColumnChangedEventKey = new object();
        protected static readonly object DataRowChangingEventKey = new object();
        protected static readonly object DataRowChangedEventKey = new object();
        protected static readonly object DataRowDeletingEventKey = new object();
        protected static readonly object DataRowDeletedEventKey = new object();
        protected static readonly object ListChangedEventKey = new object();
        protected static readonly object PositionChangedEventKey = new object();
        protected static readonly object CurrentItemChangedEventKey = new object();
        protected static readonly object ItemChangedEventKey = new object();

        #endregion
    }
}
