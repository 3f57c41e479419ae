/*
 * Loads a data part (a main table plus nested child tables) from the database, checks its pending
 * changes and writes them back in one transaction. Create builds the configured subclass and calls
 * Prepare, which gives the instance a fresh ID; Dispose uses that ID to leave the active-record
 * list. Saving runs InternalBeforeSaveRecord's chain of checks, each of which stores its warning
 * in FLastError and raises the show-message event. InternalSavingRecord then calls UpdateRecord,
 * which orders the table writes and applies configured record updates to other tables. Connection,
 * transaction and SQL builder come from the shared project adapter, so nested parts created during
 * record updates use the same transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Utils;
using Framework.Project.Common;

namespace Framework.Project.Adapter.Native
{
    /// <summary>
    /// The validation methods follow one pattern: a Get method collects offending keys into a
    /// CKeyList, a Show method turns a non-empty list into one warning, and a Control method
    /// returns true when nothing was found, so true means the operation may go on.
    /// </summary>
    public class CServerPart : CPartBase<CServerPartTable>
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is built or any static member
        /// is used, so the batch-size setting is in place before any part writes through its data
        /// adapters.
        /// </summary>
        static CServerPart()
        {
            // The setting goes on CDbProviderFactory, not on this class, so it affects every
            // adapter that reads that default, not only server parts.
            CDbProviderFactory.DefaultUpdateBatchSize = 0;
        }

        /// <summary>
        /// ControlWarnRequiredFields is inherited; turning it off here applies to every server
        /// part, including parts built through Create and Clone.
        /// </summary>
        public CServerPart() : base()
        {
            ControlWarnRequiredFields = false;
        }

        /// <summary>
        /// Instantiates the class named in PartInfo.ServerClassInfo, with CServerPart as the
        /// expected type. If that object is not a CServerPart, the 'as' cast yields null and the
        /// Prepare call throws a NullReferenceException. Prepare has to run before any other member
        /// is used, because it sets the ID and the adapter.
        /// </summary>
        public static CServerPart Create(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CConditionInfo InitialFilter, CServerPartHandler RecordList, CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException)
        {
            CServerPart Result = CLibraryHelper.CreateObject(PartInfo.ServerClassInfo, typeof(CServerPart)) as CServerPart;
            Result.Prepare(ProjectAdapter, PartInfo, InitialFilter, RecordList, OnShowMessage, OnException);
            return Result;
        }

        /// <summary>
        /// This overload and the two below fill the omitted arguments with null, ending in the
        /// six-argument Create, so a part built without handlers has no message or exception
        /// callbacks.
        /// </summary>
        public static CServerPart Create(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CConditionInfo InitialFilter, CServerPartHandler RecordList)
        {
            return Create(ProjectAdapter, PartInfo, InitialFilter, RecordList, null, null);
        }

        public static CServerPart Create(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CConditionInfo InitialFilter)
        {
            return Create(ProjectAdapter, PartInfo, InitialFilter, null);
        }

        public static CServerPart Create(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo)
        {
            return Create(ProjectAdapter, PartInfo, null);
        }

        #region IDisposable

        /// <summary>
        /// Base disposal runs first. The active record is removed only when the part was prepared
        /// (its ID is not empty) and the adapter is initialized with active records enabled for
        /// this part. Clearing ID afterwards makes a second Dispose skip this block.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (ProjectAdapter != null && ID != Guid.Empty)
            {
                if (ProjectAdapter.Initialized && ProjectAdapter.CheckActiveRecordsEnabled(PartInfo))
                    ProjectAdapter.DeleteActiveRecord(this);
                ID = Guid.Empty;
                RecordList = null;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Narrows the base adapter to CNativeProjectAdapter. If a different adapter type was
        /// assigned, the getter returns null, and every forwarding property below then throws on
        /// access.
        /// </summary>
        public CNativeProjectAdapter ProjectAdapter
        {
            get { return base.ProjectAdapter as CNativeProjectAdapter; }
            set { base.ProjectAdapter = value; }
        }

        /// <summary>
        /// Read from the project adapter on every access rather than stored, so all parts on one
        /// adapter share its factory, connection and current transaction.
        /// </summary>
        public DbProviderFactory ProviderFactory
        {
            get { return ProjectAdapter.ProviderFactory; }
        }

        public DbConnection Connection
        {
            get { return ProjectAdapter.Connection; }
        }

        public DbTransaction Transaction
        {
            // The transaction that ProjectAdapter.BeginTransaction opens in UpdateRecord;
            // SetDataAdaptersTransaction and the Field branch of DoRecordUpdates copy it onto
            // adapters and commands.
            get { return ProjectAdapter.Transaction; }
        }

        public CTableBuilder TableBuilder
        {
            get { return ProjectAdapter.TableBuilder; }
        }

        public CDataSearch DataSearch
        {
            get { return ProjectAdapter.DataSearch; }
        }

        /// <summary>
        /// Used by GetChildRecordSelectSql to render the select command in the dialect of the
        /// current database.
        /// </summary>
        public CDatabaseType DatabaseType
        {
            get { return SqlBuilder.DatabaseType; }
        }

        /// <summary>
        /// Same narrowing as ProjectAdapter: a record list of another type reads back as null.
        /// </summary>
        public CServerPartHandler RecordList
        {
            get { return base.RecordList as CServerPartHandler; }
            set { base.RecordList = value; }
        }

        #endregion

        /// <summary>
        /// A new Guid is assigned before base preparation, so every Create, including the ones made
        /// by Clone and DoRecordUpdates, registers as a distinct active record.
        /// </summary>
        public override void Prepare(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CConditionInfo InitialFilter, CDataObjectBase RecordList, CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException)
        {
            ID = Guid.NewGuid();
            base.Prepare(ProjectAdapter, PartInfo, InitialFilter, RecordList, OnShowMessage, OnException);
        }

        /// <summary>
        /// The table class comes from TableInfo.ServerClassInfo. Setting Part right away links the
        /// table back to this part, which reaches the adapter through it.
        /// </summary>
        public override CServerPartTable CreateTable(CPartTableInfo TableInfo)
        {
            CServerPartTable Result = CLibraryHelper.CreateObject(TableInfo.ServerClassInfo, typeof(CServerPartTable)) as CServerPartTable;
            Result.Part = this;
            return Result;
        }

        #region Validation

        #region UniqueRecords

        /// <summary>
        /// Returns false on an empty list and leaves FLastError untouched. Otherwise it stores the
        /// built message in FLastError, raises the message event with a warning icon and OK button,
        /// and returns true.
        /// </summary>
        public bool ShowNonUniqueRecordsMessage(CKeyList Items)
        {
            if (Items.Count == 0)
                return false;

            FLastError = CProjectHelper.GetNonUniqueRecordsMessage(Items);
            CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning));
            return true;
        }

        /// <summary>
        /// Checks one row and, when Children is set, its descendants. Only Added or Modified rows
        /// of non-visual tables are tested.
        /// </summary>
        public void GetNonUniqueRecords(CTableInfo TableInfo, DataRow Row, CKeyList Items, bool Children, bool OnlyOne)
        {
            if (TableInfo.Visual || Row.RowState != DataRowState.Added && Row.RowState != DataRowState.Modified)
                return;
            // For every unique index without an auto-increment field, the database is asked
            // whether another record already holds the row's index values. The flag passed tells
            // the adapter whether the row is an edit of an existing record.
            foreach (CIndexInfo IndexInfo in TableInfo.Indexes.NonAutoIncrementFieldContainerAllUniqueIndexes)
                if (!IsUniqueIndexIgnorableRow(IndexInfo, Row) && ProjectAdapter.RecordExistsByIndex(IndexInfo, Row, Row.RowState == DataRowState.Modified))
                {
                    // Before reporting, the same index condition is run as a row filter over this
                    // DataTable's deleted rows. Example: deleting the row with code "A" and adding
                    // a new row with code "A" in one save finds the deleted "A" and reports
                    // nothing.
                    string s = CSqlBuilder.GetRowFilter(CSqlBuilder.GetIndexCondition(IndexInfo, Row));
                    DataRow[] DataRows = Row.Table.Select(s, "", DataViewRowState.Deleted);
                    if (DataRows.Length == 0)
                    {
                        Items.Add(new CKey(IndexInfo, Row, false));
                        // With OnlyOne, the first conflict ends the search. The return leaves both
                        // the index loop and the child recursion.
                        if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                            return;
                    }
                }
            // Descends through every child relation of the row's table. The table info is taken
            // from the first child row, since every row of one relation belongs to the same child
            // table; visual child tables are skipped.
            if (Children)
                foreach (DataRelation Relation in Row.Table.ChildRelations)
                {
                    DataRow[] ChildRows = Row.GetChildRows(Relation);
                    if (ChildRows != null && ChildRows.Length > 0)
                    {
                        CTableInfo ChildTableInfo = CProjectDataHelper.GetPartTableInfo(ChildRows[0].Table).TableInfo;
                        if (!ChildTableInfo.Visual)
                            foreach (DataRow ChildRow in ChildRows)
                                GetNonUniqueRecords(ChildTableInfo, ChildRow, Items, Children, OnlyOne);
                    }
                }
        }

        /// <summary>
        /// Walks the main table's DefaultView, so only rows visible under its current filter are
        /// checked. Each row's children are reached through the recursive overload.
        /// </summary>
        public CKeyList GetNonUniqueRecords(bool Children, bool OnlyOne)
        {
            CKeyList Result = new CKeyList();
            foreach (DataRowView RowView in MainTable.DefaultView)
            {
                if (!PartInfo.MainTableInfo.TableInfo.Visual)
                    GetNonUniqueRecords(PartInfo.MainTableInfo.TableInfo, RowView.Row, Result, Children, OnlyOne);
            }
            return Result;
        }

        /// <summary>
        /// Returns true when no duplicate was found.
        /// </summary>
        public bool ControlUniqueRecords(bool Children, bool OnlyOne)
        {
            return !ShowNonUniqueRecordsMessage(GetNonUniqueRecords(Children, OnlyOne));
        }

        /// <summary>
        /// The default checks child tables and collects every conflict rather than stopping at the
        /// first.
        /// </summary>
        public bool ControlUniqueRecords()
        {
            return ControlUniqueRecords(true, false);
        }

        #endregion

        #region ModifiedByOtherAppRecords

        /// <summary>
        /// Same contract as ShowNonUniqueRecordsMessage: true only when a warning was raised.
        /// </summary>
        public bool ShowModifiedByOtherAppRecordsMessage(CKeyList Items)
        {
            if (Items.Count == 0)
                return false;

            FLastError = CProjectHelper.GetModifiedByOtherAppRecordsMessage(Items);
            CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning));
            return true;
        }

        /// <summary>
        /// Checks for optimistic concurrency on a non-visual table that carries edit-info fields,
        /// both in its metadata and in the loaded DataTable. Only Modified rows are checked: each
        /// one's stored edit time is read from the database by its identity unique index.
        /// </summary>
        public void GetModifiedByOtherAppRecords(CPartTableInfo TableInfo, CKeyList Items, bool OnlyOne)
        {
            if (TableInfo.Visual || !TableInfo.IsEditInfoFieldsExists())
                return;

            DataTable DataTable = GetDataTable(TableInfo);
            if (!CProjectDataHelper.IsEditInfoFieldsExists(DataTable))
                return;

            foreach (DataRowView RowView in DataTable.DefaultView)
                if (RowView.Row.RowState == DataRowState.Modified)
                {
                    CConditionInfo Condition = new CConditionInfo(TableInfo.Fields);
                    foreach (CFieldInfo IndexField in TableInfo.Indexes.IdentityUniqueIndex.Fields.Fields)
                        CConditionItemInfo.Create(Condition, IndexField, RowView[IndexField.Name]);
                    object EditDateTime = ProjectAdapter.ExecuteScalar(SqlBuilder.GetSelectSql(new CFieldInfoList(TableInfo[CProjectInfoHelper.RowEditDateTimeField.Name]), Condition));
                    // The stored and loaded edit times may differ by up to 100000 ticks, which is
                    // 10 ms. Example: a 5 ms gap (50000 ticks) passes, and a 20 ms gap (200000
                    // ticks) reports the row. A null scalar, meaning no matching record was
                    // returned, is also reported.
                    if (EditDateTime == null || (Math.Abs(((DateTime)EditDateTime).Ticks - ((DateTime)RowView[CProjectInfoHelper.RowEditDateTimeField.Name]).Ticks) > 100000))
                    {
                        Items.Add(new CKey(TableInfo, RowView));
                        if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                            return;
                    }
                }
        }

        /// <summary>
        /// Visits every part table in PartInfo.Tables and stops between tables once the OnlyOne
        /// limit is reached.
        /// </summary>
        public CKeyList GetModifiedByOtherAppRecords(bool OnlyOne)
        {
            CKeyList Result = new CKeyList();
            foreach (CPartTableInfo TableInfo in PartInfo.Tables)
            {
                GetModifiedByOtherAppRecords(TableInfo, Result, OnlyOne);
                if (CProjectHelper.IsOutOfRestrictionItemCount(Result, OnlyOne)) break;
            }
            return Result;
        }

        public bool ControlModifiedByOtherAppRecords(bool OnlyOne)
        {
            return !ShowModifiedByOtherAppRecordsMessage(GetModifiedByOtherAppRecords(OnlyOne));
        }

        /// <summary>
        /// The default collects all concurrently edited rows, so the warning can list them
        /// together.
        /// </summary>
        public bool ControlModifiedByOtherAppRecords()
        {
            return ControlModifiedByOtherAppRecords(false);
        }

        #endregion

        #region ParentTableFieldRelations

        /// <summary>
        /// Same contract as the other Show methods: true only when there were items to report.
        /// </summary>
        public bool ShowRequiredParentTableFieldRelationsMessage(CKeyList Items)
        {
            if (Items.Count == 0)
                return false;

            FLastError = CProjectHelper.GetRequiredParentTableFieldRelationsMessage(Items);
            CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning));
            return true;
        }

        /// <summary>
        /// Runs only when the table has a parent table that is not visual and has field relations.
        /// It issues one existence query per row for the parent record, and reports the row when
        /// none is found.
        /// </summary>
        public void GetRequiredParentTableFieldRelations(CTableInfo TableInfo, DataRow Row, CKeyList Items)
        {
            if (TableInfo.ParentTableInfo != null && TableInfo.ParentTableFieldRelations.Count > 0 && !TableInfo.ParentTableInfo.Visual)
            {
                if (!(ProjectAdapter.RecordExists(SqlBuilder.GetParentTableSelectSqlByParentTableFieldRelation(TableInfo.ParentTableFieldRelations, Row))))
                    Items.Add(new CKey(TableInfo.ParentTableFieldRelations, Row));
            }
        }

        /// <summary>
        /// Only main-table rows are checked. Unlike the unique and record-update checks, there is
        /// no descent into child tables.
        /// </summary>
        public CKeyList GetRequiredParentTableFieldRelations()
        {
            CKeyList Result = new CKeyList();
            foreach (DataRowView RowView in MainTable.DefaultView)
            {
                GetRequiredParentTableFieldRelations(PartInfo.MainTableInfo.TableInfo, RowView.Row, Result);
            }
            return Result;
        }

        /// <summary>
        /// The NotControlParentTableFieldRelations flag bypasses the check and counts as a pass.
        /// </summary>
        public bool ControlParentTableFieldRelations()
        {
            if (NotControlParentTableFieldRelations)
                return true;
            return !ShowRequiredParentTableFieldRelationsMessage(GetRequiredParentTableFieldRelations());
        }

        #endregion

        #region RecordUpdateRelations

        /// <summary>
        /// Same contract as the other Show methods.
        /// </summary>
        public bool ShowRequiredRecordUpdateRelationsMessage(CKeyList Items)
        {
            if (Items.Count == 0)
                return false;

            FLastError = CProjectHelper.GetRequiredRecordUpdateRelationsMessage(Items);
            CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning));
            return true;
        }

        /// <summary>
        /// Considers only Field-type record updates whose condition matches the row and whose
        /// control type (see IsRecordUpdateRequired) demands an existing target. Each target record
        /// the database cannot find is reported.
        /// </summary>
        public void GetRequiredRecordUpdateRelations(CTableInfo TableInfo, DataRow Row, CKeyList Items, bool Children, bool OnlyOne)
        {
            foreach (CRecordUpdateInfo UpdateInfo in TableInfo.RecordUpdates)
            {
                if (UpdateInfo.UpdateType != CRecordUpdateType.Field)
                    continue;
                if (!IsRecordUpdateSuitable(UpdateInfo, Row))
                    continue;
                if (!IsRecordUpdateRequired(UpdateInfo, Row))
                    continue;
                if (!ProjectAdapter.RecordExists(SqlBuilder.GetRecordUpdateRelationSelectSql(UpdateInfo, Row, true)))
                {
                    Items.Add(new CKey(UpdateInfo, Row));
                    if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                        return;
                }
            }
            // Children are resolved with GetTableInfo, not GetPartTableInfo as in the unique
            // check, and are visited recursively with the same limits.
            if (Children)
                foreach (DataRelation Relation in Row.Table.ChildRelations)
                {
                    DataRow[] ChildRows = Row.GetChildRows(Relation);
                    if (ChildRows != null && ChildRows.Length > 0)
                    {
                        CTableInfo ChildTableInfo = CProjectDataHelper.GetTableInfo(ChildRows[0].Table);
                        foreach (DataRow dr in ChildRows)
                            GetRequiredRecordUpdateRelations(ChildTableInfo, dr, Items, Children, OnlyOne);
                    }
                }
        }

        /// <summary>
        /// Starts from each row in the main table's DefaultView, passing the part's main table
        /// info.
        /// </summary>
        public CKeyList GetRequiredRecordUpdateRelations(bool Children, bool OnlyOne)
        {
            CKeyList Result = new CKeyList();
            foreach (DataRowView RowView in MainTable.DefaultView)
            {
                GetRequiredRecordUpdateRelations(PartInfo.MainTableInfo, RowView.Row, Result, Children, OnlyOne);
            }
            return Result;
        }

        public CKeyList GetRequiredRecordUpdateRelations()
        {
            return GetRequiredRecordUpdateRelations(true, false);
        }

        /// <summary>
        /// NotControlRecordUpdateRelations bypasses the check and returns true.
        /// </summary>
        public bool ControlRecordUpdateRelations(bool Children, bool OnlyOne)
        {
            if (NotControlRecordUpdateRelations)
                return true;
            return !ShowRequiredRecordUpdateRelationsMessage(GetRequiredRecordUpdateRelations(Children, OnlyOne));
        }

        public bool ControlRecordUpdateRelations()
        {
            return ControlRecordUpdateRelations(true, false);
        }

        #endregion

        #region RecordUpdates

        public bool IsRecordUpdateRequired(CRecordUpdateInfo UpdateInfo, DataRow Row)
        {
            // MustExist updates always require the target to exist. IfFilledMustExist requires it only when at
            // least one relation field of the row holds a value, so rows with the link left empty
            // pass.
            return (UpdateInfo.ControlType == CRecordUpdateControlType.MustExist ||
                UpdateInfo.ControlType == CRecordUpdateControlType.IfFilledMustExist &&
                    !CProjectDataHelper.AreFieldsEmpty(UpdateInfo.FieldRelations.ModifiableRelationedFields, Row));
        }

        #endregion

        #region Dependencies

        /// <summary>
        /// Same contract as the other Show methods; the message lists the records that depend on
        /// the row.
        /// </summary>
        public bool ShowDependencyMessage(CKeyList Items)
        {
            if (Items.Count == 0)
                return false;

            FLastError = CProjectHelper.GetDependencyMessage(Items);
            CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning));
            return true;
        }

        /// <summary>
        /// Finds records elsewhere that still refer to the given row. Each dependency entry is
        /// either an object relation item or a parent field relation list; any other entry type is
        /// ignored.
        /// </summary>
        public CKeyList GetRecordDependencies(CList<object> Dependencies, DataRowView RowView, bool OnlyOne)
        {
            CKeyList Result = new CKeyList();
            CDataObjectBase dataObject = CProjectHelper.GetDataObject(RowView.Row.Table, true);
            foreach (object obj in Dependencies)
            {
                if (obj is CObjectRelationItemInfo)
                {
                    CObjectRelationItemInfo RelationItemInfo = obj as CObjectRelationItemInfo;
                    // Relations owned by visual tables and those marked NoControl are skipped.
                    if (RelationItemInfo.Owner is CTableInfo && (RelationItemInfo.Owner as CTableInfo).Visual) continue;
                    if (RelationItemInfo.RelationControlType != CRelationControlType.NoControl)
                    {
                        DataTable[] DataTables = null;
                        // When the helper reports that the relation is used within this part's own
                        // tables, looking at their original rows, the database is not queried for
                        // this relation.
                        bool useInReverseObjectRelation = ExistsInInternalTablesUsedInReverseObjectRelation(RelationItemInfo, RowView, DataViewRowState.OriginalRows, true, ref DataTables);
                        if (!useInReverseObjectRelation)
                        {
                            bool isReverseObjectRelation = false;
                            // A relation counts as reverse when its target and owner are both real
                            // tables of this part, the target is the owner's parent table, and the
                            // owner's parent link fields contain the relation fields. Such a
                            // relation is this part's own parent-child link, so it is not
                            // reported.
                            if (RelationItemInfo.RelationObjectInfo is CTableInfo && RelationItemInfo.Owner is CTableInfo)
                            {
                                CTableInfo relationTableInfo = RelationItemInfo.RelationObjectInfo as CTableInfo;
                                CTableInfo ownerTableInfo = RelationItemInfo.Owner as CTableInfo;
                                if (ownerTableInfo is CPartTableInfo)
                                    ownerTableInfo = (ownerTableInfo as CPartTableInfo).TableInfo;
                                int relationTableInfoIndex = PartInfo.Tables.RealTables.IndexOf(relationTableInfo);
                                int ownerTableInfoTableIndex = PartInfo.Tables.RealTables.IndexOf(ownerTableInfo);
                                if (relationTableInfoIndex != -1 && ownerTableInfoTableIndex != -1)
                                {
                                    CPartTableInfo partRelationTableInfo = PartInfo.Tables[relationTableInfoIndex];
                                    CPartTableInfo partOwnerTableInfo = PartInfo.Tables[ownerTableInfoTableIndex];
                                    isReverseObjectRelation = 
                                        (partOwnerTableInfo.ParentTableInfo == partRelationTableInfo) && 
                                        (partOwnerTableInfo.ParentTableFieldRelations.RelationFields.RealFields.Contains(RelationItemInfo.FieldRelations.RelationFields.RealFields));
                                }
                            }
                            // A cheap existence query comes first. Only on a hit is the owner
                            // table filled with all its fields, so that one key can be built per
                            // dependent record.
                            if (!isReverseObjectRelation && ProjectAdapter.RecordExists(SqlBuilder.GetSelectSqlByObjectRelation(RelationItemInfo, RowView)))
                            {
                                DataTable DataTable = null;
                                TableBuilder.FillTable(ref DataTable, RelationItemInfo.Owner, SqlBuilder.GetSelectSqlByObjectRelation(RelationItemInfo,
                                    RelationItemInfo.Owner.Fields, RowView));
                                foreach (DataRowView View in DataTable.DefaultView)
                                {
                                    Result.Add(new CKey(RelationItemInfo, RowView, View));
                                    // This break only leaves the row loop; the check after it
                                    // repeats the test to leave the dependency loop too.
                                    if (CProjectHelper.IsOutOfRestrictionItemCount(Result, OnlyOne))
                                        break;
                                }
                                if (CProjectHelper.IsOutOfRestrictionItemCount(Result, OnlyOne))
                                    break;
                            }
                        }
                    }
                }
                else if (obj is CParentTableFieldRelationInfoList)
                {
                    CParentTableFieldRelationInfoList pi = obj as CParentTableFieldRelationInfoList;
                    // Handles parent field relations the same way: skip when the helper finds the
                    // reference among this part's own tables, otherwise query and collect the
                    // referencing rows.
                    if (!InternalTableExistsUsedInParentTableRelation(pi, RowView, DataViewRowState.OriginalRows, true)
                        && ProjectAdapter.RecordExists(SqlBuilder.GetSelectSqlByParentTableFieldRelation(pi, RowView)))
                    {
                        DataTable DataTable = null;
                        TableBuilder.FillTable(ref DataTable, pi.TableInfo, SqlBuilder.GetSelectSqlByParentTableFieldRelation(pi, pi.TableInfo.Fields, RowView));
                        foreach (DataRowView View in DataTable.DefaultView)
                        {
                            Result.Add(new CKey(pi, RowView, View));
                            if (CProjectHelper.IsOutOfRestrictionItemCount(Result, OnlyOne))
                                break;
                        }
                        // Ends the scan of further dependencies once the limit is reached.
                        if (CProjectHelper.IsOutOfRestrictionItemCount(Result, OnlyOne)) break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Collects every dependency of the row (OnlyOne false) and reports them in one warning.
        /// </summary>
        public bool ControlRecordDependency(CList<object> Dependencies, DataRowView RowView)
        {
            return !ShowDependencyMessage(GetRecordDependencies(Dependencies, RowView, false));
        }

        /// <summary>
        /// Stops at the first row that has dependencies, so at most one warning is shown per call.
        /// </summary>
        public bool ControlRecordDependency(CTableInfo TableInfo, DataView View)
        {
            foreach (DataRowView RowView in View)
                if (!ControlRecordDependency(TableInfo.Dependencies, RowView))
                    return false;
            return true;
        }

        /// <summary>
        /// Used before deleting the whole record. OriginalRows covers unchanged rows, deleted rows
        /// and the original versions of modified rows, so every stored record of every part table
        /// is checked.
        /// </summary>
        public bool ControlRecordDependency()
        {
            foreach (CServerPartTable PartTable in Tables)
            {
                // Each view is disposed in the finally block, even when the check returns early.
                DataView View = new DataView(PartTable.Table, "", "", DataViewRowState.OriginalRows);
                try
                {
                    if (!ControlRecordDependency(PartTable.ObjectInfo, View)) return false;
                }
                finally
                {
                    if (View != null) View.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// Both views are built from the same table with no sort or filter, so position i holds the
        /// same modified row in each. Dependencies are looked up with the original row, because
        /// other records refer to the old value. Only fields whose value actually changed are
        /// checked.
        /// </summary>
        public bool ControlModifiedRecordDependency(CTableInfo TableInfo, DataView Original, DataView Modified)
        {
            if (TableInfo.DependentFields.Count > 0)
                for (int i = 0; i < Original.Count; i++)
                    foreach (CFieldInfo FieldInfo in TableInfo.DependentFields)
                        if (CProjectHelper.IsColumnModified(FieldInfo, Original[i], Modified[i]) && !ControlRecordDependency(FieldInfo.Dependencies, Original[i]))
                            return false;
            return true;
        }

        /// <summary>
        /// NotControlModifiedRecordDependency bypasses the check.
        /// </summary>
        public bool ControlModifiedRecordDependency()
        {
            if (NotControlModifiedRecordDependency)
                return true;
            foreach (CServerPartTable PartTable in Tables)
            {
                // The nested try blocks make sure each view is disposed even if creating the
                // second one or the check throws.
                DataView Original = new DataView(PartTable.Table, "", "", DataViewRowState.ModifiedOriginal);
                try
                {
                    DataView Modified = new DataView(PartTable.Table, "", "", DataViewRowState.ModifiedCurrent);
                    try
                    {
                        if (!ControlModifiedRecordDependency(PartTable.ObjectInfo, Original, Modified))
                            return false;
                    }
                    finally
                    {
                        if (Modified != null) Modified.Dispose();
                    }
                }
                finally
                {
                    if (Original != null) Original.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// NotControlDeletedRecordDependency bypasses the check. The Deleted view exposes the
        /// removed rows' original values, which is what referencing records still point at.
        /// </summary>
        public bool ControlDeletedRecordDependency()
        {
            if (NotControlDeletedRecordDependency)
                return true;
            foreach (CServerPartTable PartTable in Tables)
            {
                DataView View = new DataView(PartTable.Table, "", "", DataViewRowState.Deleted);
                try
                {
                    if (!ControlRecordDependency(PartTable.ObjectInfo, View))
                        return false;
                }
                finally
                {
                    if (View != null) View.Dispose();
                }
            }
            return true;
        }

        #endregion

        #endregion

        #region Record Methods

        public override bool LoadRecords(CConditionInfo Filter, CRecordDirection Direction)
        {
            // The access check runs before any data is cleared.
            ProjectAdapter.CheckIsAccessible(PartInfo, AccessLevel);
            InternalBeforeLoadRecord();
            try
            {
                // Existing data is cleared first, so a failed or empty load leaves an empty part
                // rather than stale rows.
                ClearData();
                if (!MainTable.ObjectInfo.Visual)
                {
                    // Child tables are loaded only when the main table returned rows, since their
                    // selects are built from the loaded parent rows.
                    MainTable.FillTable(Filter, Direction);
                    if (MainTable.ActiveCount > 0)
                        LoadChildRecords(PartInfo.MainTableInfo.ChildTables);
                }
                InternalOnLoadRecord(base.Data);
                // Marks everything as unmodified, so values written by the load hook are not seen
                // as user edits.
                SetAllModified(false);
            }
            finally
            {
                // Runs in finally, so the after-load hook, the active-record registration and the
                // audit entry happen even when loading throws.
                InternalAfterLoadRecord();
                if (ProjectAdapter.CheckActiveRecordsEnabled(PartInfo))
                {
                    ProjectAdapter.SetRecordOwner(this);
                    ProjectAdapter.AddOrSetToActiveRecords(this, RecordOwnerUserName);
                }
                // Audit is written only when a row is active. The key is stringified through
                // Convert.ToString, and the filter is included only when usable. Audit and
                // active-user parts are excluded so they do not audit themselves.
                if (ProjectAdapter.CheckAuditEnabled() && !PartInfo.IsActiveUsersOrAuditDatas && ActiveRowView != null)
                    ProjectAdapter.AddToAuditDatas(CAuditProcessType.LoadPart, PartInfo.ProjectInfo.No, CProjectObjectType.Part, PartInfo.No, 0, ActiveKeyValue != null ? System.Convert.ToString(ActiveKeyValue) : "", "", Filter != null && Filter.IsUsable() ? Filter.GetAsString() : "", "", "");
            }
            return true;
        }

        /// <summary>
        /// Loads depth-first. Each child's select reads its parent's already filled rows, so a
        /// parent table is always filled before its children; visual tables and their subtrees are
        /// skipped.
        /// </summary>
        public void LoadChildRecords(CPartTableInfoList ChildTables)
        {
            foreach (CPartTableInfo TableInfo in ChildTables)
            {
                if (!TableInfo.Visual)
                {
                    this.Tables[TableInfo.TableIndex].FillTable(GetChildRecordSelectSql(TableInfo));
                    if (TableInfo.ChildTables.Count > 0)
                        LoadChildRecords(TableInfo.ChildTables);
                }
            }
        }

        /// <summary>
        /// Adds the main table's fixed filter, when usable, to the filter from the base class
        /// through JoinIfUsable.
        /// </summary>
        public override CConditionInfo GetFilter()
        {
            CConditionInfo Result = base.GetFilter();
            if (PartInfo.MainTableInfo.Filter.IsUsable())
                Result = CConditionInfo.JoinIfUsable(PartInfo.MainTableInfo.Filter, Result);
            return Result;
        }

        public override bool InternalBeforeSaveRecord()
        {
            // Virtual auto-increment values are assigned before the checks, so the uniqueness and
            // relation checks see the final key values.
            SetVirtualAutoIncrementFields(true, true);
            // The && chain stops at the first failing check, so only its warning is shown and
            // FLastError holds its message. The order puts the concurrent-edit check ahead of
            // relation, dependency and uniqueness checks.
            return base.InternalBeforeSaveRecord() && ControlModifiedByOtherAppRecords() && MainTable.ControlObjectRelations() &&
                ControlParentTableFieldRelations() && ControlRecordUpdateRelations() && ControlModifiedRecordDependency() && ControlDeletedRecordDependency() && ControlUniqueRecords();
        }

        public override bool InternalSavingRecord()
        {
            // Access is checked against whether the active row may be edited, before any row info
            // is written.
            ProjectAdapter.BaseCheckIsAccessible(PartInfo, MainTable.CanEditOnActiveRowView);
            // Parent row states and row info fields are set only when not suspended; the parent
            // states are set first.
            if (!SetRowInfoFieldValuesSuspended)
            {
                SetParentRowStates();
                SetRowInfoFieldValues();
            }

            DataTable TempWithAutoIncrementTable = null;
            // The temporary table filled here is handed to AfterApplyChangesToRecordList once the
            // save has succeeded.
            BeforeApplyChangesToRecordList(ref TempWithAutoIncrementTable);
            // Parents first, with virtual auto-increment fields. UpdateRecord reports failure by
            // throwing, so the false branch at the end is reached only if it returns false.
            if (UpdateRecord(true, true))
            {
                // After the write, database-computed fields (SQL expression fields with no client
                // expression and not used in field summaries) are read back for non-visual tables
                // that have visible rows.
                foreach (CServerPartTable PartTable in Tables)
                    if (!PartTable.ObjectInfo.Visual && PartTable.DefaultView.Count > 0 &&
                        PartTable.ObjectInfo.SqlExpressionFields.Count > 0)
                    {
                        CFieldInfoList Fields = null;
                        foreach (CPartFieldInfo Field in PartTable.ObjectInfo.SqlExpressionFields)
                            if (!Field.HasExpression && !Field.IsUsedInFieldSummary)
                            {
                                if (Fields == null) Fields = new CFieldInfoList();
                                Fields.Add(Field);
                            }
                        if (Fields != null)
                        {
                            // Builds one OR condition over all visible rows, matching each row on
                            // the first physical unique index. A group is created per row only
                            // when that index has more than one field, so a composite key stays
                            // together.
                            CConditionInfo Condition = new CConditionInfo(PartTable.ObjectInfo.Fields, CLogicOperator.Or);
                            foreach (DataRowView RowView in PartTable.DefaultView)
                            {
                                CConditionGroupInfo GroupInfo = null;
                                if (PartTable.ObjectInfo.Indexes.FirstPhysicalUniqueIndex.Fields.Count > 1)
                                    GroupInfo = CConditionGroupInfo.Create(Condition);
                                foreach (CFieldInfo IndexField in PartTable.ObjectInfo.Indexes.FirstPhysicalUniqueIndex.Fields.Fields)
                                    CConditionItemInfo.Create(Condition, GroupInfo, IndexField, RowView[IndexField.Name]);
                            }
                            // The key fields are loaded along with the computed fields, so each
                            // reloaded row can be matched back to its part row.
                            CFieldInfoList Info = new CFieldInfoList(PartTable.ObjectInfo.Indexes.FirstPhysicalUniqueIndex.Fields.Fields.Fields);
                            Info.AddRangeIfNotContains(Fields);
                            // Full access is granted just for this reload and restored in finally,
                            // even if the load throws.
                            bool SaveAllAccessible = ProjectAdapter.AllAccessible;
                            ProjectAdapter.AllAccessible = true;
                            try
                            {
                                DataTable DataTable = ProjectAdapter.LoadDataObject(PartTable.ObjectInfo, Info, Condition);
                                if (DataTable != null)
                                {
                                    foreach (DataRowView RowView in DataTable.DefaultView)
                                    {
                                        // Finds the part row with the same key values. Reloaded
                                        // rows with no match are ignored.
                                        int i = CDataSearch.Search(PartTable.DefaultView, PartTable.ObjectInfo.Indexes.FirstPhysicalUniqueIndex.Fields.Fields.Fields,
                                            CProjectDataHelper.GetFieldValues(PartTable.ObjectInfo.Indexes.FirstPhysicalUniqueIndex.Fields.Fields.Fields, RowView));
                                        if (i != -1)
                                        {
                                            DataRowView UpdatedView = PartTable.DefaultView[i];
                                            // If the row was Unchanged before the refreshed values
                                            // were written, its changes are accepted, so the
                                            // read-back does not leave a pending edit. Rows that
                                            // were already modified keep their state.
                                            bool Unchanged = UpdatedView.Row.RowState == DataRowState.Unchanged;
                                            CProjectDataHelper.SetFieldValues(Fields.Fields, UpdatedView, CProjectDataHelper.GetFieldValues(Fields.Fields, RowView));
                                            UpdatedView.EndEdit();
                                            if (Unchanged && UpdatedView.Row.RowState == DataRowState.Modified)
                                                UpdatedView.Row.AcceptChanges();
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                ProjectAdapter.AllAccessible = SaveAllAccessible;
                            }
                        }
                    }
                // Runs only after a successful write; the active-record entry is then refreshed
                // and a save audit with the part's data as XML is recorded.
                AfterApplyChangesToRecordList(TempWithAutoIncrementTable);
                if (ProjectAdapter.CheckActiveRecordsEnabled(PartInfo))
                    ProjectAdapter.AddOrSetToActiveRecords(this, null);
                if (ProjectAdapter.CheckAuditEnabled() && !PartInfo.IsActiveUsersOrAuditDatas)
                    ProjectAdapter.AddToAuditDatas(CAuditProcessType.SavePart, PartInfo.ProjectInfo.No, CProjectObjectType.Part, PartInfo.No, 0, ActiveKeyValue != null ? System.Convert.ToString(ActiveKeyValue) : "", "", "", "", CDataHelper.GetXmlData(base.Data));
                return true;
            }
            return false;
        }

        public override bool InternalBeforeDeleteRecord()
        {
            // The dependency check runs only when the base pre-delete check passed.
            if (base.InternalBeforeDeleteRecord())
                return ControlRecordDependency();
            return false;
        }

        public override bool InternalDeletingRecord()
        {
            // Access is checked against the main table's delete right before anything is removed.
            ProjectAdapter.BaseCheckIsAccessible(PartInfo, MainTable.CanDelete);
            // The key and a copy of the data are taken before DeleteTableRows, because the audit
            // entry written afterwards needs the values of the rows being removed.
            object EditGuid = ActiveKeyValue;
            DataSet Data = base.Data.Copy();
            DeleteTableRows();
            // UpdateRecord(false, false) writes child tables before their parents and skips
            // virtual auto-increment handling, which deletes need.
            bool Result = UpdateRecord(false, false);
            if (Result && ProjectAdapter.CheckActiveRecordsEnabled(PartInfo))
                ProjectAdapter.DeleteActiveRecord(this);
            if (Result && ProjectAdapter.CheckAuditEnabled() && !PartInfo.IsActiveUsersOrAuditDatas)
                ProjectAdapter.AddToAuditDatas(CAuditProcessType.DeletePart, PartInfo.ProjectInfo.No, CProjectObjectType.Part, PartInfo.No, 0, EditGuid != null ? System.Convert.ToString(EditGuid) : "", "", "", "", CDataHelper.GetXmlData(Data));
            return Result;
        }

        #endregion

        public string GetChildRecordSelectSql(CPartTableInfo TableInfo)
        {
            // The link conditions come from the loaded parent table's rows and the main table.
            CSqlConditionList Conditions = SqlBuilder.GetChildRecordSelectCondition(TableInfo, Tables[TableInfo.ParentTableInfo.TableIndex].Table, MainTable.Table);
            // With no link conditions, each identity field is compared with its empty value, so
            // the select still carries a filter rather than none.
            if (Conditions.Count == 0)
                foreach (CFieldInfo IdentityField in TableInfo.Indexes.IdentityUniqueIndex.Fields.Fields)
                    Conditions.Add(new CSqlCompareCondition((CSqlField)SqlBuilder.GetSqlField(IdentityField), IdentityField.GetEmptyValue()));
            else if (TableInfo.Filter.Count > 0)
            {
                // When the table has its own filter, the link conditions are wrapped in one group
                // and ANDed with that filter.
                CSqlConditionGroup ConditionGroup = new CSqlConditionGroup(Conditions.LogicOperator);
                ConditionGroup.AddRange(Conditions);
                Conditions = SqlBuilder.GetCondition(TableInfo.Filter);
                // A filter that is not AND-joined is first wrapped in a group. Example: filter A
                // OR B with link C becomes (A OR B) AND (C), rather than A OR B OR C.
                if (TableInfo.Filter.LogicOperator != CLogicOperator.And)
                    Conditions = new CSqlConditionList(CSqlLogicOperator.And, new ISqlCondition[] { new CSqlConditionGroup(Conditions.LogicOperator, Conditions.ToArray()) });
                Conditions.Add(ConditionGroup);
            }
            // The table's own select command supplies the column list; only its filter is
            // replaced.
            CSqlSelectCommand Select = Tables[TableInfo.TableIndex].GetSelectCommand(null);
            Select.Filter = Conditions;
            return Select.ToSql(DatabaseType);
        }

        #region UpdateRecord

        /// <summary>
        /// Copies the adapter's current transaction onto every table's data adapter. UpdateRecord
        /// calls it after beginning the transaction and again once it has ended.
        /// </summary>
        public void SetDataAdaptersTransaction()
        {
            foreach (CServerPartTable Table in Tables)
                CDataHelper.SetTransaction(Table.DataAdapter, Transaction);
        }

        /// <summary>
        /// Hook for subclasses. It runs inside the open transaction after all tables are written,
        /// so throwing here rolls the whole save back.
        /// </summary>
        public virtual void BeforeCommitRecord()
        {
        }

        public bool UpdateRecord(bool FirstParentTable, bool VirtualAutoIncrementFields)
        {
            // Everything below runs in one transaction. Nested parts created by DoRecordUpdates
            // use the same adapter and so the same transaction.
            ProjectAdapter.BeginTransaction();
            SetDataAdaptersTransaction();
            try
            {
                try
                {
                    // Shared through the recursion, so each table is written at most once however
                    // many paths reach it.
                    List<CPartTableInfo> UpdatedTables = new List<CPartTableInfo>();
                    foreach (CPartTableInfo TableInfo in PartInfo.Tables)
                        if (!TableInfo.Visual)
                        {
                            // Children that are not saved before their parent are written ahead of
                            // the parent table, presumably so rows being removed do not still
                            // point at a parent. ManyToOne children are left to the
                            // parent-first branch in the per-table overload.
                            foreach (CPartTableInfo PartTableInfo in TableInfo.ChildTables)
                                if (PartTableInfo.ParentTableRelationType != CParentTableRelationType.ManyToOne)
                                    UpdateRecord(PartTableInfo, FirstParentTable, VirtualAutoIncrementFields, UpdatedTables);
                            UpdateRecord(TableInfo, FirstParentTable, VirtualAutoIncrementFields, UpdatedTables);
                        }
                    // A second pass writes any table still holding changes, such as rows that
                    // DoRecordUpdates refreshed in a table that had already been written.
                    foreach (CServerPartTable Table in Tables)
                    {
                        if (!Table.ObjectInfo.Visual && Table.GetChanges() != null)
                            Table.UpdateRecords();
                    }
                    BeforeCommitRecord();
                    ProjectAdapter.CommitTransaction();
                }
                catch (Exception e)
                {
                    // Any failure rolls back and rethrows, so callers see the exception rather
                    // than a false result.
                    ProjectAdapter.RollbackTransaction();
                    throw e;
                }
            }
            finally
            {
                // Runs after commit or rollback, so the adapters take whatever transaction the
                // project adapter now reports.
                SetDataAdaptersTransaction();
            }
            return true;
        }

        /// <summary>
        /// Writes one table after whatever it depends on. FirstParentTable chooses parent-first
        /// order for saves and child-first order for deletes.
        /// </summary>
        public void UpdateRecord(CPartTableInfo TableInfo, bool FirstParentTable, bool VirtualAutoIncrementFields, List<CPartTableInfo> UpdatedTables)
        {
            if (UpdatedTables.Contains(TableInfo))
                return;
            if (FirstParentTable)
            {
                // In parent-first mode, a ManyToOne parent that is not visual is written first, so
                // its rows exist before this table's rows refer to them.
                if (TableInfo.ParentTableRelationType == CParentTableRelationType.ManyToOne && TableInfo.ParentTableInfo != null && !TableInfo.ParentTableInfo.Visual)
                    UpdateRecord(TableInfo.ParentTableInfo, FirstParentTable, VirtualAutoIncrementFields, UpdatedTables);
            }
            else
            {
                // In child-first mode, each non-visual child is written before this table.
                foreach (CPartTableInfo PartTableInfo in TableInfo.ChildTables)
                    if (!PartTableInfo.Visual)
                    {
                        // Before a child is written, any other part table with an object relation
                        // that targets the child (other than the child's parent) is written first.
                        foreach (CPartTableInfo ExtraPartTableInfo in TableInfo.PartInfo.Tables)
                            if (ExtraPartTableInfo != TableInfo)
                                foreach (CObjectRelationInfo ObjectRelationInfo in ExtraPartTableInfo.ObjectRelations)
                                    foreach (CObjectRelationItemInfo ItemInfo in ObjectRelationInfo.Items)
                                        if (PartTableInfo.TableInfo == ItemInfo.RelationObjectInfo && 
                                            PartTableInfo.TableInfo.ParentTableInfo != ExtraPartTableInfo.TableInfo && !ExtraPartTableInfo.Visual)
                                            UpdateRecord(ExtraPartTableInfo, FirstParentTable, VirtualAutoIncrementFields, UpdatedTables);
                        UpdateRecord(PartTableInfo, FirstParentTable, VirtualAutoIncrementFields, UpdatedTables);
                    }
            }
            // Virtual auto-increment values are filled on the visible rows just before this table
            // is written.
            if (VirtualAutoIncrementFields)
                SetVirtualAutoIncrementFields(TableInfo, Tables[TableInfo.TableIndex].DefaultView, true, true);
            // Record updates run before the table's own rows are written, using the in-memory row
            // versions.
            DoRecordUpdates(TableInfo, Tables[TableInfo.TableIndex].Table);
            Tables[TableInfo.TableIndex].UpdateRecords();
            // The table is marked done only after it is written.
            UpdatedTables.Add(TableInfo);
        }

        #region DoRecordUpdates

        /// <summary>
        /// Runs the opposite pass on the old versions first, then the forward pass on the new ones.
        /// Example: a row switched from linking record X to record Y undoes the X effect, then
        /// applies the Y effect.
        /// </summary>
        public void DoRecordUpdates(CPartTableInfo TableInfo, DataTable Table)
        {
            if (TableInfo.RecordUpdates.Count == 0)
                return;
            DoRecordUpdates(TableInfo, Table, true);
            DoRecordUpdates(TableInfo, Table, false);
        }

        public void DoRecordUpdates(CPartTableInfo TableInfo, DataTable Table, bool Opposite)
        {
            if (TableInfo.RecordUpdates.Count == 0)
                return;
            // Forward pass: added rows and the current versions of modified rows. Opposite pass:
            // deleted rows and the original versions of modified rows.
            DataViewRowState State = DataViewRowState.Added | DataViewRowState.ModifiedCurrent;
            if (Opposite)
                State = DataViewRowState.Deleted | DataViewRowState.ModifiedOriginal;
            // The view is disposed in finally even if an update throws.
            DataView View = new DataView(Table, "", "", State);
            try
            {
                DoRecordUpdates(TableInfo, View, Opposite);
            }
            finally
            {
                if (View != null) View.Dispose();
            }
        }

        public void DoRecordUpdates(CPartTableInfo TableInfo, DataView View, bool Opposite)
        {
            if (TableInfo.RecordUpdates.Count == 0)
                return;
            foreach (DataRowView RowView in View)
                DoRecordUpdates(TableInfo, RowView, Opposite);
        }

        public void DoRecordUpdates(CPartTableInfo TableInfo, object Data, bool Opposite)
        {
            // NotDoRecordUpdates turns all record updates off for this part.
            if (NotDoRecordUpdates) return;
            foreach (CRecordUpdateInfo UpdateInfo in TableInfo.RecordUpdates)
            {
                // Updates whose condition does not match the row are skipped.
                if (!IsRecordUpdateSuitable(UpdateInfo, Data))
                    continue;
                if (UpdateInfo.UpdateType == CRecordUpdateType.Field)
                {
                    // Field updates run SQL directly through the adapter's shared command, inside
                    // the save transaction.
                    string sql = SqlBuilder.GetRecordUpdateSql(UpdateInfo, Data, Opposite);

                    ProjectAdapter.CommonCommand.Transaction = Transaction;
                    ProjectAdapter.CommonCommand.CommandText = sql;
                    int UpdatedCount = ProjectAdapter.CommonCommand.ExecuteNonQuery();
                    // With MustCreateIfNotExist, an update that touched no row means the target
                    // record is missing: it is created through its own part with system access and
                    // the same update is run again. Only the forward pass does this; undoing an
                    // old value never creates a record.
                    if (UpdatedCount == 0 && !Opposite && UpdateInfo.ControlType == CRecordUpdateControlType.MustCreateIfNotExist)
                    {
                        using (CServerPart UpdatePart = Create(ProjectAdapter, UpdateInfo.UpdatePartInfo, null, null, OnShowMessageEvent, OnExceptionEvent))
                        {
                            UpdatePart.SetAllAccessLevel(CListAccessLevel.ViewAddEditDelete);
                            UpdatePart.NewRecord();
                            DataRowView RowView = UpdatePart.ActiveRowView;
                            foreach (CRecordUpdateFieldRelationInfo FieldRelation in UpdateInfo.FieldRelations)
                                CDataHelper.SetData(RowView, FieldRelation.RelationFieldInfo.Name, FieldRelation.RelationedValueType == CValueType.Field ?
                                    CDataHelper.GetData(Data, FieldRelation.RelationedFieldInfo.Name) : FieldRelation.RelationedValue);
                            if (!UpdatePart.SaveRecord())
                                throw new CProjectException("Kayıt güncellemesi için güncellenecek tabloya yeni kayıt eklenirken hata oluştu !" + Environment.NewLine +
                                    "UpdatePartError = " + UpdatePart.GetLastError() + Environment.NewLine +
                                    "PartName = " + PartInfo.Name + Environment.NewLine +
                                    "PartTableName = " + TableInfo.Name + Environment.NewLine +
                                    "UpdateNo = " + UpdateInfo.No + Environment.NewLine +
                                    "UpdateType = " + UpdateInfo.UpdateType + Environment.NewLine +
                                    "UpdateTableName = " + UpdateInfo.UpdateTableInfo.Name + Environment.NewLine +
                                    "UpdatePartName = " + UpdateInfo.TableInfo.Name);
                        }
                        // The same SQL runs again now that the target record exists; its row count
                        // is not checked.
                        ProjectAdapter.CommonCommand.CommandText = sql;
                        ProjectAdapter.CommonCommand.ExecuteNonQuery();
                    }
                    // If this part itself holds the update's target table, its first matching row
                    // receives the fields just written, so the in-memory data agrees with the
                    // database.
                    foreach (CServerPartTable PartTable in Tables)
                        if (PartTable.ObjectInfo.TableInfo == UpdateInfo.UpdateTableInfo)
                        {
                            CConditionInfo Condition = SqlBuilder.GetRecordUpdateRelationCondition(UpdateInfo, Data);
                            DataRow[] DataRows = PartTable.Table.Select(SqlBuilder.GetConditionSql(Condition, true));
                            if (DataRows.Length > 0)
                            {
                                DataTable DataTable = ProjectAdapter.LoadDataObject(UpdateInfo.UpdateTableInfo, UpdateInfo.FieldAssignments.TargetFields, Condition);
                                if (DataTable.DefaultView.Count > 0) 
                                {
                                    foreach (CFieldInfo FieldInfo in UpdateInfo.FieldAssignments.TargetFields)
                                        CDataHelper.SetData(DataRows[0], FieldInfo.Name, CDataHelper.GetData(DataTable.DefaultView[0], FieldInfo.Name), true);
                                    DataRows[0].EndEdit();
                                }
                            }
                        }
                    // The shared command is detached from the transaction once this update's SQL
                    // has run.
                    ProjectAdapter.CommonCommand.Transaction = null;
                }
                else if (UpdateInfo.UpdateType == CRecordUpdateType.Row)
                {
                    // Row updates find the target record through the field relations, each taking
                    // a field value from the row or a fixed value.
                    CConditionInfo Condition = new CConditionInfo(UpdateInfo.UpdatePartInfo.MainTableInfo.Fields);
                    foreach (CRecordUpdateFieldRelationInfo FieldRelation in UpdateInfo.FieldRelations)
                        CConditionItemInfo.Create(Condition, FieldRelation.RelationFieldInfo,
                            FieldRelation.RelationedValueType == CValueType.Field ? CDataHelper.GetData(Data,
                            FieldRelation.RelationedFieldInfo.Name) : FieldRelation.RelationedValue);
                    // A separate part with full access loads the target. It is disposed at the end
                    // of the using block, which also removes its active record.
                    using (CServerPart UpdatePart = Create(ProjectAdapter, UpdateInfo.UpdatePartInfo, Condition, null, OnShowMessageEvent, OnExceptionEvent))
                    {
                        UpdatePart.SetAllAccessLevel(CListAccessLevel.ViewAddEditDelete);
                        UpdatePart.LoadRecords();
                        bool Exists = UpdatePart.MainTable.ActiveCount > 0;
                        if (Opposite)
                        {
                            // The opposite pass deletes the target record if it exists. A failed
                            // delete throws a CProjectException naming the part, table and update,
                            // which rolls back the enclosing save.
                            if (Exists)
                            {
                                if (!UpdatePart.DeleteRecord())
                                    throw new CProjectException("Kayıt güncellemesi için güncellenecek tablodan kayıt silinirken hata oluştu !" + Environment.NewLine +
                                        "UpdatePartError = " + UpdatePart.GetLastError() + Environment.NewLine +
                                        "PartName = " + PartInfo.Name + Environment.NewLine +
                                        "PartTableName = " + TableInfo.Name + Environment.NewLine +
                                        "UpdateNo = " + UpdateInfo.No + Environment.NewLine +
                                        "UpdateType = " + UpdateInfo.UpdateType + Environment.NewLine +
                                        "UpdateTableName = " + UpdateInfo.UpdateTableInfo.Name + Environment.NewLine +
                                        "UpdatePartName = " + UpdateInfo.TableInfo.Name);
                            }
                        }
                        else
                        {
                            // The forward pass creates the target when it is missing and fills its
                            // relation fields. It then applies every field assignment, on new and
                            // existing records alike, and saves; a failed save throws.
                            if (!Exists)
                                UpdatePart.NewRecord();
                            DataRowView RowView = UpdatePart.ActiveRowView;
                            if (!Exists)
                            {
                                foreach (CRecordUpdateFieldRelationInfo FieldRelation in UpdateInfo.FieldRelations)
                                    CDataHelper.SetData(RowView, FieldRelation.RelationFieldInfo.Name, FieldRelation.RelationedValueType == CValueType.Field ?
                                        CDataHelper.GetData(Data, FieldRelation.RelationedFieldInfo.Name) : FieldRelation.RelationedValue);
                            }
                            foreach (CRecordUpdateFieldAssignmentInfo FieldAssignment in UpdateInfo.FieldAssignments)
                                CDataHelper.SetData(RowView, FieldAssignment.TargetFieldInfo.Name, FieldAssignment.SourceValueType == CValueType.Field ?
                                    CDataHelper.GetData(Data, FieldAssignment.SourceFieldInfo.Name) : FieldAssignment.SourceValue);
                            if (!UpdatePart.SaveRecord())
                                throw new CProjectException("Kayıt güncellemesi için güncellenecek tabloya yeni kayıt eklenirken hata oluştu !" + Environment.NewLine +
                                    "UpdatePartError = " + UpdatePart.GetLastError() + Environment.NewLine +
                                    "PartName = " + PartInfo.Name + Environment.NewLine +
                                    "PartTableName = " + TableInfo.Name + Environment.NewLine +
                                    "UpdateNo = " + UpdateInfo.No + Environment.NewLine +
                                    "UpdateType = " + UpdateInfo.UpdateType + Environment.NewLine +
                                    "UpdateTableName = " + UpdateInfo.TableInfo.Name + Environment.NewLine +
                                    "UpdatePartName = " + UpdateInfo.TableInfo.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An update with no condition always applies. Otherwise the condition is evaluated by the
        /// part table that owns the update, which is found through its TableIndex.
        /// </summary>
        public bool IsRecordUpdateSuitable(CRecordUpdateInfo UpdateInfo, object Data)
        {
            return !UpdateInfo.HasCondition || 
                Tables[(UpdateInfo.TableInfo as CPartTableInfo).TableIndex].ControlCondition(UpdateInfo.Condition, Data);
        }

        #endregion

        #endregion

        #region ICloneable

        public override CPartBase<CServerPartTable> Clone()
        {
            // Builds a new part from the same configuration with a new ID. Only the main table's
            // default values are copied, not loaded data.
            CServerPart Result = Create(ProjectAdapter, PartInfo, InitialFilter, RecordList, OnShowMessageEvent, OnExceptionEvent);
            MainTable.DefaultValues.CopyTo(Result.MainTable.DefaultValues);
            return Result;
        }

        public CServerPart Copy(bool NewData)
        {
            // Delegates to the base Copy and narrows the result; a non-CServerPart result reads as
            // null.
            return base.Copy(NewData) as CServerPart;
        }

        public new CServerPart Copy()
        {
            // Hides the base parameterless Copy, so calls through a CServerPart reference get a
            // CServerPart back.
            return base.Copy() as CServerPart;
        }

        #endregion
    }
}
