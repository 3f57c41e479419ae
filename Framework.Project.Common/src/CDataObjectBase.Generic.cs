using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Framework.Utils;
using Framework.Data;
using Framework.Project.Info;
using Framework.Project.Data;

namespace Framework.Project.Common
{
	/// <summary>
	/// One table, view or procedure result of a part or record list: the loaded rows in Table, the
	/// current row through BindingSource, and the table events passed on unless suspended.
	/// </summary>
	public abstract class CDataObjectBase<TObjectInfo> : CDataHolder, IIDContainer, IFilterPartContainer
		where TObjectInfo : CDataObjectInfo
	{
		#region Fields

		protected DataTable FTable = null;
		protected TObjectInfo FObjectInfo = null;
		protected CFieldInfoList FFields = null;
		protected CConditionInfo FInitialFilter = new CConditionInfo();
		protected CFieldValueList FDefaultValues = new CFieldValueList();
		protected CSafeBindingSource FBindingSource = new CSafeBindingSource();
		protected Guid FID = Guid.NewGuid();
		protected string FLastError = "";
		protected CListAccessLevel FAccessLevel = CListAccessLevel.Default;
		protected bool FModified = false;
		protected bool FLastModified = false;
		protected int FSavedPosition = -1;
		protected bool FAddingRow = false;
		protected CPartBase FFilterPart = null;
		#endregion

		#region Properties

		public Guid ID { get { return FID; } set { FID = value; } }
		public DataTable Table { get { return FTable; } }
		public TObjectInfo ObjectInfo { get { return FObjectInfo; } set { FObjectInfo = value; } }
		public string ObjectName { get { return ObjectInfo != null ? ObjectInfo.Name : ""; } }
		public CFieldInfoList Fields { get { return FFields; } }
		public CConditionInfo InitialFilter { get { return FInitialFilter; } }
		public CFieldValueList DefaultValues { get { return FDefaultValues; } }
		public CSafeBindingSource BindingSource { get { return FBindingSource; } }
		public string LastError { get { return FLastError; } }
		/// <summary>
		/// Default takes the user's rights on the object from the adapter; any other level is the one
		/// set on this object.
		/// </summary>
		public CListAccessLevel AccessLevel
		{
			get { return FAccessLevel == CListAccessLevel.Default && ProjectAdapter != null ? ProjectAdapter.GetAccessLevel(ObjectInfo, true) : FAccessLevel; }
			set { FAccessLevel = value; }
		}
		public CSqlBuilder SqlBuilder { get { return ProjectAdapter.SqlBuilder; } }
		public bool AddingRow { get { return FAddingRow; } }
		public CPartBase FilterPart { get { return FFilterPart; } set { FFilterPart = value; } }
		public virtual CPartInfo FilterPartInfo { get { return null; } }

		/// <summary>
		/// The rows shown, in the binding order; DefaultView when nothing is bound yet.
		/// </summary>
		public DataView ActiveView { get { return FBindingSource.List as DataView ?? DefaultView; } }
		public DataView DefaultView { get { return Table != null ? Table.DefaultView : null; } }
		public int ActiveCount { get { return ActiveView != null ? ActiveView.Count : 0; } }
		public DataRowView ActiveRowView { get { return FBindingSource.Current as DataRowView; } }

		public int Position
		{
			get { return FBindingSource.Position; }
			set { FBindingSource.Position = value; }
		}

		public bool PositionSaved { get { return FSavedPosition != -1; } }

		public bool ColumnChangeSuspended { get; set; }
		public bool RowChangeSuspended { get; set; }
		public bool RowDeleteSuspended { get; set; }
		public bool ModifiedChangeSuspended { get; set; }
		public bool LastModifiedChangeSuspended { get; set; }
		public bool CurrentItemChangeSuspended { get; set; }
		public bool CalculationsSuspended { get; set; }
		public bool ObjectRelationsSuspended { get; set; }
		public System.Collections.Generic.List<CObjectRelationItemInfo> SuspendedObjectRelations { get; set; }
		public CGetRequiredObjectRelationsEventHandler GetRequiredObjectRelationsEvent { get; set; }
		public CSetObjectRelationItemTargetFieldsValuesEventHandler SetObjectRelationItemTargetFieldsValuesEvent { get; set; }

		public virtual bool Modified
		{
			get { return FModified; }
			set
			{
				if (FModified == value) return;
				FModified = value;
				if (!ModifiedChangeSuspended) CallEvent(ModifiedChangedEventKey, EventArgs.Empty);
			}
		}

		public virtual bool LastModified
		{
			get { return FLastModified; }
			set
			{
				if (FLastModified == value) return;
				FLastModified = value;
				if (!LastModifiedChangeSuspended) CallEvent(LastModifiedChangedEventKey, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The key of the current row: the value of the single unique index field, or the values of
		/// all of them; null without a current row.
		/// </summary>
		public object ActiveKeyValue
		{
			get
			{
				if (ActiveRowView == null || ObjectInfo.UniqueIndexFields == null || ObjectInfo.UniqueIndexFields.Fields.Length == 0) return null;
				object[] Values = CProjectDataHelper.GetFieldValues(ObjectInfo.UniqueIndexFields.Fields, ActiveRowView);
				return Values.Length == 1 ? Values[0] : Values;
			}
		}
		#endregion

		#region Rights

		public CListAccessLevel GetAccessLevel()
		{
			return AccessLevel;
		}

		public bool HasViewRight { get { return GetAccessLevel() != CListAccessLevel.None; } }
		public bool CanAdd
		{
			get
			{
				CListAccessLevel Level = GetAccessLevel();
				return Level == CListAccessLevel.Default || Level == CListAccessLevel.ViewAddEditDelete || Level == CListAccessLevel.ViewAddEdit || Level == CListAccessLevel.ViewAdd;
			}
		}
		public bool CanEdit
		{
			get
			{
				CListAccessLevel Level = GetAccessLevel();
				return Level == CListAccessLevel.Default || Level == CListAccessLevel.ViewAddEditDelete || Level == CListAccessLevel.ViewAddEdit || Level == CListAccessLevel.ViewEdit;
			}
		}
		public bool CanDelete
		{
			get
			{
				CListAccessLevel Level = GetAccessLevel();
				return Level == CListAccessLevel.Default || Level == CListAccessLevel.ViewAddEditDelete;
			}
		}
		public bool HasEditRightOnActiveRowView { get { return ActiveRowView != null && (IsNewActiveRowView() ? CanAdd : CanEdit); } }
		public bool CanAddOnActiveRowView { get { return CanAdd; } }
		public bool CanEditOnActiveRowView { get { return ActiveRowView != null && CanEdit; } }
		public bool CanDeleteOnActiveRowView { get { return ActiveRowView != null && CanDelete; } }
		#endregion

		#region Events

		protected static readonly object ModifiedChangedEventKey = new object();
		protected static readonly object LastModifiedChangedEventKey = new object();
		protected static readonly object ReadOnlyChangedEventKey = new object();
		protected static readonly object AfterLoadRecordEventKey = new object();
		protected static readonly object OnRequiredFieldsEventKey = new object();
		protected static readonly object OnLimitedFieldsEventKey = new object();

		public event EventHandler ModifiedChanged { add { Events.AddHandler(ModifiedChangedEventKey, value); } remove { Events.RemoveHandler(ModifiedChangedEventKey, value); } }
		public event EventHandler LastModifiedChanged { add { Events.AddHandler(LastModifiedChangedEventKey, value); } remove { Events.RemoveHandler(LastModifiedChangedEventKey, value); } }
		public event EventHandler ReadOnlyChanged { add { Events.AddHandler(ReadOnlyChangedEventKey, value); } remove { Events.RemoveHandler(ReadOnlyChangedEventKey, value); } }
		public event EventHandler AfterLoadRecord { add { Events.AddHandler(AfterLoadRecordEventKey, value); } remove { Events.RemoveHandler(AfterLoadRecordEventKey, value); } }
		public event CFieldsEventHandler OnRequiredFields { add { Events.AddHandler(OnRequiredFieldsEventKey, value); } remove { Events.RemoveHandler(OnRequiredFieldsEventKey, value); } }
		public event CFieldsEventHandler OnLimitedFields { add { Events.AddHandler(OnLimitedFieldsEventKey, value); } remove { Events.RemoveHandler(OnLimitedFieldsEventKey, value); } }

		public event DataColumnChangeEventHandler DataColumnChanging;
		public event DataColumnChangeEventHandler DataColumnChanged;
		public event DataRowChangeEventHandler DataRowChanging;
		public event DataRowChangeEventHandler DataRowChanged;
		public event DataRowChangeEventHandler DataRowDeleting;
		public event DataRowChangeEventHandler DataRowDeleted;
		public event ListChangedEventHandler ListChanged;
		public event EventHandler PositionChanged { add { FBindingSource.PositionChanged += value; } remove { FBindingSource.PositionChanged -= value; } }
		public event EventHandler CurrentItemChanged;
		public event ItemChangedEventHandler ItemChanged { add { FBindingSource.CurrencyManager.ItemChanged += value; } remove { FBindingSource.CurrencyManager.ItemChanged -= value; } }

		protected void CallEvent(object Key, EventArgs e)
		{
			EventHandler Handler = Events[Key] as EventHandler;
			if (Handler != null) Handler(this, e);
		}

		public void CallCurrentItemChangedHandler()
		{
			if (!CurrentItemChangeSuspended && CurrentItemChanged != null)
				CurrentItemChanged(this, EventArgs.Empty);
		}

		public virtual void DataColumnChangingHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (!ColumnChangeSuspended && DataColumnChanging != null) DataColumnChanging(sender, e);
		}

		public virtual void DataColumnChangedHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (ColumnChangeSuspended) return;
			TraceModifiedField(e.Column);
			SetAllModified();
			CallDataColumnChangedEvent(sender, e);
		}

		protected void CallDataColumnChangedEvent(object sender, DataColumnChangeEventArgs e)
		{
			if (DataColumnChanged != null) DataColumnChanged(sender, e);
		}

		public virtual void DataRowChangingHandler(object sender, DataRowChangeEventArgs e)
		{
			if (!RowChangeSuspended && DataRowChanging != null) DataRowChanging(sender, e);
		}

		public virtual void DataRowChangedHandler(object sender, DataRowChangeEventArgs e)
		{
			if (!RowChangeSuspended && DataRowChanged != null) DataRowChanged(sender, e);
		}

		public virtual void DataRowDeletingHandler(object sender, DataRowChangeEventArgs e)
		{
			if (!RowDeleteSuspended && DataRowDeleting != null) DataRowDeleting(sender, e);
		}

		public virtual void DataRowDeletedHandler(object sender, DataRowChangeEventArgs e)
		{
			if (RowDeleteSuspended) return;
			Modified = true;
			LastModified = true;
			if (DataRowDeleted != null) DataRowDeleted(sender, e);
		}

		public virtual void ListChangedHandler(object sender, ListChangedEventArgs e)
		{
			CallListChangedEvent(sender, e);
		}

		protected void CallListChangedEvent(object sender, ListChangedEventArgs e)
		{
			if (ListChanged != null) ListChanged(sender, e);
		}

		protected virtual void BindingSourceCurrentItemChangedHandler(object sender, EventArgs e)
		{
			CallCurrentItemChangedHandler();
		}
		#endregion

		#region Preparation

		/// <summary>
		/// Binds the object to its metadata and creates its table; Fields null takes all the
		/// object's fields.
		/// </summary>
		public virtual void Prepare(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo InitialFilter, CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException)
		{
			this.ProjectAdapter = ProjectAdapter;
			FObjectInfo = (TObjectInfo)ObjectInfo;
			FFields = Fields ?? ObjectInfo.Fields;
			FInitialFilter.Fields = ObjectInfo.Fields;
			FFilter.Fields = ObjectInfo.Fields;
			if (InitialFilter != null) InitialFilter.CopyTo(FInitialFilter);
			if (OnShowMessage != null) this.OnShowMessage += OnShowMessage;
			if (OnException != null) this.OnException += OnException;
			PrepareDataObjects();
		}

		/// <summary>
		/// Creates the table with its columns and metadata links, and binds it. The table joins no
		/// DataSet here: a part adds it to its own.
		/// </summary>
		public virtual void PrepareDataObjects()
		{
			FTable = CProjectDataHelper.CreateTable(ObjectInfo, Fields);
			FTable.ExtendedProperties["DataObject"] = this;
			FTable.ExtendedProperties[DataHolderPropertyName] = this;
			FTable.ColumnChanging += new DataColumnChangeEventHandler(DataColumnChangingHandler);
			FTable.ColumnChanged += new DataColumnChangeEventHandler(DataColumnChangedHandler);
			FTable.RowChanging += new DataRowChangeEventHandler(DataRowChangingHandler);
			FTable.RowChanged += new DataRowChangeEventHandler(DataRowChangedHandler);
			FTable.RowDeleting += new DataRowChangeEventHandler(DataRowDeletingHandler);
			FTable.RowDeleted += new DataRowChangeEventHandler(DataRowDeletedHandler);
			FBindingSource.DataSource = FTable.DefaultView;
			FBindingSource.ListChanged += new ListChangedEventHandler(ListChangedHandler);
			FBindingSource.CurrentItemChanged += new EventHandler(BindingSourceCurrentItemChangedHandler);
		}

		public void SuspendBinding() { FBindingSource.RaiseListChangedEvents = false; }
		public void ResumeBinding() { FBindingSource.RaiseListChangedEvents = true; FBindingSource.ResetBindings(false); }

		public void SuspendAll()
		{
			ColumnChangeSuspended = RowChangeSuspended = RowDeleteSuspended = ModifiedChangeSuspended = LastModifiedChangeSuspended = CurrentItemChangeSuspended = CalculationsSuspended = ObjectRelationsSuspended = true;
		}

		public void ResumeAll()
		{
			ColumnChangeSuspended = RowChangeSuspended = RowDeleteSuspended = ModifiedChangeSuspended = LastModifiedChangeSuspended = CurrentItemChangeSuspended = CalculationsSuspended = ObjectRelationsSuspended = false;
		}
		#endregion

		#region Loading

		public virtual CConditionInfo GetFilter()
		{
			CConditionInfo Result = CConditionInfo.JoinIfUsable(InitialFilter, Filter);
			return Result != null && Result.IsUsable() ? Result : null;
		}

		public virtual void LoadRecords(CConditionInfo Filter)
		{
		}

		public override void LoadRecords()
		{
			LoadRecords(GetFilter());
		}

		public virtual bool InternalBeforeLoadRecord()
		{
			SuspendAll();
			return true;
		}

		/// <summary>
		/// Takes the loaded rows as unchanged and puts the current row on the first.
		/// </summary>
		public virtual bool InternalOnLoadRecord(DataTable Table)
		{
			if (Table != null) Table.AcceptChanges();
			return true;
		}

		public virtual bool InternalAfterLoadRecord()
		{
			ResumeAll();
			SetAllModified(false);
			FBindingSource.ResetBindings(false);
			CallEvent(AfterLoadRecordEventKey, EventArgs.Empty);
			return true;
		}

		public virtual void ClearData()
		{
			FClearingData = true;
			try
			{
				if (Table != null) Table.Clear();
			}
			finally
			{
				FClearingData = false;
			}
		}

		public bool IsLoaded()
		{
			return Table != null;
		}
		#endregion

		#region Rows

		public bool IsNewActiveRowView()
		{
			return ActiveRowView != null && (ActiveRowView.IsNew || ActiveRowView.Row.RowState == DataRowState.Added || ActiveRowView.Row.RowState == DataRowState.Detached);
		}

		public bool IsChanged()
		{
			return Table != null && Table.GetChanges() != null;
		}

		/// <summary>
		/// Adds a row with the initial filter's and the default values and makes it the current row.
		/// </summary>
		public DataRowView AddNewRowView(bool EndEdit)
		{
			FAddingRow = true;
			try
			{
				DataRowView Result = FBindingSource.AddNew() as DataRowView;
				CProjectDataHelper.SetValuesByFilter(Result.Row, InitialFilter);
				SetDefaultValues(Result.Row);
				if (EndEdit) Result.EndEdit();
				return Result;
			}
			finally
			{
				FAddingRow = false;
			}
		}

		public DataRowView AddNewRowView()
		{
			return AddNewRowView(true);
		}

		public CFieldInfo[] SetDefaultValues(DataRow Row)
		{
			return CProjectDataHelper.SetFieldValues(DefaultValues, Row);
		}

		public void EndEdit()
		{
			FBindingSource.EndEdit();
		}

		public void EndEditView()
		{
			if (ActiveRowView != null) ActiveRowView.EndEdit();
		}

		public void CancelEdit()
		{
			FBindingSource.CancelEdit();
		}

		public void SetAllModified(bool Value)
		{
			Modified = Value;
			LastModified = Value;
		}

		public void SetAllModified()
		{
			SetAllModified(true);
		}

		public void SetPosition(int Position)
		{
			this.Position = Position;
		}

		public int SavePosition()
		{
			FSavedPosition = Position;
			return FSavedPosition;
		}

		public void LoadPosition()
		{
			if (FSavedPosition != -1 && FSavedPosition < ActiveCount) Position = FSavedPosition;
			FSavedPosition = -1;
		}

		/// <summary>
		/// Moves the current row one place down or up in the view; false at either end.
		/// </summary>
		public bool MoveRow(bool Down)
		{
			int Target = Position + (Down ? 1 : -1);
			if (ActiveRowView == null || Target < 0 || Target >= ActiveCount) return false;
			Position = Target;
			return true;
		}

		/// <summary>
		/// True while there is a current row to act on.
		/// </summary>
		public bool RowExists { get { return ActiveRowView != null; } }

		public void MoveFirst()
		{
			MovePosition(CRecordDirection.First);
		}

		/// <summary>
		/// Makes the first, previous, next or last row of the view the current one; at either end
		/// (and with None) the position stays.
		/// </summary>
		public void MovePosition(CRecordDirection Direction)
		{
			if (ActiveCount == 0) return;
			switch (Direction)
			{
				case CRecordDirection.First: Position = 0; break;
				case CRecordDirection.Previous: if (Position > 0) Position = Position - 1; break;
				case CRecordDirection.Next: if (Position < ActiveCount - 1) Position = Position + 1; break;
				case CRecordDirection.Last: Position = ActiveCount - 1; break;
			}
		}

		/// <summary>
		/// Makes the first row of the view whose fields hold the values the current one; false,
		/// with the position unchanged, when no row does.
		/// </summary>
		public bool LocateRecord(CFieldInfo[] Fields, object[] Values)
		{
			int Index = ActiveView != null ? CDataSearch.Search(ActiveView, Fields, Values) : -1;
			if (Index == -1) return false;
			Position = Index;
			return true;
		}

		/// <summary>
		/// Locates the row of a key value as a page sends it (a text, say): the value is turned
		/// into the key field's type first.
		/// </summary>
		public bool LocateRecordByCorrectedKeyValue(object KeyValue)
		{
			return LocateRecord(new CFieldInfo[] { ObjectInfo.KeyFieldInfo }, new object[] { ObjectInfo.GetCorrectedKeyValue(KeyValue) });
		}

		public void ResetLastError()
		{
			FLastError = "";
		}

		/// <summary>
		/// Tests a metadata condition on one row through the script helper; no condition passes.
		/// </summary>
		public bool ControlCondition(CExpressionInfo Condition, object Data)
		{
			return ControlCondition(Condition, Data, null);
		}

		public bool ControlCondition(CExpressionInfo Condition, object Data, object CompareData)
		{
			return Condition == null || (bool)CDefaultInstanceObject<CScriptHelper>.Default.Invoke(Condition, this, Data, CompareData, typeof(bool), true);
		}

		/// <summary>
		/// Works out a metadata expression on one row as DataType. Like the adapter's Evaluate, no
		/// script runs while the projects are not in their default state; then, and for a null
		/// result, DataType's empty value comes back.
		/// </summary>
		public object Evaluate(CExpressionInfo Expression, object Data, Type DataType)
		{
			object DefaultValue = CUtils.GetEmptyValue(DataType);
			if (ObjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default) return DefaultValue;
			return CDefaultInstanceObject<CScriptHelper>.Default.Invoke(Expression, this, Data, null, DataType, DefaultValue);
		}

		/// <summary>
		/// A field's visible, read-only and required states on one row: its expression decides
		/// where it has one, else the field's own setting does.
		/// </summary>
		public bool EvaluateVisible(CFieldInfo FieldInfo, object Data)
		{
			return FieldInfo.HasVisibleExpression ? (bool)Evaluate(FieldInfo.VisibleExpression, Data, typeof(bool)) : FieldInfo.Visible;
		}

		public bool EvaluateReadOnly(CFieldInfo FieldInfo, object Data)
		{
			return FieldInfo.HasReadOnlyExpression ? (bool)Evaluate(FieldInfo.ReadOnlyExpression, Data, typeof(bool)) : FieldInfo.ReadOnly;
		}

		/// <summary>
		/// A required expression that holds makes the field Required, else NotRequired, as
		/// ControlRequiredFields reads it.
		/// </summary>
		public CRequirementType EvaluateRequired(CFieldInfo FieldInfo, object Data)
		{
			if (!FieldInfo.HasRequiredExpression) return FieldInfo.Required;
			return (bool)Evaluate(FieldInfo.RequiredExpression, Data, typeof(bool)) ? CRequirementType.Required : CRequirementType.NotRequired;
		}
		#endregion

		#region Relations and custom commands

		/// <summary>
		/// A relation can only point at a record when the row fills its relationed fields.
		/// </summary>
		public virtual bool IsObjectRelationExists(CObjectRelationItemInfo RelationItemInfo, object Data)
		{
			return !CProjectDataHelper.AreFieldsEmpty(RelationItemInfo.FieldRelations.RelationedFields, Data);
		}

		public virtual string GetCustomCommandValue(object Data, CGetCustomCommandValueEventArgs e)
		{
			return SqlBuilder.GetCustomCommandValue(ObjectInfo.ProjectInfo, CDataHelper.GetDataRow(Data), null, ActiveView, e);
		}

		/// <summary>
		/// Puts the value of each custom command of the expression in its place, as read for the
		/// given row.
		/// </summary>
		public string SetCustomCommands(string Expression, object Data)
		{
			if (string.IsNullOrEmpty(Expression)) return Expression;
			System.Collections.Generic.List<CCustomCommandInfo> Commands = CCustomCommandInfo.GetCommands(Expression);
			foreach (CCustomCommandInfo Command in Commands)
			{
				CGetCustomCommandValueEventArgs e = new CGetCustomCommandValueEventArgs(Command);
				string Value = GetCustomCommandValue(Data, e);
				if (e.Found)
					Expression = Command.SetValue(Commands, Expression, Value);
			}
			return Expression;
		}
		#endregion

		#region Read-only, calculations and traced fields

		protected bool FReadOnly = false;
		protected bool FTracingModifiedFields = false;
		protected CFieldInfoList FModifiedFields = new CFieldInfoList();
		protected System.Collections.Generic.List<CFieldInfo> FCalculationDependentFields = new System.Collections.Generic.List<CFieldInfo>();

		/// <summary>
		/// Read-only while the owning part is read-only or the user may neither add nor edit.
		/// </summary>
		public bool ReadOnly { get { return FReadOnly; } }

		/// <summary>
		/// The fields whose change is being calculated from, innermost last.
		/// </summary>
		public System.Collections.Generic.List<CFieldInfo> CalculationDependentFields { get { return FCalculationDependentFields; } }

		/// <summary>
		/// The fields changed since StartTraceModifiedFields.
		/// </summary>
		public CFieldInfoList ModifiedFields { get { return FModifiedFields; } }

		public virtual void CalculateReadOnly()
		{
			CPartBase Part = Table != null ? Table.ExtendedProperties[DataHolderPropertyName] as CPartBase : null;
			bool Value = (Part != null && Part.IsReadOnly) || (!CanAdd && !CanEdit);
			if (FReadOnly == Value) return;
			FReadOnly = Value;
			CallEvent(ReadOnlyChangedEventKey, EventArgs.Empty);
		}

		public virtual void CalculateReadOnly(CFieldInfo FieldInfo)
		{
			CalculateReadOnly();
		}

		public void EnableIntegration(bool Enabled)
		{
			CurrentItemChangeSuspended = CalculationsSuspended = ObjectRelationsSuspended = !Enabled;
		}

		public void StartTraceModifiedFields()
		{
			FModifiedFields.Clear();
			FTracingModifiedFields = true;
		}

		public void EndTraceModifiedFields()
		{
			FTracingModifiedFields = false;
		}

		protected void TraceModifiedField(DataColumn Column)
		{
			if (!FTracingModifiedFields) return;
			CFieldInfo FieldInfo = CProjectDataHelper.GetFieldInfo(Column, false);
			if (FieldInfo != null) FModifiedFields.AddIfNotContains(FieldInfo);
		}

		/// <summary>
		/// Puts the value of the field's expression, worked out on the row, in the row.
		/// </summary>
		public void CalculateField(CFieldInfo FieldInfo, DataRow Row)
		{
			if (!FieldInfo.HasExpression || Row.Table.Columns[FieldInfo.Name] == null) return;
			object Value = CDefaultInstanceObject<CScriptHelper>.Default.Invoke(FieldInfo.Expression, this, Row, null, FieldInfo.SystemType, DBNull.Value);
			CDataHelper.SetData(Row, FieldInfo.Name, Value ?? DBNull.Value, true);
		}

		/// <summary>
		/// Calculates the expression fields of every current row; FilterReadOnly limits them to
		/// the rows whose read-only state is ReadOnly.
		/// </summary>
		public void CalculateAllRows(bool FilterReadOnly, bool ReadOnly)
		{
			if (CalculationsSuspended || Table == null || (FilterReadOnly && this.ReadOnly != ReadOnly)) return;
			foreach (DataRow Row in Table.Select(null, null, DataViewRowState.CurrentRows))
				foreach (CFieldInfo FieldInfo in ObjectInfo.ExpressionFields)
					CalculateField(FieldInfo, Row);
		}

		public void CalculateAllRows()
		{
			CalculateAllRows(false, false);
		}

		/// <summary>
		/// Recalculates the row's other expression fields after a change of FieldInfo; the changed
		/// field stays on CalculationDependentFields while they are worked out.
		/// </summary>
		public void ControlCalculationDependency(CFieldInfo FieldInfo, DataRow Row)
		{
			if (CalculationsSuspended || FCalculationDependentFields.Contains(FieldInfo)) return;
			FCalculationDependentFields.Add(FieldInfo);
			try
			{
				foreach (CFieldInfo ExpressionFieldInfo in ObjectInfo.ExpressionFields)
					if (ExpressionFieldInfo != FieldInfo && !FCalculationDependentFields.Contains(ExpressionFieldInfo))
						CalculateField(ExpressionFieldInfo, Row);
			}
			finally
			{
				FCalculationDependentFields.Remove(FieldInfo);
			}
		}
		#endregion

		#region Row info and row states

		/// <summary>
		/// Sets the add and edit date and user fields of the added and modified rows.
		/// </summary>
		public void SetRowInfoFieldValues(DateTime DateTime)
		{
			if (Table == null) return;
			int UserNo = ProjectAdapter != null && ProjectAdapter.UserInfo != null ? ProjectAdapter.UserInfo.No : 0;
			foreach (DataRow Row in Table.Select(null, null, DataViewRowState.Added))
				CProjectHelper.SetAddedRowInfoFieldValues(Row, DateTime, UserNo);
			foreach (DataRow Row in Table.Select(null, null, DataViewRowState.ModifiedCurrent))
				CProjectHelper.SetEditedRowInfoFieldValues(Row, DateTime, UserNo);
		}

		/// <summary>
		/// Marks the unchanged parent rows of the changed rows as modified, so they are saved too.
		/// </summary>
		public void SetParentRowStates()
		{
			if (Table == null) return;
			foreach (DataRow Row in Table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
				CDataHelper.SetParentRowStates(Row);
		}

		public bool IsEmpty { get { return Table == null || Table.Rows.Count == 0; } }

		public DataTable GetChanges()
		{
			return Table != null ? Table.GetChanges() : null;
		}

		/// <summary>
		/// The key of the given row, read as ActiveKeyValue reads the current one.
		/// </summary>
		public object GetKeyValue(object Data)
		{
			if (Data == null || ObjectInfo.UniqueIndexFields == null || ObjectInfo.UniqueIndexFields.Fields.Length == 0) return null;
			object[] Values = CProjectDataHelper.GetFieldValues(ObjectInfo.UniqueIndexFields.Fields, Data);
			return Values.Length == 1 ? Values[0] : Values;
		}

		public static DataView GetDataViewFromSender(object Sender)
		{
			if (Sender is DataView) return Sender as DataView;
			if (Sender is BindingSource) return (Sender as BindingSource).List as DataView;
			if (Sender is DataTable) return (Sender as DataTable).DefaultView;
			return null;
		}

		/// <summary>
		/// Rows of this table found by the unique key of the given row, in any current state.
		/// </summary>
		protected DataRow FindRowByKey(DataRow Source)
		{
			CFieldInfoList KeyFields = ObjectInfo.UniqueIndexFields;
			if (Table == null || KeyFields == null || KeyFields.Count == 0) return null;
			DataRowVersion Version = Source.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
			foreach (DataRow Row in Table.Select(null, null, DataViewRowState.CurrentRows))
			{
				bool Equal = true;
				foreach (CFieldInfo FieldInfo in KeyFields)
					if (!object.Equals(Row[FieldInfo.Name], Source[FieldInfo.Name, Version])) { Equal = false; break; }
				if (Equal) return Row;
			}
			return null;
		}

		/// <summary>
		/// Carries the saved rows of a record (Changes) over to this list: a row of the same key
		/// takes the new values, a new key adds a row.
		/// </summary>
		public void SetUpdatedRecords(DataTable Changes, DataTable Source)
		{
			if (Table == null || Changes == null) return;
			foreach (DataRow Change in Changes.Rows)
			{
				if (Change.RowState == DataRowState.Deleted) continue;
				DataRow Row = FindRowByKey(Change) ?? Table.NewRow();
				foreach (DataColumn Column in Table.Columns)
					if (Changes.Columns.Contains(Column.ColumnName) && !Column.ReadOnly)
						Row[Column.ColumnName] = Change[Column.ColumnName];
				if (Row.RowState == DataRowState.Detached) Table.Rows.Add(Row);
				Row.AcceptChanges();
			}
		}

		/// <summary>
		/// Drops from this list the rows whose keys are in Deleted.
		/// </summary>
		public void SetDeletedRecords(DataTable Deleted)
		{
			if (Table == null || Deleted == null) return;
			foreach (DataRow DeletedRow in Deleted.Rows)
			{
				DataRow Row = FindRowByKey(DeletedRow);
				if (Row != null) Table.Rows.Remove(Row);
			}
		}
		#endregion

		#region Empty values

		/// <summary>
		/// Empties the given fields of the row; OnlyModifiable leaves the parent table relation
		/// fields as they are.
		/// </summary>
		public void SetEmptyValues(CFieldInfoList Fields, DataRow Row, bool OnlyModifiable, bool EndEdit)
		{
			foreach (CFieldInfo FieldInfo in Fields)
				if (Row.Table.Columns[FieldInfo.Name] != null && !(OnlyModifiable && FieldInfo.IsUsedInParentOrChildTableFieldRelation))
					CDataHelper.SetData(Row, FieldInfo.Name, FieldInfo.EmptyValue ?? (FieldInfo.Nullable ? DBNull.Value : CUtils.GetEmptyValue(FieldInfo.SystemType)), true);
			if (EndEdit && Row.RowState != DataRowState.Detached) Row.EndEdit();
		}

		public void SetObjectRelationItemRelationedFieldsEmptyValues(CObjectRelationItemInfo RelationItemInfo, DataRow Row, bool OnlyModifiable, bool SuspendObjectRelation, bool EndEdit)
		{
			bool Suspend = SuspendObjectRelation && SuspendedObjectRelations != null && !SuspendedObjectRelations.Contains(RelationItemInfo);
			if (Suspend) SuspendedObjectRelations.Add(RelationItemInfo);
			try
			{
				SetEmptyValues(RelationItemInfo.FieldRelations.RelationedFields, Row, OnlyModifiable, EndEdit);
			}
			finally
			{
				if (Suspend) SuspendedObjectRelations.Remove(RelationItemInfo);
			}
		}

		public void SetObjectRelationItemRelationedAndTargetFieldsEmptyValues(CObjectRelationItemInfo RelationItemInfo, DataRow Row, bool OnlyModifiable, bool SuspendObjectRelation, bool EndEdit)
		{
			SetObjectRelationItemRelationedFieldsEmptyValues(RelationItemInfo, Row, OnlyModifiable, SuspendObjectRelation, false);
			CFieldInfoList TargetFields = new CFieldInfoList();
			foreach (CObjectRelationItemFieldSelectionInfo Selection in RelationItemInfo.FieldSelections)
				TargetFields.AddIfNotContains(Selection.TargetFieldInfo);
			SetEmptyValues(TargetFields, Row, OnlyModifiable, EndEdit);
		}

		public void SetObjectRelationItemRelationedAndTargetFieldsEmptyValues(CObjectRelationItemInfo RelationItemInfo, DataRow Row)
		{
			SetObjectRelationItemRelationedAndTargetFieldsEmptyValues(RelationItemInfo, Row, false, true, false);
		}

		/// <summary>
		/// Copies the selected fields of the relation's record (Source) to the row (Target);
		/// SetEmptyValues empties them instead.
		/// </summary>
		public void SetObjectRelationTargetFieldsValues(CObjectRelationItemInfo RelationItemInfo, DataRow Source, DataRow Target, bool SetEmptyValues)
		{
			foreach (CObjectRelationItemFieldSelectionInfo Selection in RelationItemInfo.FieldSelections)
			{
				if (Target.Table.Columns[Selection.TargetFieldInfo.Name] == null) continue;
				if (SetEmptyValues)
					this.SetEmptyValues(new CFieldInfoList(new CFieldInfo[] { Selection.TargetFieldInfo }), Target, false, false);
				else if (Source != null && Source.Table.Columns[Selection.SourceFieldInfo.Name] != null)
					CDataHelper.SetData(Target, Selection.TargetFieldInfo.Name, Source[Selection.SourceFieldInfo.Name], true);
			}
		}

		public void SetObjectRelationTargetFieldsValues(CObjectRelationItemInfo RelationItemInfo, DataRow Source, DataRow Target)
		{
			SetObjectRelationTargetFieldsValues(RelationItemInfo, Source, Target, false);
		}
		#endregion

		#region Object relations

		/// <summary>
		/// The first item of the relation whose condition holds for the row (an item without a
		/// condition always holds); null, or an exception when ThrowException, if none does.
		/// </summary>
		public CObjectRelationItemInfo GetSuitableObjectRelationItem(CObjectRelationInfo RelationInfo, object Data, bool ThrowException)
		{
			foreach (CObjectRelationItemInfo ItemInfo in RelationInfo.Items)
				if (!ItemInfo.HasCondition || ControlCondition(ItemInfo.Condition, Data))
					return ItemInfo;
			if (ThrowException)
				throw new CProjectException("Uygun nesne bağlantısı bulunamadı !" + Environment.NewLine + RelationInfo.GetIdentifier());
			return null;
		}

		/// <summary>
		/// The suitable item for the current row.
		/// </summary>
		public CObjectRelationItemInfo GetSuitableObjectRelationItem(CObjectRelationInfo RelationInfo, bool ThrowException = true)
		{
			return GetSuitableObjectRelationItem(RelationInfo, ActiveRowView, ThrowException);
		}

		/// <summary>
		/// After a relationed field changed: fills the relation's target fields from its record.
		/// </summary>
		public void ControlObjectRelation(CFieldInfo FieldInfo, DataRow Row, System.Collections.Generic.List<CObjectRelationItemInfo> ProcessedObjectRelations)
		{
			foreach (CObjectRelationInfo RelationInfo in FieldInfo.ObjectRelations)
				SetObjectRelationItemTargetFieldsValues(RelationInfo, Row, false, ProcessedObjectRelations);
		}

		/// <summary>
		/// After a field that selects a relation's record changed: looks the record up by the
		/// selection fields and fills the relationed and target fields.
		/// </summary>
		public void ControlObjectRelationByFieldSelection(CFieldInfo FieldInfo, DataRow Row, System.Collections.Generic.List<CObjectRelationItemInfo> ProcessedObjectRelations)
		{
			foreach (CObjectRelationInfo RelationInfo in ObjectInfo.ObjectRelations)
			{
				CObjectRelationItemInfo ItemInfo = GetSuitableObjectRelationItem(RelationInfo, Row, false);
				if (ItemInfo != null && ItemInfo.FieldSelections.UseAsFieldRelationTargetFields.Contains(FieldInfo))
					SetObjectRelationItemTargetFieldsValues(RelationInfo, Row, true, ProcessedObjectRelations);
			}
		}

		/// <summary>
		/// After a field that filters another relation's selection changed: that relation's
		/// record is looked up again.
		/// </summary>
		public void ControlObjectRelationDependency(CFieldInfo FieldInfo, DataRow Row, System.Collections.Generic.List<CObjectRelationItemInfo> ProcessedObjectRelations)
		{
			foreach (CObjectRelationInfo RelationInfo in ObjectInfo.ObjectRelations)
			{
				if (FieldInfo.ObjectRelations.Contains(RelationInfo)) continue;
				CObjectRelationItemInfo ItemInfo = GetSuitableObjectRelationItem(RelationInfo, Row, false);
				if (ItemInfo != null && ItemInfo.UseForSelectionFilterRelationedFields.Contains(FieldInfo) && !ItemInfo.FieldRelations.RelationedFields.Contains(FieldInfo))
					SetObjectRelationItemTargetFieldsValues(RelationInfo, Row, false, ProcessedObjectRelations);
			}
		}

		/// <summary>
		/// After a field read by a relation item's condition changed: the suitable item may be
		/// another one now, so the relation is looked up again.
		/// </summary>
		public void ControlObjectRelationConditionDependency(CFieldInfo FieldInfo, DataRow Row, System.Collections.Generic.List<CObjectRelationItemInfo> ProcessedObjectRelations)
		{
			foreach (CObjectRelationInfo RelationInfo in ObjectInfo.ObjectRelations)
				if (RelationInfo.Items.Count > 1)
					SetObjectRelationItemTargetFieldsValues(RelationInfo, Row, false, ProcessedObjectRelations);
		}

		protected void SetObjectRelationItemTargetFieldsValues(CObjectRelationInfo RelationInfo, DataRow Row, bool ByFieldSelection, System.Collections.Generic.List<CObjectRelationItemInfo> ProcessedObjectRelations)
		{
			if (ObjectRelationsSuspended) return;
			CObjectRelationItemInfo ItemInfo = GetSuitableObjectRelationItem(RelationInfo, Row, false);
			if (ItemInfo == null || ProcessedObjectRelations.Contains(ItemInfo) || (SuspendedObjectRelations != null && SuspendedObjectRelations.Contains(ItemInfo))) return;
			ProcessedObjectRelations.Add(ItemInfo);
			if (SetObjectRelationItemTargetFieldsValuesEvent != null)
				SetObjectRelationItemTargetFieldsValuesEvent(ItemInfo, Row, ByFieldSelection, true);
		}

		/// <summary>
		/// Every required relation of the row must find its record.
		/// </summary>
		public bool ControlObjectRelations(DataRow Row)
		{
			CKeyList Items = new CKeyList();
			if (GetRequiredObjectRelationsEvent != null)
				GetRequiredObjectRelationsEvent(ObjectInfo, Row, Items, false, false);
			else
				foreach (CObjectRelationInfo RelationInfo in ObjectInfo.ObjectRelations)
				{
					CObjectRelationItemInfo ItemInfo = GetSuitableObjectRelationItem(RelationInfo, Row, false);
					if (ItemInfo != null && CProjectHelper.IsObjectRelationRequired(ItemInfo, Row) && !IsObjectRelationExists(ItemInfo, Row))
						Items.Add(new CKey(ItemInfo, Row));
				}
			return ShowControlMessage(Items, CProjectHelper.GetRequiredObjectRelationsMessage, null, true);
		}

		public bool ControlObjectRelations()
		{
			foreach (DataRow Row in ChangedRows())
				if (!ControlObjectRelations(Row)) return false;
			return true;
		}
		#endregion

		#region Field checks

		protected DataRow[] ChangedRows()
		{
			return Table != null ? Table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent) : new DataRow[0];
		}

		/// <summary>
		/// Sets LastError to the message of the items found and shows it; true when none.
		/// </summary>
		protected bool ShowControlMessage(CKeyList Items, Func<CKeyList, string> GetMessage, object EventKey, bool FireEvent)
		{
			if (Items.Count == 0) return true;
			FLastError = GetMessage(Items);
			if (FireEvent)
			{
				CFieldsEventHandler Handler = EventKey != null ? Events[EventKey] as CFieldsEventHandler : null;
				if (Handler != null)
				{
					CFieldInfoList Fields = new CFieldInfoList();
					foreach (CKey<object> Item in Items)
						if (Item.Value is CFieldInfo) Fields.AddIfNotContains(Item.Value as CFieldInfo);
					Handler(this, new CFieldsEventArgs(Fields));
				}
				CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning));
			}
			return false;
		}

