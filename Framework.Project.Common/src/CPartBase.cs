/*
 * Abstract base for a data-holding part with an ID, a part description, an access level and
 * several flags. Its optional state lives as entries in ExtendedProperties: the filter source,
 * return URL, selected rows, data history and record owner. Setting one of these to null, or a
 * string to empty, removes its entry. Read-only status combines the abstract ReadOnly flag with
 * the presence of a record owner. Subclasses supply row access and activation, and may report
 * tables used in relations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Framework.Utils;
using Framework.Data;
using Framework.Project.Info;
using Framework.Project.Data;

namespace Framework.Project.Common
{
    public abstract class CPartBase : CDataHolder, IIDContainer, IDisposable
    {
        /// <summary>
        /// Raised in the constructor and lowered in the finalizer, so it counts parts that have not
        /// yet been finalized.
        /// </summary>
        public static int Counter = 0;

        public const string FilterObjectPropertyName = "FilterObject";
        public const string FilterReturnUrlPropertyName = "FilterReturnUrl";

        public const string SelectedRowsPropertyName = "SelectedRows";
        public const string DataHistoryPropertyName = "DataHistory";
        public const string RecordOwnerUserNamePropertyName = "RecordOwnerUserName";
        public const string RecordOwnerPartIDPropertyName = "RecordOwnerPartID";

        public const string PropertyTableName = "_____PropertyTable_____";
        public const string PropertyTableNameColumnName = "Name";
        public const string PropertyTableValueColumName = "Value";
        public CPartBase()
        {
            Counter++;
            System.Console.WriteLine("Created-" + GetCounterText());
        }

        public virtual void Dispose()
        {
        }


        /// <summary>
        /// Nothing here suppresses finalization, so an explicitly disposed part calls Dispose again
        /// from the finalizer thread; an override must tolerate a second call.
        /// </summary>
        ~CPartBase()
        {
            Dispose();
            Counter--;
            System.Console.WriteLine("Destroyed-" + GetCounterText());
        }

        public static string GetCounterText()
        {
            return "PartCount=" + Counter;
        }

        /// <summary>
        /// Reads straight through ProjectAdapter, so the part needs an adapter before this is used.
        /// </summary>
        public CSqlBuilder SqlBuilder
        {
            get
            {
                return ProjectAdapter.SqlBuilder;
            }
        }

        /// <summary>
        /// Starts as Guid.Empty, so the owner must assign an ID; a report, by contrast, creates its
        /// own.
        /// </summary>
        protected Guid FID = Guid.Empty;
        public Guid ID { get { return FID; } set { FID = value; } }

        protected CPartInfo FPartInfo = null;
        public CPartInfo PartInfo { get { return FPartInfo; } set { FPartInfo = value; } }

        public string PartName { get { return PartInfo != null ? PartInfo.Name : ""; } }

        protected CListAccessLevel FAccessLevel = CListAccessLevel.ViewAddEditDelete;
        public CListAccessLevel AccessLevel { get { return FAccessLevel; } set { FAccessLevel = value; } }

        public abstract bool ReadOnly { get; set; }
        
        public abstract bool Modified { get; set; }

        public abstract DataRowView this[DataTable Table] { get; }

        public abstract DataRowView ActiveRowView { get; }

        public abstract bool SetActiveRow(DataRow Row);

        protected bool FRealData = true;
        public bool RealData { get { return FRealData; } set { FRealData = value; } }

        protected bool FMergeEmptyData = true;
        public bool MergeEmptyData { get { return FMergeEmptyData; } set { FMergeEmptyData = value; } }

        private bool FBounded = false;

        public bool Bounded { get { return FBounded; } set { FBounded = value; } }

        /// <summary>
        /// The result depends on the calling thread: it is true only when Bounded is set and that
        /// thread has a SynchronizationContext.
        /// </summary>
        public bool LegallyBounded
        {
            get
            {
                return (Bounded && (SynchronizationContext.Current != null)); 
            }
        }

        /// <summary>
        /// Becomes true when a record owner is recorded, even if ReadOnly is false; see
        /// RecordOwnerExists.
        /// </summary>
        public bool IsReadOnly { get { return ReadOnly || RecordOwnerExists; } }

        /// <summary>
        /// A null value removes the entry, so an unset filter and a cleared filter read the same.
        /// </summary>
        public IFilterPartContainer FilterObject
        {
            get { return ExtendedProperties[FilterObjectPropertyName] as IFilterPartContainer; }
            set
            {
                if (value == null)
                    ExtendedProperties.Remove(FilterObjectPropertyName);
                else
                    ExtendedProperties[FilterObjectPropertyName] = value;
            }
        }

        /// <summary>
        /// FilterRecordList and FilterReport are typed views of the one FilterObject slot. Setting
        /// either replaces the other, and a getter returns null when the stored object is the other
        /// kind.
        /// </summary>
        public CDataObjectBase FilterRecordList
        {
            get { return FilterObject as CDataObjectBase; }
            set { FilterObject = value; }
        }

        public CReportBase FilterReport
        {
            get { return FilterObject as CReportBase; }
            set { FilterObject = value; }
        }

        /// <summary>
        /// An empty string removes the entry, just as null does.
        /// </summary>
        public string FilterReturnUrl
        {
            get { return ExtendedProperties[FilterReturnUrlPropertyName] as string; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    ExtendedProperties.Remove(FilterReturnUrlPropertyName);
                else
                    ExtendedProperties[FilterReturnUrlPropertyName] = value;
            }
        }

        public CList<CPartFormTableControlInfoRowView> SelectedRows
        {
            get { return ExtendedProperties[SelectedRowsPropertyName] as CList<CPartFormTableControlInfoRowView>; }
            set
            {
                if (value == null)
                    ExtendedProperties.Remove(SelectedRowsPropertyName);
                else
                    ExtendedProperties[SelectedRowsPropertyName] = value;
            }
        }

        /// <summary>
        /// The add and remove methods below do nothing until this has created the list.
        /// </summary>
        public void CreateSelectedRowsIfNull()
        {
            if (SelectedRows == null)
                SelectedRows = new CList<CPartFormTableControlInfoRowView>();
        }

        /// <summary>
        /// A new wrapper is built on each call, so finding a duplicate, and removing one, depends
        /// on how CPartFormTableControlInfoRowView compares instances.
        /// </summary>
        public void AddToSelectedRows(CPartFormTableControlInfo ControlInfo, DataRowView RowView)
        {
            if (SelectedRows != null)
                SelectedRows.AddIfNotContains(new CPartFormTableControlInfoRowView(ControlInfo, RowView));
        }

        public void RemoveFromSelectedRows(CPartFormTableControlInfo ControlInfo, DataRowView RowView)
        {
            if (SelectedRows != null)
                SelectedRows.Remove(new CPartFormTableControlInfoRowView(ControlInfo, RowView));
        }

        /// <summary>
        /// Returns null when the list was never created, but an empty array when it exists and no
        /// entry belongs to this control.
        /// </summary>
        public DataRowView[] GetSelectedRows(CPartFormTableControlInfo ControlInfo)
        {
            if (SelectedRows == null)
                return null;
            else
            {
                List<DataRowView> Result = new List<DataRowView>();
                foreach (CPartFormTableControlInfoRowView ControlRow in SelectedRows)
                    if (ControlRow.ControlInfo == ControlInfo)
                        Result.Add(ControlRow.RowView);
                return Result.ToArray();
            }
        }

        public DataRowView[] GetSelectedRows(CPartTableInfo TableInfo)
        {
            return GetSelectedRows(TableInfo.ControlInfo);
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift entries that are still to be visited.
        /// </summary>
        public void RemoveFromSelectedRows(CPartFormTableControlInfo ControlInfo)
        {
            if (SelectedRows != null)
                for (int Index = SelectedRows.Count - 1; Index >= 0; Index--)
                    if (SelectedRows[Index].ControlInfo == ControlInfo)
                        SelectedRows.RemoveAt(Index);
        }

        /// <summary>
        /// A stack of DataSets kept in ExtendedProperties; assigning null removes it.
        /// </summary>
        public Stack<DataSet> DataHistory
        {
            get { return ExtendedProperties[DataHistoryPropertyName] as Stack<DataSet>; }
            set
            {
                if (value == null)
                    ExtendedProperties.Remove(DataHistoryPropertyName);
                else
                    ExtendedProperties[DataHistoryPropertyName] = value;
            }
        }

        public string RecordOwnerUserName
        {
            get { return ExtendedProperties[RecordOwnerUserNamePropertyName] as string; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    ExtendedProperties.Remove(RecordOwnerUserNamePropertyName);
                else
                    ExtendedProperties[RecordOwnerUserNamePropertyName] = value;
            }
        }

        public string RecordOwnerPartID
        {
            get { return ExtendedProperties[RecordOwnerPartIDPropertyName] as string; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    ExtendedProperties.Remove(RecordOwnerPartIDPropertyName);
                else
                    ExtendedProperties[RecordOwnerPartIDPropertyName] = value;
            }
        }

        /// <summary>
        /// Both the user name and the part ID must be non-empty; either one alone does not count as
        /// an owner.
        /// </summary>
        public bool RecordOwnerExists { get { return !string.IsNullOrEmpty(RecordOwnerUserName) && !string.IsNullOrEmpty(RecordOwnerPartID); } }

        /// <summary>
        /// Removes both entries, so IsReadOnly falls back to ReadOnly alone.
        /// </summary>
        public void ClearRecordOwner()
        {
            RecordOwnerUserName = null;
            RecordOwnerPartID = null;
        }

        /// <summary>
        /// The base returns null rather than an empty array, so callers must handle null when a
        /// subclass does not override this.
        /// </summary>
        public virtual DataTable[] GetInternalTablesUsedInRelation(CDataObjectInfo RelationObjectInfo, CFieldInfoList RelationedFields, CFieldInfoList RelationFields, object Data, DataViewRowState RowState, bool AllowMainTable, bool ControlParentTableRelations)
        {
            return null;
        }

        public virtual DataTable[] GetInternalTablesUsedInObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data, DataViewRowState RowState, bool AllowMainTable)
        {
            return null;
        }
    }
}
