/*
 * Manages a part built from a list of data objects, one of which is set as the master (MainTable),
 * together with three condition filters, many public flags, and a set of events. Most suspension
 * flags work in two directions: a setter writes the same value to every data object in Tables,
 * while the getter reads only MainTable. Part-level events keep their handlers in the inherited
 * Events list under per-event keys, and a protected CallXxxEvent method raises each one. The
 * Tables* events do not store handlers; each subscription is passed straight to the data objects.
 * Tables must be filled and MainTable assigned before any getter or Tables* event is used.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows.Forms;

using Microsoft.Practices.EnterpriseLibrary.Caching;   

using Framework.Cryptography;
using Framework.Utils;
using Framework.Caching;
using Framework.Data;
using Framework.Data.Sql;
using Framework.IO;
using Framework.Project.Data;
using Framework.Project.Info;

using Framework.Globalization;

namespace Framework.Project.Common
{
	public abstract partial class CPartBase<TDataObject> : CPartBase
		where TDataObject : CDataObjectBase, new()
	{
		public abstract CPartBase<TDataObject> Clone();

		protected CDataObjectList<TDataObject> FTables = null; 

		protected TDataObject FMainTable = default(TDataObject); // master object   

		protected CDataObjectBase FRecordList = null;
		protected CConditionInfo FInitialFilter = null;
		protected CConditionInfo FFilter = null;
		protected CConditionInfo FUserFilter = null; 

		protected bool FReadOnly = false;

		protected string FLastError = "";

		protected CPartState FState = CPartState.Normal;
		protected CFieldInfoList FSuspendedFields = null;
		protected List<CObjectRelationItemInfo> FSuspendedObjectRelations = null;
		protected List<CObjectRelationItemInfo> FSelectFirstValueProcessedObjectRelations = null;
		protected int FSelectFirstValueProcessedObjectRelationCounter = 0;
		public bool RestorePositions = false;
		public bool BindingsSuspended = false;
		public bool SetRowInfoFieldValuesSuspended = false;
		public bool ControlWarnRequiredFields = true;
		public bool ResetVirtualAutoIncrementFieldCurrentValuesWhenClearingData = true;

		public bool SummariesSuspended = false;
		public bool ItemChangeSuspended = false;
		public bool ListChangeSuspended = false;
		public bool PositionChangeSuspended = false;
		public bool SetDefaultValueIfSourceObjectRelationFieldChangedSuspended = false;
		public bool NotControlRequiredFields = false;
		public bool NotControlLimitedFields = false;
		public bool NotControlObjectRelations = false;
		public bool NotControlParentTableFieldRelations = false;
		public bool NotControlExpressions = false;
		public bool NotControlModifiedRecordDependency = false;
		public bool NotControlDeletedRecordDependency = false;
		public bool NotControlRecordUpdateRelations = false;
		public bool NotDoRecordUpdates = false;

		protected DataTable LastDeleted = null;
		private bool DataColumnChangedEndingEdit = false;
		private List<Object> DataColumnChangedEndingEditSenders = new List<Object>();
		private List<DataColumnChangeEventArgs> DataColumnChangedEndingEditArgs = new List<DataColumnChangeEventArgs>();
		private List<DataColumnChangeEventArgs> DataColumnChangedSummaryArgs = new List<DataColumnChangeEventArgs>();
		private Timer DataColumnChangedSummaryTimer = null;
		private DataRow DeletedRowParentRow = null;

		public CPartBase()
		{
			// The three filters are created empty here, and none of them has a setter. Their
			// getters therefore never return null, and callers change conditions through the
			// instances those getters return.
			FInitialFilter = new CConditionInfo();
			FFilter = new CConditionInfo();
			FUserFilter = new CConditionInfo(); 

			// Tables starts empty and MainTable keeps its default value. Until both are set up,
			// the getters that read MainTable have no object to read, and Tables* subscriptions
			// reach no data object at all.
			FTables = new CDataObjectList<TDataObject>();
		}

		public CDataObjectList<TDataObject> Tables
		{
			// The getter returns the field itself, not a copy, so adding or removing objects
			// through it changes the set of objects the fan-out setters and Tables* events reach.
			get { return FTables; }
		}

		public TDataObject MainTable
		{
			// The value is stored with no check against Tables. Modified, ActiveRowView,
			// ActiveKeyValue and every suspension getter read only this object.
			set { FMainTable = value; }
			get { return FMainTable; }
		}

		public CDataObjectBase RecordList
		{
			set { FRecordList = value; }
			get { return FRecordList; }
		}

		public CConditionInfo InitialFilter
		{
			get { return FInitialFilter; }
		}

		public CConditionInfo Filter
		{
			get { return FFilter; }
		}

		public CConditionInfo UserFilter
		{
			get { return FUserFilter; }
		}

		public string LastError
		{
			// Only derived classes can set LastError; it starts as an empty string, not null.
			protected set { FLastError = value; }
			get { return FLastError; }
		}

		public CPartState State
		{
			// State starts at CPartState.Normal, and only derived classes can change it.
			protected set { FState = value; }
			get { return FState; }
		}

		public CFieldInfoList SuspendedFields
		{
			get
			{
				// The list is created on first read, so callers can add to SuspendedFields without
				// a null check; every later read returns that same instance.
				if (FSuspendedFields == null)
					FSuspendedFields = new CFieldInfoList();
				return FSuspendedFields;
			}
		}

		public List<CObjectRelationItemInfo> SuspendedObjectRelations
		{
			get
			{
				// This uses the same lazy creation as SuspendedFields: an empty list on first
				// read, then the same instance every time.
				if (FSuspendedObjectRelations == null)
					FSuspendedObjectRelations = new List<CObjectRelationItemInfo>();
				return FSuspendedObjectRelations;
			}
		}

		public List<CObjectRelationItemInfo> SelectFirstValueProcessedObjectRelations
		{
			// Unlike the two lists above, this getter does not create its list. It stays null
			// until the class assigns one, so readers must check for null.
			get { return FSelectFirstValueProcessedObjectRelations; }
		}

		public int SelectFirstValueProcessedObjectRelationCounter
		{
			// The counter starts at 0; it is read-only from outside and can change only inside the
			// class.
			get { return FSelectFirstValueProcessedObjectRelationCounter; }
		}

		public string Caption
		{
			get
			{
				// With no part info the caption is the empty string.
				if (PartInfo != null) return PartInfo.Caption;
				else return "";
			}
		}

		public override bool ReadOnly
		{
			set
			{
				// The guard makes a repeated assignment of the current value do nothing: there is
				// no recalculation and no ReadOnlyChanged event.
				if (FReadOnly != value)
				{
					FReadOnly = value;
					// Each data object recalculates its read-only state before the event is
					// raised, so ReadOnlyChanged handlers see the objects already updated.
					foreach (TDataObject DataObject in Tables)
						DataObject.CalculateReadOnly();
					CallReadOnlyChangedEvent(this, EventArgs.Empty);
				}
			}
			get { return FReadOnly; }
		}

		public override bool Modified
		{
			set
			{
				// Modified delegates to the master object only, so the setter changes only the
				// master and the getter ignores changes held in the other tables.
				TDataObject DataObject = MainTable;
				DataObject.Modified = value;
			}

			get
			{
				TDataObject DataObject = MainTable;
				return DataObject.Modified;
			}
		}

		public bool LastModified
		{
			set
			{
				// Unlike Modified, this setter writes the flag to every data object, so assigning
				// false clears LastModified across the whole part.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.LastModified = value;
				}
			}

			get 
			{
				// The getter is an OR over all tables and stops at the first true. Example: with a
				// master and two detail tables where only the second detail is LastModified, the
				// loop returns true on that object. With an empty Tables it returns false.
				foreach (TDataObject DataObject in Tables)
				{
					if (DataObject.LastModified) return true;
				}
				return false;
			}
		}

		public bool ColumnChangeSuspended
		{
			set
			{
				// Each suspension setter from here on assigns the flag to every data object.
				// Paired calls such as true before a bulk change and false afterwards therefore
				// cover detail tables as well as the master.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.ColumnChangeSuspended = value;
				}
			}
			get
			{
				// The getter reports the master only. If a single data object's flag is changed
				// directly, this getter can disagree with that object; it shows the master's
				// value, not the state of all tables.
				TDataObject DataObject = MainTable;
				return DataObject.ColumnChangeSuspended;
			}
		}

		public bool RowChangeSuspended
		{
			set
			{
				// This has the same fan-out as ColumnChangeSuspended: every data object receives
				// the value.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.RowChangeSuspended = value;
				}
			}
			get
			{
				// The result reflects the master only, not the other tables.
				TDataObject DataObject = MainTable;
				return DataObject.RowChangeSuspended;
			}
		}

		public bool RowDeleteSuspended
		{
			set
			{
				// Row deletion suspension is likewise written to each data object.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.RowDeleteSuspended = value;
				}
			}
			get
			{
				TDataObject DataObject = MainTable;
				return DataObject.RowDeleteSuspended;
			}
		}
		public bool ObjectRelationsSuspended
		{
			set
			{
				// Object relation suspension is applied to every data object, and its getter reads
				// the master only.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.ObjectRelationsSuspended = value;
				}
			}
			get
			{
				TDataObject DataObject = MainTable;
				return DataObject.ObjectRelationsSuspended;
			}
		}
		public bool CalculationsSuspended
		{
			set
			{
				// Calculation suspension fans out to all tables, so it reaches detail-table
				// calculations as well.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.CalculationsSuspended = value;
				}
			}
			get
			{
				TDataObject DataObject = MainTable;
				return DataObject.CalculationsSuspended;
			}
		}
		public bool CurrentItemChangeSuspended
		{
			set
			{
				// Current item change suspension is set on every data object.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.CurrentItemChangeSuspended = value;
				}
			}
			get
			{
				TDataObject DataObject = MainTable;
				return DataObject.CurrentItemChangeSuspended;
			}
		}
		public bool ModifiedChangeSuspended
		{
			set
			{
				// Writing this flag suspends ModifiedChanged on every data object, not only on the
				// master that Modified reads.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.ModifiedChangeSuspended = value;
				}
			}
			get
			{
				TDataObject DataObject = MainTable;
				return DataObject.ModifiedChangeSuspended;
			}
		}
		public bool LastModifiedChangeSuspended
		{
			set
			{
				// LastModifiedChanged suspension is assigned to every data object, matching the
				// LastModified setter, which also covers all tables.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.LastModifiedChangeSuspended = value;
				}
			}
			get
			{
				TDataObject DataObject = MainTable;
				return DataObject.LastModifiedChangeSuspended;
			}
		}

		public override DataRowView ActiveRowView
		{
			get
			{
				// This returns the master object's active row, not the row of any detail table.
				// Use the indexers below to get the active row of another table.
				TDataObject DataObject = MainTable;
				return DataObject.ActiveRowView;
			}
		}

		public Object ActiveKeyValue
		{ 
			get
			{
				// The key value comes from the master object's active row.
				TDataObject DataObject = MainTable;
				return DataObject.ActiveKeyValue;
			} 
		}

		public DataRowView this[CPartTableInfo TableInfo]
		{ 
			get
			{
				// The lookup is by position: TableInfo.TableIndex must be a valid index into
				// Tables.
				TDataObject DataObject = Tables[TableInfo.TableIndex];
				return DataObject.ActiveRowView;
			} 
		}

		public override DataRowView this[DataTable Table]
		{ 
			get
			{
				// The lookup uses the Tables indexer that takes a DataTable and returns the active
				// row view of the data object it maps to.
				TDataObject DataObject = Tables[Table];
				return DataObject.ActiveRowView; 
			} 
		}

		public virtual event CShowMessageEventHandler TablesOnShowMessage
		{
			add
			{
				// Subscribing adds the handler to each data object currently in Tables. Objects
				// added afterwards do not receive it, so subscribe after Tables is filled.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.OnShowMessage += value;
				}
			}
			remove
			{
				// Removal walks the current list, so an object taken out of Tables after
				// subscribing keeps the handler.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.OnShowMessage -= value;
				}
			}
		}

		public virtual event CExceptionEventHandler TablesOnException
		{
			add
			{
				// This uses the same forwarding as TablesOnShowMessage: each object present at
				// subscription time gets the exception handler.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.OnException += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.OnException -= value;
				}
			}
		}

		protected virtual void CallBeforeNewRecordEvent(object sender, EventArgs e)
		{
			// Every CallXxxEvent method follows this pattern. It reads the delegate from Events,
			// skips the call when there is no handler, and otherwise invokes all combined handlers
			// with the sender and arguments it was given. These methods are virtual, so derived
			// classes can wrap or replace the raising.
			if (BeforeNewRecordEvent != null)
				BeforeNewRecordEvent(sender, e);
		}

		public virtual event EventHandler BeforeNewRecord
		{
			// Handlers are kept in the inherited Events list under the event's static key. Several
			// subscribers to the same key are combined, and each one runs when the event is
			// raised.
			add { Events.AddHandler(CPartBase<TDataObject>.BeforeNewRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.BeforeNewRecordEventKey, value); }
		}

		protected EventHandler BeforeNewRecordEvent
		{
			// The protected getter casts the stored delegate back to its handler type. It yields
			// null when nothing is subscribed, which is the value the Call method tests.
			get { return Events[CPartBase<TDataObject>.BeforeNewRecordEventKey] as EventHandler; }
		}

		protected virtual void CallAfterNewRecordEvent(object sender, EventArgs e)
		{
			// After-new-record handlers are raised the same way: they run only if the Events list
			// holds a delegate under its key.
			if (AfterNewRecordEvent != null)
				AfterNewRecordEvent(sender, e);
		}

		public virtual event EventHandler AfterNewRecord
		{
			add { Events.AddHandler(CPartBase<TDataObject>.AfterNewRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.AfterNewRecordEventKey, value); }
		}

		protected EventHandler AfterNewRecordEvent
		{
			get { return Events[CPartBase<TDataObject>.AfterNewRecordEventKey] as EventHandler; }
		}


		protected virtual void CallBeforeSaveRecordEvent(object sender, EventArgs e)
		{
			// Before-save handlers are raised only when at least one is registered under
			// BeforeSaveRecordEventKey.
			if (BeforeSaveRecordEvent != null)
				BeforeSaveRecordEvent(sender, e);
		}

		public virtual event EventHandler BeforeSaveRecord
		{
			add { Events.AddHandler(CPartBase<TDataObject>.BeforeSaveRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.BeforeSaveRecordEventKey, value); }
		}

		protected EventHandler BeforeSaveRecordEvent
		{
			get { return Events[CPartBase<TDataObject>.BeforeSaveRecordEventKey] as EventHandler; }
		}

		protected virtual void CallAfterSaveRecordEvent(object sender, EventArgs e)
		{
			if (AfterSaveRecordEvent != null)
				AfterSaveRecordEvent(sender, e);
		}

		public virtual event EventHandler AfterSaveRecord
		{
			add { Events.AddHandler(CPartBase<TDataObject>.AfterSaveRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.AfterSaveRecordEventKey, value); }
		}

		protected EventHandler AfterSaveRecordEvent
		{
			get { return Events[CPartBase<TDataObject>.AfterSaveRecordEventKey] as EventHandler; }
		}

		protected virtual void CallBeforeDeleteRecordEvent(object sender, EventArgs e)
		{
			if (BeforeDeleteRecordEvent != null)
				BeforeDeleteRecordEvent(sender, e);
		}

		public virtual event EventHandler BeforeDeleteRecord
		{
			add { Events.AddHandler(CPartBase<TDataObject>.BeforeDeleteRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.BeforeDeleteRecordEventKey, value); }
		}


		protected EventHandler BeforeDeleteRecordEvent
		{
			get { return Events[CPartBase<TDataObject>.BeforeDeleteRecordEventKey] as EventHandler; }
		}

		protected virtual void CallAfterDeleteRecordEvent(object sender, CDataTableEventArgs e)
		{
			// Unlike the other record events, AfterDeleteRecord passes CDataTableEventArgs, so its
			// handlers have the CDataTableEventHandler signature.
			if (AfterDeleteRecordEvent != null)
				AfterDeleteRecordEvent(sender, e);
		}

		public virtual event CDataTableEventHandler AfterDeleteRecord
		{
			add { Events.AddHandler(CPartBase<TDataObject>.AfterDeleteRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.AfterDeleteRecordEventKey, value); }
		}

		protected CDataTableEventHandler AfterDeleteRecordEvent
		{
			get { return Events[CPartBase<TDataObject>.AfterDeleteRecordEventKey] as CDataTableEventHandler; }
		}

		protected virtual void CallBeforeLoadRecordEvent(object sender, EventArgs e)
		{
			// Before-load handlers receive plain EventArgs from this method.
			if (BeforeLoadRecordEvent != null)
				BeforeLoadRecordEvent(sender, e);
		}

		public virtual event EventHandler BeforeLoadRecord
		{
			add { Events.AddHandler(CPartBase<TDataObject>.BeforeLoadRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.BeforeLoadRecordEventKey, value); }
		}

		protected EventHandler BeforeLoadRecordEvent
		{
			get { return Events[CPartBase<TDataObject>.BeforeLoadRecordEventKey] as EventHandler; }
		}

		protected virtual void CallOnLoadRecordEvent(object sender, CDataSetEventArgs e)
		{
			// OnLoadRecord passes CDataSetEventArgs rather than EventArgs, so its subscribers use
			// CDataSetEventHandler.
			if (OnLoadRecordEvent != null)
				OnLoadRecordEvent(sender, e);
		}

		public virtual event CDataSetEventHandler OnLoadRecord
		{
			add { Events.AddHandler(CPartBase<TDataObject>.OnLoadRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.OnLoadRecordEventKey, value); }
		}

		protected CDataSetEventHandler OnLoadRecordEvent
		{
			get { return Events[CPartBase<TDataObject>.OnLoadRecordEventKey] as CDataSetEventHandler; }
		}


		protected virtual void CallAfterLoadRecordEvent(object sender, EventArgs e)
		{
			if (AfterLoadRecordEvent != null)
				AfterLoadRecordEvent(sender, e);
		}

		public virtual event EventHandler AfterLoadRecord
		{
			add { Events.AddHandler(CPartBase<TDataObject>.AfterLoadRecordEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.AfterLoadRecordEventKey, value); }
		}

		public virtual event EventHandler TablesAfterLoadRecord
		{
			// This differs from AfterLoadRecord: it adds no handler to the part's Events. Each
			// data object's own AfterLoadRecord gets the handler instead, and only for objects
			// present when subscribing.
			add { foreach (TDataObject DataObject in Tables) DataObject.AfterLoadRecord += value; }
			remove { foreach (TDataObject DataObject in Tables) DataObject.AfterLoadRecord -= value; }
		}

		protected EventHandler AfterLoadRecordEvent
		{
			get { return Events[CPartBase<TDataObject>.AfterLoadRecordEventKey] as EventHandler; }
		}

		protected virtual void CallModifiedChangedEvent(object sender, EventArgs e)
		{
			// This raises the part-level ModifiedChanged handlers, which are kept apart from the
			// handlers attached to data objects through TablesModifiedChanged.
			if (ModifiedChangedEvent != null)
				ModifiedChangedEvent(sender, e);
		}

		public virtual event EventHandler ModifiedChanged
		{
			add { Events.AddHandler(CPartBase<TDataObject>.ModifiedChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.ModifiedChangedEventKey, value); }
		}

		public virtual event EventHandler TablesModifiedChanged
		{
			add
			{
				// Unlike most Tables* events, this one subscribes only to the master object, in
				// line with Modified, which reads only MainTable.
				TDataObject DataObject = MainTable;
				DataObject.ModifiedChanged += value;
			}
			remove
			{
				TDataObject DataObject = MainTable;
				DataObject.ModifiedChanged -= value;
			}
		}

		protected EventHandler ModifiedChangedEvent
		{
			get { return Events[CPartBase<TDataObject>.ModifiedChangedEventKey] as EventHandler; }
		}

		protected virtual void CallLastModifiedChangedEvent(object sender, EventArgs e)
		{
			// This raises the part-level LastModifiedChanged handlers kept in Events.
			if (LastModifiedChangedEvent != null)
				LastModifiedChangedEvent(sender, e);
		}

		public virtual event EventHandler LastModifiedChanged
		{
			add { Events.AddHandler(CPartBase<TDataObject>.LastModifiedChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.LastModifiedChangedEventKey, value); }
		}

		public virtual event EventHandler TablesLastModifiedChanged
		{
			add
			{
				// Only the master object receives this handler, even though the LastModified
				// getter checks every table. A change in a detail table can make LastModified true
				// without reaching handlers attached here.
				TDataObject DataObject = MainTable;
				DataObject.LastModifiedChanged += value;
			}
			remove
			{
				TDataObject DataObject = MainTable;
				DataObject.LastModifiedChanged -= value;
			}
		}

		protected EventHandler LastModifiedChangedEvent
		{
			get { return Events[CPartBase<TDataObject>.LastModifiedChangedEventKey] as EventHandler; }
		}

		protected virtual void CallReadOnlyChangedEvent(object sender, EventArgs e)
		{
			// The ReadOnly setter calls this only when the value actually changes.
			if (ReadOnlyChangedEvent != null)
				ReadOnlyChangedEvent(sender, e);
		}

		public event EventHandler ReadOnlyChanged
		{
			add { Events.AddHandler(CPartBase<TDataObject>.ReadOnlyChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.ReadOnlyChangedEventKey, value); }
		}

		public virtual event EventHandler TablesReadOnlyChanged
		{
			add
			{
				// Each data object gets this handler for its own ReadOnlyChanged event, which is
				// separate from the part-level event raised by the ReadOnly setter.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.ReadOnlyChanged += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.ReadOnlyChanged -= value;
				}
			}
		}

		protected EventHandler ReadOnlyChangedEvent
		{
			get { return Events[CPartBase<TDataObject>.ReadOnlyChangedEventKey] as EventHandler; }
		}

		protected virtual void CallOnRequiredFieldsEvent(object sender, CFieldsEventArgs e)
		{
			// Required-field notifications carry CFieldsEventArgs; part-level handlers are raised
			// here.
			if (OnRequiredFieldsEvent != null)
				OnRequiredFieldsEvent(sender, e);
		}

		public virtual event CFieldsEventHandler OnRequiredFields
		{
			add { Events.AddHandler(CPartBase<TDataObject>.OnRequiredFieldsEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.OnRequiredFieldsEventKey, value); }
		}

		public virtual event CFieldsEventHandler TablesOnRequiredFields
		{
			add
			{
				// Each data object present at subscription time gets the required-fields handler
				// directly.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.OnRequiredFields += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.OnRequiredFields -= value;
				}
			}
		}

		protected CFieldsEventHandler OnRequiredFieldsEvent
		{
			get { return Events[CPartBase<TDataObject>.OnRequiredFieldsEventKey] as CFieldsEventHandler; }
		}

		protected virtual void CallOnLimitedFieldsEvent(object sender, CFieldsEventArgs e)
		{
			// Limited-field notifications also use CFieldsEventArgs and are raised from this
			// method.
			if (OnLimitedFieldsEvent != null)
				OnLimitedFieldsEvent(sender, e);
		}

		public virtual event CFieldsEventHandler OnLimitedFields
		{
			add { Events.AddHandler(CPartBase<TDataObject>.OnLimitedFieldsEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.OnLimitedFieldsEventKey, value); }
		}

		public virtual event CFieldsEventHandler TablesOnLimitedFields
		{
			add
			{
				// Limited-field handlers are forwarded to every data object currently in Tables.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.OnLimitedFields += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.OnLimitedFields -= value;
				}
			}
		}

		protected CFieldsEventHandler OnLimitedFieldsEvent
		{
			get { return Events[CPartBase<TDataObject>.OnLimitedFieldsEventKey] as CFieldsEventHandler; }
		}

		protected virtual void CallDataColumnChangingEvent(object sender, DataColumnChangeEventArgs e)
		{
			// The part-level column-changing event is raised here with whatever sender and
			// arguments the caller passes in.
			if (DataColumnChangingEvent != null)
				DataColumnChangingEvent(sender, e);
		}

		public virtual event DataColumnChangeEventHandler DataColumnChanging
		{
			add { Events.AddHandler(CPartBase<TDataObject>.DataColumnChangingEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.DataColumnChangingEventKey, value); }
		}

		public virtual event DataColumnChangeEventHandler TablesDataColumnChanging
		{
			add
			{
				// Column-changing handlers attached here go to each data object, so they fire for
				// changes in any table, not only the master.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataColumnChanging += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataColumnChanging -= value;
				}
			}
		}

		protected DataColumnChangeEventHandler DataColumnChangingEvent
		{
			get { return Events[CPartBase<TDataObject>.DataColumnChangingEventKey] as DataColumnChangeEventHandler; }
		}

		protected virtual void CallDataColumnChangedEvent(object sender, DataColumnChangeEventArgs e)
		{
			// This raises the part-level DataColumnChanged handlers; handlers added through
			// TablesDataColumnChanged are not stored in Events.
			if (DataColumnChangedEvent != null)
				DataColumnChangedEvent(sender, e);
		}

		public virtual event DataColumnChangeEventHandler DataColumnChanged
		{
			add { Events.AddHandler(CPartBase<TDataObject>.DataColumnChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.DataColumnChangedEventKey, value); }
		}

		public virtual event DataColumnChangeEventHandler TablesDataColumnChanged
		{
			add
			{
				// Column-changed handlers are forwarded to each data object present at
				// subscription time.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataColumnChanged += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataColumnChanged -= value;
				}
			}
		}

		protected DataColumnChangeEventHandler DataColumnChangedEvent
		{
			get { return Events[CPartBase<TDataObject>.DataColumnChangedEventKey] as DataColumnChangeEventHandler; }
		}

		protected virtual void CallDataRowChangingEvent(object sender, DataRowChangeEventArgs e)
		{
			// Row-changing handlers at part level are raised only when present, with the
			// DataRowChangeEventArgs the caller supplies.
			if (DataRowChangingEvent != null)
				DataRowChangingEvent(sender, e);
		}

		public virtual event DataRowChangeEventHandler DataRowChanging
		{
			add { Events.AddHandler(CPartBase<TDataObject>.DataRowChangingEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.DataRowChangingEventKey, value); }
		}

		public virtual event DataRowChangeEventHandler TablesDataRowChanging
		{
			add
			{
				// Row-changing subscriptions are forwarded to every data object.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataRowChanging += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataRowChanging -= value;
				}
			}
		}

		protected DataRowChangeEventHandler DataRowChangingEvent
		{
			get { return Events[CPartBase<TDataObject>.DataRowChangingEventKey] as DataRowChangeEventHandler; }
		}

		protected virtual void CallDataRowChangedEvent(object sender, DataRowChangeEventArgs e)
		{
			// This raises the part-level row-changed handlers.
			if (DataRowChangedEvent != null)
				DataRowChangedEvent(sender, e);
		}

		public virtual event DataRowChangeEventHandler DataRowChanged
		{
			add { Events.AddHandler(CPartBase<TDataObject>.DataRowChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.DataRowChangedEventKey, value); }
		}

		public virtual event DataRowChangeEventHandler TablesDataRowChanged
		{
			add
			{
				// Row-changed handlers are attached to each data object in Tables.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataRowChanged += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataRowChanged -= value;
				}
			}
		}

		protected DataRowChangeEventHandler DataRowChangedEvent
		{
			get { return Events[CPartBase<TDataObject>.DataRowChangedEventKey] as DataRowChangeEventHandler; }
		}

		protected virtual void CallDataRowDeletingEvent(object sender, DataRowChangeEventArgs e)
		{
			// Row-deleting handlers stored in Events are raised here.
			if (DataRowDeletingEvent != null)
				DataRowDeletingEvent(sender, e);
		}

		public virtual event DataRowChangeEventHandler DataRowDeleting
		{
			add { Events.AddHandler(CPartBase<TDataObject>.DataRowDeletingEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.DataRowDeletingEventKey, value); }
		}

		public virtual event DataRowChangeEventHandler TablesDataRowDeleting
		{
			add
			{
				// Each current data object gets the row-deleting handler.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataRowDeleting += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataRowDeleting -= value;
				}
			}
		}

		protected DataRowChangeEventHandler DataRowDeletingEvent
		{
			get { return Events[CPartBase<TDataObject>.DataRowDeletingEventKey] as DataRowChangeEventHandler; }
		}

		protected virtual void CallDataRowDeletedEvent(object sender, DataRowChangeEventArgs e)
		{
			// This raises the part-level row-deleted handlers.
			if (DataRowDeletedEvent != null)
				DataRowDeletedEvent(sender, e);
		}

		public virtual event DataRowChangeEventHandler DataRowDeleted
		{
			add { Events.AddHandler(CPartBase<TDataObject>.DataRowDeletedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.DataRowDeletedEventKey, value); }
		}

		public virtual event DataRowChangeEventHandler TablesDataRowDeleted
		{
			add
			{
				// Row-deleted handlers are forwarded to every data object present at subscription
				// time.
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataRowDeleted += value;
				}
			}
			remove
			{
				foreach (TDataObject DataObject in Tables)
				{
					DataObject.DataRowDeleted -= value;
				}
			}
		}

		protected DataRowChangeEventHandler DataRowDeletedEvent
		{
			get { return Events[CPartBase<TDataObject>.DataRowDeletedEventKey] as DataRowChangeEventHandler; }
		}

		protected virtual void CallListChangedEvent(object sender, ListChangedEventArgs e)
		{
			// ListChanged has no Tables* counterpart; its handlers live only in the part's Events
			// list.
			if (ListChangedEvent != null)
				ListChangedEvent(sender, e);
		}

		public event ListChangedEventHandler ListChanged
		{
			add { Events.AddHandler(CPartBase<TDataObject>.ListChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.ListChangedEventKey, value); }
		}

		protected ListChangedEventHandler ListChangedEvent
		{
			get { return Events[CPartBase<TDataObject>.ListChangedEventKey] as ListChangedEventHandler; }
		}

		protected virtual void CallPositionChangedEvent(object sender, EventArgs e)
		{
			// Position change handlers are raised only when at least one is registered.
			if (PositionChangedEvent != null)
				PositionChangedEvent(sender, e);
		}

		public event EventHandler PositionChanged
		{
			add { Events.AddHandler(CPartBase<TDataObject>.PositionChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.PositionChangedEventKey, value); }
		}

		protected EventHandler PositionChangedEvent
		{
			get { return Events[CPartBase<TDataObject>.PositionChangedEventKey] as EventHandler; }
		}

		protected virtual void CallCurrentItemChangedEvent(object sender, EventArgs e)
		{
			// This raises the current item change handlers under CurrentItemChangedEventKey.
			if (CurrentItemChangedEvent != null)
				CurrentItemChangedEvent(sender, e);
		}

		public event EventHandler CurrentItemChanged
		{
			add { Events.AddHandler(CPartBase<TDataObject>.CurrentItemChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.CurrentItemChangedEventKey, value); }
		}

		protected EventHandler CurrentItemChangedEvent
		{
			get { return Events[CPartBase<TDataObject>.CurrentItemChangedEventKey] as EventHandler; }
		}

		public event ItemChangedEventHandler ItemChanged
		{
			// ItemChanged handlers are stored under ItemChangedEventKey in the same Events list as
			// the other part-level events.
			add { Events.AddHandler(CPartBase<TDataObject>.ItemChangedEventKey, value); }
			remove { Events.RemoveHandler(CPartBase<TDataObject>.ItemChangedEventKey, value); }
		}

	}
}