		/// <summary>
		/// The fields of Fields (all the object's when null) that must be filled (Warn: that should
		/// be filled) and are empty in the row.
		/// </summary>
		public bool ControlRequiredFields(CFieldInfoList Fields, DataRow Row, bool Warn, bool FireEvent)
		{
			CKeyList Items = new CKeyList();
			if (Row.RowState != DataRowState.Deleted)
				foreach (CFieldInfo FieldInfo in Fields ?? ObjectInfo.Fields)
					if (Row.Table.Columns[FieldInfo.Name] != null && !FieldInfo.AutoIncrement &&
						(FieldInfo.Required == (Warn ? CRequirementType.WarnRequired : CRequirementType.Required) ||
						 !Warn && FieldInfo.HasRequiredExpression && ControlCondition(FieldInfo.RequiredExpression, Row)) &&
						CProjectDataHelper.IsFieldEmpty(FieldInfo, Row))
						Items.Add(new CKey(FieldInfo, Row, ActiveRowView != null ? ActiveRowView.Row : null));
			return ShowControlMessage(Items, CProjectHelper.GetRequiredFieldsMessage, OnRequiredFieldsEventKey, FireEvent);
		}

		public bool ControlRequiredFields(CFieldInfoList Fields, bool Warn, bool FireEvent)
		{
			foreach (DataRow Row in ChangedRows())
				if (!ControlRequiredFields(Fields, Row, Warn, FireEvent)) return false;
			return true;
		}

