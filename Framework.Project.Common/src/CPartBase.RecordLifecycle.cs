/*
 * Loads, creates, saves and deletes the record held by a part, wrapping each operation in a fixed
 * before/doing/after sequence that sets State, raises the matching events and resets data history.
 * Loading suspends integration between InternalBeforeLoadRecord and InternalAfterLoadRecord, hands
 * each part table its own DataTable from the loaded DataSet, and then restores positions. Record
 * navigation and refresh build OR-joined condition trees from the ordered or identity-index fields
 * of the main table and pass them to LoadRecords. The object-relation helpers write relationed
 * field values under a suspension flag and look up matching rows, first in the part's own tables
 * and then through ProjectAdapter, to fill target fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Framework;
using Framework.Data;
using Framework.Utils;
using Framework.Project.Info;
using Framework.Project.Data;
using System.ServiceModel;

namespace Framework.Project.Common
{
    public abstract partial class CPartBase<TDataObject> : CPartBase where TDataObject : CDataObjectBase, new()
    {
        /// <summary>
        /// Sets all five change-notification suspension flags to the opposite of Enabled, then
        /// passes the same value to every table, so part-level and table-level notifications are
        /// switched together.
        /// </summary>
        public virtual void EnableIntegration(bool Enabled)
        {
            SummariesSuspended = !Enabled;
            ItemChangeSuspended = !Enabled;
            ListChangeSuspended = !Enabled;
            PositionChangeSuspended = !Enabled;
            CurrentItemChangeSuspended = !Enabled;

            foreach (TDataObject ATable in Tables)
                ATable.EnableIntegration(Enabled);
        }

        public void SuspendIntegration()
        {
            EnableIntegration(false);
        }

        public void ResumeIntegration()
        {
            EnableIntegration(true);
        }

        /// <summary>
        /// First step of a load. It sets State to Loading and saves positions before integration is
        /// suspended. InternalAfterLoadRecord undoes these steps in reverse, so the two calls must
        /// always be paired.
        /// </summary>
        public virtual bool InternalBeforeLoadRecord()
        {
            State = CPartState.Loading;

            TrySavePositions();

            SuspendIntegration();

            ResetLastError();

            foreach (TDataObject ATable in Tables)
                ATable.InternalBeforeLoadRecord();

            CallBeforeLoadRecordEvent(this, EventArgs.Empty);

            return true;
        }

        /// <summary>
        /// Each part table receives the DataSet table that has the same TableName as its own table.
        /// A table missing from Data is passed on as null.
        /// </summary>
        public virtual bool InternalOnLoadRecord(DataSet Data)
        {
            foreach (TDataObject ATable in Tables)
                ATable.InternalOnLoadRecord(Data.Tables[ATable.Table.TableName]);
            CallOnLoadRecordEvent(this, new CDataSetEventArgs(Data));
            return true;
        }

        /// <summary>
        /// Integration is resumed before positions are reloaded, and data history is reset only
        /// after the loaded rows are in place. The loaded data therefore becomes the unmodified
        /// baseline, and the selection is cleared because its old rows no longer apply.
        /// </summary>
        public virtual bool InternalAfterLoadRecord()
        {
            foreach (TDataObject ATable in Tables)
                ATable.InternalAfterLoadRecord();

            CallAfterLoadRecordEvent(this, EventArgs.Empty);

            ResumeIntegration();
            
            TryLoadPositions();

            ResetDataHistory();

            SelectedRows = null;

            State = CPartState.Normal;

            return true;
        }

        /// <summary>
        /// Builds one Equal condition item per field/value pair. Values is indexed by the position
        /// in Fields, so it needs at least as many entries as Fields.
        /// </summary>
        public void LoadRecord(CFieldInfo[] Fields, Object[] Values)
        {
            CConditionInfo ACondition = new CConditionInfo(PartInfo.MainTableInfo.Fields);
            for (int i = 0; i < Fields.Length; i++)
                CConditionItemInfo.Create(ACondition, Fields[i], Values[i]);
            LoadRecords(ACondition);
        }

        /// <summary>
        /// Loads by the identity unique index of the main table. Values must follow that index's
        /// field order.
        /// </summary>
        public void LoadRecord(Object[] Values)
        {
            LoadRecord(PartInfo.MainTableInfo.Indexes.IdentityUniqueIndex.Fields.Fields.Fields, Values);
        }

        /// <summary>
        /// Extracts the identity index field values from Data, which may be a row or an object, and
        /// loads by them.
        /// </summary>
        public void LoadRecord(Object Data)
        {
            LoadRecord((Object[])CProjectDataHelper.GetFieldValues(PartInfo.MainTableInfo.Indexes.IdentityUniqueIndex.Fields.Fields.Fields, Data));
        }

        public void LoadRecord(CFieldInfoList Fields, Object Data)
        {
            LoadRecords(CSqlBuilder.GetFieldsDataCondition(Fields, Fields, Data));
        }

        /// <summary>
        /// Moves to the adjacent record in the main table's sort order. It returns false when no
        /// ordered fields exist, or when Next/Previous is requested and there is no active row.
        /// First and Last use only the part filter and leave the ordering to LoadRecords through
        /// Direction.
        /// </summary>
        public bool LoadRecord(CRecordDirection Direction)
        {
            COrderedFieldInfoList InOrderedFields = PartInfo.MainTableInfo.OrderedFields;
            if (InOrderedFields.Count == 0)
                return false;

            CConditionInfo ACondition = null;

            // For Next/Previous, one clause is built per prefix of the ordered fields, and the
            // clauses are OR-joined. Example with ascending A and B, current values a and b,
            // moving Next: j=0 gives (A >= a AND B > b), and j=1 gives (A > a). The strict
            // operator is used only on the last field of each prefix.
            if (Direction != CRecordDirection.First && Direction != CRecordDirection.Last)
            {
                if (MainTable.ActiveRowView == null)
                    return false;

                ACondition = new CConditionInfo(PartInfo.MainTableInfo.Fields);
                ACondition.LogicOperator = CLogicOperator.Or;
                for (int j = 0; j < InOrderedFields.Count; j++)
                {
                    CConditionGroupInfo ACurrentGroup = null;
                    // A group is only needed when a clause has more than one item. A single-field
                    // prefix is added straight to the OR-level condition.
                    if (InOrderedFields.Count - j > 1)
                        ACurrentGroup = CConditionGroupInfo.Create(ACondition);

                    for (int i = 0; i < InOrderedFields.Count - j; i++)
                    {
                        CCompareOperator AOp = CCompareOperator.Equal;
                        bool AIsLast = i == InOrderedFields.Count - 1 - j;
                        // Ascending while moving Next, or descending while moving Previous, means
                        // that later records have larger values. Every other combination compares
                        // downward.
                        if (Direction == CRecordDirection.Next && InOrderedFields[i].OrderType == COrderType.Ascending ||
                            Direction == CRecordDirection.Previous && InOrderedFields[i].OrderType == COrderType.Descending)
                            AOp = AIsLast ? CCompareOperator.Great : CCompareOperator.GreatEqual;
                        else
                            AOp = AIsLast ? CCompareOperator.Less : CCompareOperator.LessEqual;
                        CConditionItemInfo.Create(ACondition, ACurrentGroup, InOrderedFields[i].FieldInfo, AOp, MainTable.ActiveView[0][InOrderedFields[i].FieldInfo.Name]);
                    }
                } // for (int j = 0; j < InOrderedFields.Count; j++)
            }

            // The navigation condition is combined with the part's normal filter, so navigation
            // never leaves the filtered set.
            if (ACondition == null)
                ACondition = GetFilter();
            else
                ACondition = CConditionInfo.JoinIfUsable(GetFilter(), ACondition);

            // MergeEmptyData is turned off only for the navigation load and is always turned back
            // on in finally, even if the load throws.
            MergeEmptyData = false;
            try
            {
                if (LoadRecords(ACondition, Direction) && MainTable.ActiveView.Count > 0)
                {
                    // Keeps the record list in step by searching its table for the newly loaded
                    // row's unique index values. A result of -1 means the row is not in the list,
                    // and the list position is then left unchanged.
                    if (RecordList != null)
                    {
                        Int32 IPosition = CDataSearch.Search(RecordList.Table, RecordList.ObjectInfo.UniqueIndexFields.Fields, (object[])CProjectDataHelper.GetFieldValues(RecordList.ObjectInfo.UniqueIndexFields.Fields, MainTable.ActiveView[0]));
                        if (IPosition != -1)
                            RecordList.SetPosition(IPosition);
                    }
                    return true;
                }

                return false;
            }
            finally
            {
                MergeEmptyData = true;
            }
        }

        /// <summary>
        /// The base version loads nothing and reports failure. Derived parts supply the actual
        /// loading, and all other load overloads route through this method.
        /// </summary>
        public virtual bool LoadRecords(CConditionInfo Filter, CRecordDirection Direction)
        {
            return false;
        }

        public void LoadRecords(CConditionInfo Filter)
        {
            LoadRecords(Filter, CRecordDirection.None);
        }

        public override void LoadRecords()
        {
            LoadRecords(GetFilter());
        }

        /// <summary>
        /// Reloads the rows currently shown in the main view by their identity values. Rows that
        /// are new (Added) or Detached have no stored counterpart, so they are skipped. If nothing
        /// remains, no load happens.
        /// </summary>
        public override void Refresh()
        {
            RestorePositions = true;

            List<Object[]> AValuesList = new List<Object[]>();
            foreach (DataRowView ARowView in MainTable.ActiveView)
                if (ARowView.Row.RowState != DataRowState.Detached && ARowView.Row.RowState != DataRowState.Added)
                    AValuesList.Add((object[])CProjectDataHelper.GetFieldValues(PartInfo.MainTableInfo.Indexes.IdentityUniqueIndex.Fields.Fields.Fields, ARowView));
            if (AValuesList.Count == 0)
                return;

            CConditionInfo ACondition = new CConditionInfo(PartInfo.MainTableInfo.Fields);
            ACondition.LogicOperator = CLogicOperator.Or;
            // Each row becomes one AND group of its identity fields, and the rows are OR-joined.
            // For example, two rows with a two-field key give (K1=x AND K2=y) OR (K1=u AND K2=v).
            // A single-field key needs no group.
            foreach (Object[] AValues in AValuesList)
            {
                CConditionGroupInfo AGroup = null;
                if (AValues.Length > 1)
                    AGroup = CConditionGroupInfo.Create(ACondition);
                for (int j = 0; j < AValues.Length; j++)
                    CConditionItemInfo.Create(ACondition, AGroup, PartInfo.MainTableInfo.Indexes.IdentityUniqueIndex.Fields.Fields.Fields[j], AValues[j]);
            }

            LoadRecords(ACondition);
        }

        /// <summary>
        /// During a load, integration is already suspended by InternalBeforeLoadRecord, so only
        /// binding is suspended here. In any other state, everything is suspended. Reset decides
        /// whether the virtual auto-increment counters are reset when the existing data is cleared
        /// before the merge.
        /// </summary>
        public virtual void MergeData(DataSet Data, bool Reset, bool Suspend)
        {
            if (Suspend)
                if (State == CPartState.Loading)
                    SuspendBinding();
                else
                    SuspendAll();
            try
            {
                ClearData(Reset);
                Framework.Data.CDataHelper.MergeData(Data, this.Data);
            }
            finally
            {
                if (State == CPartState.Loading)
                    ResumeBinding();
                else
                    ResumeAll();
            }
        }

        /// <summary>
        /// Besides clearing the tables, it drops the record owner. It also restarts the virtual
        /// auto-increment counters unless ClearData(bool) has turned that off for this call.
        /// </summary>
        public override void ClearData()
        {
            base.ClearData();

            ClearRecordOwner();

            if (ResetVirtualAutoIncrementFieldCurrentValuesWhenClearingData)
                ResetVirtualAutoIncrementFieldCurrentValues();
        }

        /// <summary>
        /// The flag is changed only for the duration of this call and is always set back to true,
        /// so the plain ClearData resets the counters by default.
        /// </summary>
        public void ClearData(bool Reset)
        {
            ResetVirtualAutoIncrementFieldCurrentValuesWhenClearingData = Reset;
            try
            {
                ClearData();
            }
            finally
            {
                ResetVirtualAutoIncrementFieldCurrentValuesWhenClearingData = true;
            }
        }

        /// <summary>
        /// Depth-first clearing: each table's child tables are cleared before its own rows, walking
        /// the whole child hierarchy.
        /// </summary>
        public void ClearChildData(CPartTableInfoList ChildTables)
        {
            foreach (CPartTableInfo ATableInfo in ChildTables)
            {
                if (ATableInfo.ChildTables.Count > 0)
                    ClearChildData(ATableInfo.ChildTables);
                Data.Tables[ATableInfo.TableIndex].Rows.Clear();
            }
        }

        /// <summary>
        /// Combines InitialFilter, Filter and UserFilter in that order through JoinIfUsable. Every
        /// load that has no explicit condition uses the result.
        /// </summary>
        public virtual CConditionInfo GetFilter()
        {
            return CConditionInfo.JoinIfUsable(CConditionInfo.JoinIfUsable(InitialFilter, Filter), UserFilter);
        }

        public override string ToString()
        {
            return this.GetType().Name + " - " + PartName;
        }

        public void StartTraceModifiedFields()
        {
            foreach (TDataObject ATable in Tables)
                ATable.StartTraceModifiedFields();
        }

        public void EndTraceModifiedFields()
        {
            foreach (TDataObject ATable in Tables)
                ATable.EndTraceModifiedFields();
        }

        /// <summary>
        /// Sets the current and the last modified flags together. It is called after a successful
        /// new, save or delete, so the part no longer reports pending changes.
        /// </summary>
        public void SetAllModified(bool Value)
        {
            Modified = Value;
            LastModified = Value;
        }

        /// <summary>
        /// Notifies the adapter of the new part ID, clears existing data, then adds the first row
        /// view and creates the first rows across all part tables.
        /// </summary>
        protected virtual void InternalNewRecord()
        {
            if (ProjectAdapter != null)
                ProjectAdapter.NewPart(ID);

            ClearData();

            AddNewRowView();
            CreateFirstRows(PartInfo.Tables, true, true);
        }

        public virtual bool CanNewRecord()
        {
            return true;
        }

        public virtual bool InternalBeforeNewRecord()
        {
            ResetLastError();

            CallBeforeNewRecordEvent(this, EventArgs.Empty);

            return true;
        }

        /// <summary>
        /// Modified-change notifications are suspended while the blank record's rows are created.
        /// Filling the defaults therefore does not mark the part as modified, and the flag is
        /// cleared in finally even on failure.
        /// </summary>
        public virtual bool InternalNewingRecord()
        {
            ModifiedChangeSuspended = true;
            try
            {
                InternalNewRecord();
            }
            finally
            {
                ModifiedChangeSuspended = false;
            }

            return true;
        }

        public virtual bool InternalAfterNewRecord()
        {
            CallAfterNewRecordEvent(this, EventArgs.Empty);

            ResetDataHistory();

            return true;
        }

        public virtual void CancelNewRecord()
        {
        }

        /// <summary>
        /// Runs the before, newing and after steps in order, and each step must return true for the
        /// next to run. CancelNewRecord is called whenever the result is false, whether from a step
        /// returning false or from an exception the handler marked Handled. State is always
        /// returned to Normal.
        /// </summary>
        public virtual bool NewRecord()
        {
            bool AResult = false;
            if (CanNewRecord())
            {
                try
                {
                    State = CPartState.NewRecord;

                    if (InternalBeforeNewRecord())
                        if (InternalNewingRecord())
                            if (InternalAfterNewRecord())
                            {
                                AResult = true;
                                SetAllModified(false);
                            } // InternalAfterNewRecord()
                } // try
                catch (Exception AException)
                {
                    // The exception text is kept in FLastError and offered to OnException
                    // handlers. It is rethrown only if no handler sets Handled, in which case the
                    // method returns false.
                    FLastError = AException.ToString();
                    CExceptionEventArgs AEventArgs = new CExceptionEventArgs(AException);
                    CallOnExceptionEvent(this, AEventArgs);
                    if (!AEventArgs.Handled)
                        throw AException;
                } // catch
                finally
                {
                    if (!AResult)
                        CancelNewRecord();
                    State = CPartState.Normal;
                }
            } // if (CanNewRecord())

            return AResult;
        }

        public virtual bool CanSaveRecord()
        {
            return true;
        }

        /// <summary>
        /// Runs the validations in a fixed order with short-circuit evaluation, so the first
        /// failing check stops the rest. Warning-level required fields are checked only when
        /// ControlWarnRequiredFields is set.
        /// </summary>
        public virtual bool InternalBeforeSaveRecord()
        {
            ResetLastError();

            CallBeforeSaveRecordEvent(this, EventArgs.Empty);

            if (ControlEmptyRecords() && 
                ControlUnSuitableExpressions(true) &&
                ControlDeletedRecordUnSuitableExpressions() &&
                MainTable.ControlRequiredFields(null, false, true) &&
                (!ControlWarnRequiredFields || MainTable.ControlRequiredFields(null, true, true)) &&
                MainTable.ControlRegularExpressionFields(null, true) &&
                MainTable.ControlLimitedFields(null, true) &&
                ControlUniqueInTableRecords())
                    return true;

            return false;
        }

        public virtual bool InternalSavingRecord()
        {
            return true;
        }

        public virtual bool InternalAfterSaveRecord()
        {
            CallAfterSaveRecordEvent(this, EventArgs.Empty);

            ResetDataHistory();

            return true;
        }

        /// <summary>
        /// Pending edits in all tables are ended before CanSaveRecord and validation, so values
        /// still being edited in controls are included in the checks. Success clears the modified
        /// flags, and exceptions follow the same OnException handling as NewRecord.
        /// </summary>
        public virtual bool SaveRecord()
        {
            bool AResult = false;
            EndEditAllTables();
            if (CanSaveRecord())
            {
                State = CPartState.Saving;
                try
                {
                    if (InternalBeforeSaveRecord())
                        if (InternalSavingRecord())
                            if (InternalAfterSaveRecord())
                            {
                                AResult = true;
                                SetAllModified(false);
                            } // InternalAfterSaveRecord()
                } // try
                catch (Exception AException)
                {
                    FLastError = AException.ToString();
                    CExceptionEventArgs AEventArgs = new CExceptionEventArgs(AException);
                    CallOnExceptionEvent(this, AEventArgs);
                    if (!AEventArgs.Handled)
                        throw AException;
                } // catch
                finally
                {
                    State = CPartState.Normal;
                }
            } // if (CanSaveRecord())

            return AResult;
        }

        /// <summary>
        /// Captures the main table's pending changes before they are applied, but only when a
        /// record list exists. Changes is otherwise null, and so is the GetChanges result when
        /// there are no changes.
        /// </summary>
        protected void BeforeApplyChangesToRecordList(ref DataTable Changes)
        {
            Changes = null;
            if (RecordList != null)
                Changes = MainTable.Table.GetChanges();
        }

        /// <summary>
        /// Pushes the captured changes into the record list with its column-change handling
        /// suspended. The previous suspension value is restored rather than forced to false, so
        /// nested suspensions stay intact.
        /// </summary>
        protected void AfterApplyChangesToRecordList(DataTable Changes)
        {
            if (RecordList != null && Changes != null)
            {
                bool AColumnChangeSuspended = RecordList.ColumnChangeSuspended;
                RecordList.ColumnChangeSuspended = true;
                try
                {
                    RecordList.SetUpdatedRecords(Changes, MainTable.Table);
                }
                finally
                {
                    RecordList.ColumnChangeSuspended = AColumnChangeSuspended;
                }
            }
        }

        public virtual bool CanDeleteRecord()
        {
            return true;
        }

        /// <summary>
        /// A full copy of the main table is taken before deletion, but only when a record list
        /// exists. After the delete it is used to remove the same rows from the list. It returns
        /// false when the deleted-record expression checks fail.
        /// </summary>
        public virtual bool InternalBeforeDeleteRecord()
        {
            LastDeleted = null;
            if (RecordList != null)
                LastDeleted = MainTable.Table.Copy();
            ResetLastError();

            CallBeforeDeleteRecordEvent(this, EventArgs.Empty);

            return ControlUnSuitableExpressions(false);
        }

        public virtual bool InternalDeletingRecord()
        {
            return true;
        }

        /// <summary>
        /// LastDeleted may be null here when there is no record list, and the event still receives
        /// it. The part's data is cleared last, after history and selection are reset.
        /// </summary>
        public virtual bool InternalAfterDeleteRecord()
        {
            if (RecordList != null && LastDeleted != null)
                RecordList.SetDeletedRecords(LastDeleted);
            CallAfterDeleteRecordEvent(this, new CDataTableEventArgs(LastDeleted));

            ResetDataHistory();

            SelectedRows = null;

            Data.Clear();
            return true;
        }

        /// <summary>
        /// Uses the same before/doing/after pattern and exception handling as SaveRecord. State is
        /// Deleting during the sequence and always returns to Normal.
        /// </summary>
        public virtual bool DeleteRecord()
        {
            bool AResult = false;
            if (CanDeleteRecord())
            {
                State = CPartState.Deleting;
                try
                {
                    if (InternalBeforeDeleteRecord())
                        if (InternalDeletingRecord())
                            if (InternalAfterDeleteRecord())
                            {
                                AResult = true;
                                SetAllModified(false);
                            } // InternalAfterDeleteRecord()
                } // try
                catch (Exception AException)
                {
                    FLastError = AException.ToString();
                    CExceptionEventArgs AEventArgs = new CExceptionEventArgs(AException);
                    CallOnExceptionEvent(this, AEventArgs);
                    if (!AEventArgs.Handled)
                        throw AException;
                } // catch
                finally
                {
                    State = CPartState.Normal;
                }
            } // if (CanDeleteRecord())

            return AResult;
        }

        /// <summary>
        /// Deletes every row visible through each table's DefaultView, so rows hidden by a view
        /// filter stay untouched.
        /// </summary>
        public void DeleteTableRows()
        {
            foreach (TDataObject ATable in Tables)
                DeleteTableRows(ATable.Table);
        }

        public void DeleteTableRows(DataTable Table)
        {
            // This is for fixing .NET error.
            while (Table.DefaultView.Count > 0)
                Table.DefaultView.Delete(0);
        }

        /// <summary>
        /// Fields and Values must line up one to one and must include every relationed field of
        /// RelationItemInfo, otherwise a CProjectException is thrown. Object-relation processing is
        /// suspended while the fields are written.
        /// </summary>
        public void SetObjectRelationItemRelationedFieldsValues(CObjectRelationItemInfo RelationItemInfo, CFieldInfoList Fields, object[] Values, object Data)
        {
            if (Fields.Count == 0)
                throw new CProjectException("'Fields' parameter item count can not be zero.");
            if (Fields.Count != Values.Length)
                throw new CProjectException("'Fields' parameter item count and 'Values' parameter item count must be same.");
            if (!Fields.Contains(RelationItemInfo.FieldRelations.RelationedFields))
                throw new CProjectException("'Fields' does not contain all relationed fields.");

            bool AObjectRelationsSuspended = ObjectRelationsSuspended;
            ObjectRelationsSuspended = true;
            try
            {
                for (int i = 0; i < Fields.Count; i++)
                {
                    // The caller's suspension setting is restored just before the final field is
                    // written. Only that last assignment runs with relations in their original
                    // state, when all earlier fields are already in place.
                    if (i == Fields.Count - 1)
                    {
                        ObjectRelationsSuspended = AObjectRelationsSuspended;
                    }
                    CDataHelper.SetData(Data, Fields[i].Name, Values[i], true);
                }
            }
            finally
            {
                ObjectRelationsSuspended = AObjectRelationsSuspended;
            }
        }

        public void SetObjectRelationItemRelationedFieldsValues(CObjectRelationItemInfo RelationItemInfo, object[] Values, object Data)
        {
            SetObjectRelationItemRelationedFieldsValues(RelationItemInfo, RelationItemInfo.FieldRelations.RelationedFields, Values, Data);
        }

        /// <summary>
        /// Chooses the relation item from the first field's object relations: the first item whose
        /// relationed fields are all in Fields. If no item qualifies, nothing is written and no
        /// error is raised.
        /// </summary>
        public void SetObjectRelationItemRelationedFieldsValues(CFieldInfoList Fields, object[] Values, object Data)
        {
            if (Fields.Count == 0)
                throw new CProjectException("SetObjectRelationItemRelationedFieldsValues - 'Fields' parameter item count can not be zero.");
            if (Fields[0].ObjectRelations.Count == 0)
                throw new CProjectException("'" + Fields[0] + "' is not used in any object relation.");

            foreach (CObjectRelationInfo AObjectRelationInfo in Fields[0].ObjectRelations)
                foreach (CObjectRelationItemInfo ARelationItemInfo in AObjectRelationInfo.Items)
                    if (Fields.Contains(ARelationItemInfo.FieldRelations.RelationedFields))
                    {
                        SetObjectRelationItemRelationedFieldsValues(ARelationItemInfo, Fields, Values, Data);
                        return;
                    }
        }

        /// <summary>
        /// Resolves field names through ObjectInfo before delegating, and throws on the first name
        /// that is not a field of that object.
        /// </summary>
        public void SetObjectRelationItemRelationedFieldsValues(CDataObjectInfo ObjectInfo, string[] Fields, object[] Values, object Data)
        {
            CFieldInfoList AFields = new CFieldInfoList();
            foreach (string AFieldName in Fields)
            {
                CFieldInfo AFieldInfo = ObjectInfo[AFieldName];
                if (AFieldInfo == null)
                    throw new CProjectException ("'" + AFieldName + "' is not in field list.");
                AFields.Add(AFieldInfo);
            }
            SetObjectRelationItemRelationedFieldsValues(AFields, Values, Data);
        }

        /// <summary>
        /// Fills a relation item's target fields on Row from a matching related row. It returns
        /// true only when such a row was found and applied. Nothing is done while relations are
        /// suspended at part or table level, or for an item already being processed, which guards
        /// against re-entry from the field writes below.
        /// </summary>
        private bool InternalSetObjectRelationItemTargetFieldsValues(CObjectRelationItemInfo RelationItemInfo, DataRow Row, bool ByFieldSelection, bool SelectFirstValueAsDefault)
        {
            if (ObjectRelationsSuspended || Tables[RelationItemInfo.Owner].ObjectRelationsSuspended || SuspendedObjectRelations.Contains(RelationItemInfo))
                return false;

            DataTable Table = null;
            try
            {
                // In field-selection mode the relationed fields are emptied first. Otherwise the
                // lookup is skipped when any relationed field is already empty, because a lookup
                // by an incomplete key cannot match.
                if (ByFieldSelection)
                    CProjectHelper.GetDataObject(Row.Table, true).SetObjectRelationItemRelationedFieldsEmptyValues(RelationItemInfo, Row, false, true, false);
                bool AContinue = false;
                if (!ByFieldSelection)
                    AContinue = CProjectDataHelper.IsAnyFieldEmpty(RelationItemInfo.FieldRelations.RelationedFields, Row);
                DataRow[] ARows = null;
                if (!AContinue)
                {
                    DataTable[] ATables = null;
                    // The part's own tables are searched first. The adapter is queried only when
                    // no table takes part in the relation, or when the first such table is the
                    // main table and held no match.
                    ARows = FindInInternalTablesUsedInObjectRelation(RelationItemInfo, Row, DataViewRowState.CurrentRows, true, ref ATables);
                    CPartTableInfo APartTableInfo = null;
                    if ((ARows == null || ARows.Length == 0) && ATables != null && ATables.Length > 0)
                        APartTableInfo = CProjectDataHelper.GetPartTableInfo(ATables[0]);
                    if (ATables == null || ATables.Length == 0 || APartTableInfo != null && APartTableInfo.IsMainTable)
                    {
                        // Only the first row returned by the adapter is used. The table it returns
                        // is owned here and disposed in finally.
                        Table = ProjectAdapter.GetObjectRelationData(RelationItemInfo, Row, ByFieldSelection);
                        if (Table != null && Table.Rows.Count > 0)
                        {
                            ARows = new DataRow[1];
                            ARows[0] = Table.Rows[0];
                        }
                    }
                }
                if (ARows != null && ARows.Length > 0)
                {
                    if (ByFieldSelection)
                    {
                        // The item is marked as suspended while the relation fields are copied
                        // from the found row into Row, so those writes do not run this same
                        // relation again.
                        SuspendedObjectRelations.Add(RelationItemInfo);
                        try
                        {
                            CProjectDataHelper.SetObjectRelationRelationFieldValues(RelationItemInfo, ARows[0], Row);
                        }
                        finally
                        {
                            SuspendedObjectRelations.Remove(RelationItemInfo);
                        }
                    }
                    CProjectHelper.GetDataObject(Row.Table, true).SetObjectRelationTargetFieldsValues(RelationItemInfo, ARows[0], Row);
                    return true;
                }
                else
                {
                    // When no row is found, a first-value default is applied if requested,
                    // configured and the row is attached. Otherwise, for controlled relations,
                    // both relationed and target fields are emptied.
                    if (SelectFirstValueAsDefault && RelationItemInfo.FirstValueSelectionType != CFirstValueSelectionType.None && Row.RowState != DataRowState.Detached)
                        SetObjectRelationDefaultValues(RelationItemInfo, Row, RelationItemInfo.FirstValueSelectionType, false, false);
                    else
                        if (RelationItemInfo.RelationControlType != CRelationControlType.NoControl)
                            CProjectHelper.GetDataObject(Row.Table, true).SetObjectRelationItemRelationedAndTargetFieldsEmptyValues(RelationItemInfo, Row, true, true, true);
                }
            }
            finally
            {
                if (Table != null)
                    Table.Dispose();
            }
            return false;
        }
    }
}