		/// <summary>
		/// The limited fields must hold a value between their minimum and maximum.
		/// </summary>
		public bool ControlLimitedFields(CFieldInfoList Fields, DataRow Row, bool FireEvent)
		{
			CKeyList Items = new CKeyList();
			if (Row.RowState != DataRowState.Deleted)
				foreach (CFieldInfo FieldInfo in Fields ?? ObjectInfo.LimitedFields)
				{
					if (!FieldInfo.Limited || Row.Table.Columns[FieldInfo.Name] == null) continue;
					object Value = CDataHelper.GetData(Row, FieldInfo.Name);
					if (CUtils.IsNull(Value) || !(Value is IConvertible) || Value is string) continue;
					double Number = Convert.ToDouble(Value);
					if (Number < FieldInfo.MinValue || Number > FieldInfo.MaxValue)
						Items.Add(new CKey(FieldInfo, Row, FieldInfo.MaxValue, FieldInfo.MinValue));
				}
			return ShowControlMessage(Items, CProjectHelper.GetOutOfLimitFieldsMessage, OnLimitedFieldsEventKey, FireEvent);
		}

		public bool ControlLimitedFields(CFieldInfoList Fields, bool FireEvent)
		{
			foreach (DataRow Row in ChangedRows())
				if (!ControlLimitedFields(Fields, Row, FireEvent)) return false;
			return true;
		}

		/// <summary>
		/// The filled fields with a regular expression must match it.
		/// </summary>
		public bool ControlRegularExpressionFields(CFieldInfoList Fields, DataRow Row, bool FireEvent)
		{
			CKeyList Items = new CKeyList();
			if (Row.RowState != DataRowState.Deleted)
				foreach (CFieldInfo FieldInfo in Fields ?? ObjectInfo.RegularExpressionFields)
				{
					if (FieldInfo.RegularExpressionInfo == null || Row.Table.Columns[FieldInfo.Name] == null) continue;
					object Value = CDataHelper.GetData(Row, FieldInfo.Name);
					if (!CUtils.IsNull(Value) && !FieldInfo.RegularExpressionInfo.IsMatch(Convert.ToString(Value)))
						Items.Add(new CKey(FieldInfo, Row));
				}
			return ShowControlMessage(Items, CProjectHelper.GetUnSuitableRegularExpressionFieldsMessage, null, FireEvent);
		}

		public bool ControlRegularExpressionFields(CFieldInfoList Fields, bool FireEvent)
		{
			foreach (DataRow Row in ChangedRows())
				if (!ControlRegularExpressionFields(Fields, Row, FireEvent)) return false;
			return true;
		}
		#endregion

		#region Record lists

		protected CConditionInfo FFilter = new CConditionInfo();

		/// <summary>
		/// The filter set on the list by its user, joined to the initial filter on loading.
		/// </summary>
		public CConditionInfo Filter { get { return FFilter; } }
		public CParameterItemValueList Parameters { get; set; }
		public int CachingDuration { get; set; }
		/// <summary>
		/// A table loaded and saved by its part rather than on its own.
		/// </summary>
		public bool Offline { get; set; }
		private bool FEditable = true;
		public bool Editable { get { return FEditable; } set { FEditable = value; } }
		public CObjectRelationItemInfo RelationedRelationItemInfo { get; protected set; }
		/// <summary>
		/// The data object whose row the list selects a relation's record for.
		/// </summary>
		public CDataObjectBase RelationedDataObject { get; set; }
		public bool UniqueSelection { get; protected set; }

		/// <summary>
		/// Makes the list the selection list of a relation for the given row: it holds the
		/// records the relation may take for that row.
		/// </summary>
		public virtual void PrepareRecordList(CObjectRelationItemInfo RelationItemInfo, DataView View, DataRow Row, DataRow ParentRow, bool UniqueSelection)
		{
			RelationedRelationItemInfo = RelationItemInfo;
			this.UniqueSelection = UniqueSelection;
			if (Row != null && RelationItemInfo.SelectionObjectInfo == RelationItemInfo.RelationObjectInfo)
			{
				CConditionInfo RelationFilter = SqlBuilder.GetObjectRelationCondition(RelationItemInfo, Row, false, false, false, true);
				if (RelationFilter != null && RelationFilter.IsUsable()) FInitialFilter = CConditionInfo.JoinIfUsable(FInitialFilter, RelationFilter);
			}
		}

		/// <summary>
		/// Makes an offline list the selection list of a relation over rows a part already holds:
		/// the current rows of Source are copied in (columns by name), and the view keeps the rows
		/// the list's filter allows.
		/// </summary>
		public void SetTableByRelationItemInfo(DataTable Source, CObjectRelationItemInfo RelationItemInfo, DataView View, DataRow Row, DataRow ParentRow, bool UniqueSelection)
		{
			PrepareRecordList(RelationItemInfo, View, Row, ParentRow, UniqueSelection);
			InternalBeforeLoadRecord();
			try
			{
				ClearData();
				foreach (DataRow SourceRow in Source.Select(null, null, DataViewRowState.CurrentRows))
				{
					object[] Values = new object[Table.Columns.Count];
					foreach (DataColumn Column in Table.Columns)
						if (Source.Columns.Contains(Column.ColumnName) && string.IsNullOrEmpty(Column.Expression))
							Values[Column.Ordinal] = SourceRow[Column.ColumnName];
					Table.Rows.Add(Values);
				}
				InternalOnLoadRecord(Table);
				CConditionInfo Filter = GetFilter();
				DefaultView.RowFilter = Filter != null ? SqlBuilder.GetConditionSql(ObjectInfo, Filter, true) : "";
			}
			finally
			{
				InternalAfterLoadRecord();
			}
		}

		/// <summary>
		/// A row of the list can trade places with its neighbour when the user may edit and the
		/// list is ordered first by a virtual auto-increment field, whose values carry the order.
		/// </summary>
		public bool CanMoveRow()
		{
			return CanEdit && ObjectInfo.OrderedFields.Count > 0 && ObjectInfo.OrderedFields[0].FieldInfo.VirtualAutoIncrement;
		}

		/// <summary>
		/// The object's ordered fields with their sort index; null when it has none.
		/// </summary>
		public System.Collections.Generic.Dictionary<COrderedFieldInfo, int> OrderedColumns
		{
			get
			{
				if (ObjectInfo.OrderedFields.Count == 0) return null;
				System.Collections.Generic.Dictionary<COrderedFieldInfo, int> Result = new System.Collections.Generic.Dictionary<COrderedFieldInfo, int>();
				for (int I = 0; I < ObjectInfo.OrderedFields.Count; I++)
					Result.Add(ObjectInfo.OrderedFields[I], I);
				return Result;
			}
		}

		public void CopyDefaultValues(CDataObjectBase Target)
		{
			DefaultValues.CopyTo(Target.DefaultValues);
		}

		/// <summary>
		/// Deletes the current record of the list through the given part, and drops it from the
		/// list when the part deleted it (unless the part, made for this list, has dropped it
		/// already: CPartBase.InternalAfterDeleteRecord, SetDeletedRecords).
		/// </summary>
		public bool DeleteActiveRecord<TDataObject>(CPartBase<TDataObject> Part) where TDataObject : CDataObjectBase, new()
		{
			if (ActiveRowView == null) return false;
			DataRow Row = ActiveRowView.Row;
			Part.LoadRecord(ActiveRowView);
			if (!Part.DeleteRecord()) return false;
			if (Row.RowState != DataRowState.Detached) Table.Rows.Remove(Row);
			return true;
		}

		/// <summary>
		/// Works out the visual expression fields that the database does not compute, on the
		/// loaded rows, leaving the rows unchanged.
		/// </summary>
		public void CalculateVisualAndHasExpressionAndHasNotSqlExpressionFields(DataTable Table)
		{
			if (Table == null) return;
			bool OldColumnChangeSuspended = ColumnChangeSuspended;
			ColumnChangeSuspended = true;
			try
			{
				foreach (DataRow Row in Table.Rows)
				{
					if (Row.RowState == DataRowState.Deleted) continue;
					bool Unchanged = Row.RowState == DataRowState.Unchanged;
					foreach (CFieldInfo FieldInfo in ObjectInfo.ExpressionFields)
						if (FieldInfo.Visual && FieldInfo.HasExpression && !FieldInfo.HasSqlExpression)
							CalculateField(FieldInfo, Row);
					if (Unchanged) Row.AcceptChanges();
				}
			}
			finally
			{
				ColumnChangeSuspended = OldColumnChangeSuspended;
			}
		}
		#endregion

		#region Forms

		public virtual CFormInfo FormInfo { get { return ObjectInfo.FormInfo; } }
		public virtual CRecordListFormBarManagerItems BarManagerItems { get { return ObjectInfo.FormInfo.BarManagerItems; } }
		public virtual CGridInfo GridInfo { get { return null; } }
		#endregion
	}
}
