/*
 * Server-side data object that reads and writes a project object's rows through ADO.NET. The
 * static Create and CreateRecordList overloads pick a concrete subclass from the kind of object
 * info, instantiate it through CLibraryHelper and call Prepare; the shorter overloads only fill in
 * nulls and defaults. The connection, transaction, provider factory, table builder and search all
 * come from the owning CNativeProjectAdapter, so objects made by one adapter share its connection.
 * Loading goes from LoadRecords to FillTable with a filter, then FillTable with SQL, then the
 * table builder; saving goes through UpdateRecords, which builds the insert, update and delete
 * commands on first use.
 */
using System;
using System.Data;
using System.Data.Common;

using Framework.Utils;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Data;

namespace Framework.Project.Adapter.Native
{

public abstract class CServerDataObject : CDataObjectBase
{
  
public static CServerDataObject Create(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo InitialFilter,
  CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException, bool IsRecordList)
{
  // CProjectHelper decides whether the requested record-list flag stands for this object info; the
  // flag only changes the chosen type for part tables.
  IsRecordList = CProjectHelper.IsAcceptableRecordList(ObjectInfo, IsRecordList);

  Type dataObjectType = null;
  
  // Part tables are tested before plain tables and the chain stops at the first match; an unknown
  // info type throws CProjectException naming the object info.
  if ( ObjectInfo is CPartTableInfo )
  {
    if ( IsRecordList )
      dataObjectType = typeof(CServerPartRecordList);
    else
      dataObjectType = typeof(CServerPartTable);
  }
  else if ( ObjectInfo is CTableInfo )
    dataObjectType = typeof(CServerTable);
  else if ( ObjectInfo is CViewInfo )
    dataObjectType = typeof(CServerView);
  else if ( ObjectInfo is CManagedViewInfo )
    dataObjectType = typeof(CServerManagedView);
  else if ( ObjectInfo is CUnManagedViewInfo )
    dataObjectType = typeof(CServerUnManagedView);
  else if ( ObjectInfo is CUnitedViewInfo )
    dataObjectType = typeof(CServerUnitedView);
  else if ( ObjectInfo is CProcedureInfo )
    dataObjectType = typeof(CServerProcedure);
  else if ( ObjectInfo is CPartManagerInfo )
    dataObjectType = typeof(CServerPartManager);
  else
    throw new CProjectException("Couldn't find DataObjectType... - ObjectInfo = " + ObjectInfo );

  // For a record list, the class comes from the part's RecordListServerClassInfo and
  // CServerPartTable is passed as an extra type; otherwise the object's own ServerClassInfo is
  // used with the type picked above.
  CServerDataObject serverDataObject = CLibraryHelper.CreateObject(
    IsRecordList ? ((CPartTableInfo)ObjectInfo).PartInfo.RecordListServerClassInfo : ObjectInfo.ServerClassInfo,
    dataObjectType, IsRecordList ? typeof(CServerPartTable) : null) as CServerDataObject;

  // Prepare runs right after creation, so callers get an object already bound to the adapter,
  // fields, filter and event handlers.
  serverDataObject.Prepare(ProjectAdapter, ObjectInfo, Fields, InitialFilter, OnShowMessage, OnException);
  
  return serverDataObject;
}

/// <summary>
/// Defaults IsRecordList to true, so a part table opened this way becomes a record list whenever
/// CProjectHelper accepts it.
/// </summary>
public static CServerDataObject Create(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo InitialFilter, CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException)
{
  return Create(ProjectAdapter, ObjectInfo, Fields, InitialFilter, OnShowMessage, OnException, true);
}

public static CServerDataObject Create(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo InitialFilter)
{
  return Create(ProjectAdapter, ObjectInfo, Fields, InitialFilter, null, null);
}

public static CServerDataObject Create(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CConditionInfo InitialFilter)
{
  return Create(ProjectAdapter, ObjectInfo, null, InitialFilter);
}

public static CServerDataObject Create(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo)
{
  return Create(ProjectAdapter, ObjectInfo, null);
}

public static CServerDataObject CreateRecordList(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo InitialFilter, CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException)
{
  // For a part table, the record-list class is created directly, without the acceptance check
  // Create makes; any other object falls back to Create, which asks for a record list anyway.
  if ( ObjectInfo is CPartTableInfo )
  {
    CPartTableInfo partTableInfo = ObjectInfo as CPartTableInfo;
    CServerDataObject serverRecordList = CLibraryHelper.CreateObject(
      partTableInfo.PartInfo.RecordListServerClassInfo, typeof(CServerPartRecordList)) as CServerDataObject;
    serverRecordList.Prepare(ProjectAdapter, ObjectInfo, Fields, InitialFilter, OnShowMessage, OnException);
    return serverRecordList;
  }
  else
    return Create(ProjectAdapter, ObjectInfo, Fields, InitialFilter, OnShowMessage, OnException);
}

public static CServerDataObject CreateRecordList(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo InitialFilter)
{
  return CreateRecordList(ProjectAdapter, ObjectInfo, Fields, InitialFilter, null, null);
}

public static CServerDataObject CreateRecordList(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CConditionInfo InitialFilter)
{
  return CreateRecordList(ProjectAdapter, ObjectInfo, null, InitialFilter);
}

public static CServerDataObject CreateRecordList(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo)
{
  return CreateRecordList(ProjectAdapter, ObjectInfo, null);
}

public static CServerDataObject CreateRecordList(CProjectAdapterBase ProjectAdapter, CObjectRelationItemInfo RelationItemInfo, DataView View, DataRow Row, DataRow ParentRow, bool UniqueSelection,
  CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException)
{
  // Checks that the relation has a selection object, opens that object with the relation's
  // selection fields and no initial filter, then hands the view and rows to PrepareRecordList.
  CProjectInfoHelper.CheckObjectRelationItemSelectionObject(RelationItemInfo);
 
  CServerDataObject serverRecordList = CreateRecordList(ProjectAdapter, RelationItemInfo.SelectionObjectInfo, RelationItemInfo.GetSelectionObjectFields(),
    null, OnShowMessage, OnException);

  serverRecordList.PrepareRecordList(RelationItemInfo, View, Row, ParentRow, UniqueSelection);
  
  return serverRecordList;
}

public static CServerDataObject CreateRecordList(CProjectAdapterBase ProjectAdapter, CObjectRelationItemInfo RelationItemInfo, DataView View, DataRow Row, DataRow ParentRow, bool UniqueSelection)
{
  return CreateRecordList(ProjectAdapter, RelationItemInfo, View, Row, ParentRow, UniqueSelection, null, null);
}

/// <summary>
/// Everything below that touches the database reads through this cast, so the object uses whatever
/// connection and transaction its adapter currently holds.
/// </summary>
protected new CNativeProjectAdapter ProjectAdapter { get{ return base.ProjectAdapter as CNativeProjectAdapter; } set{ base.ProjectAdapter = value; } }

public DbProviderFactory ProviderFactory { get { return ProjectAdapter.ProviderFactory; } }

public DbConnection Connection { get { return ProjectAdapter.Connection; } }
public DbTransaction Transaction { get { return ProjectAdapter.Transaction; } }

public CTableBuilder TableBuilder { get { return ProjectAdapter.TableBuilder; } }
public CDataSearch DataSearch { get { return ProjectAdapter.DataSearch; } }

public CDatabaseType DatabaseType
{
  get{ return SqlBuilder.DatabaseType; }
}

protected DbDataAdapter FDataAdapter = null;
public DbDataAdapter DataAdapter
{
  get{ return FDataAdapter; }
}

protected DbCommandBuilder FCommandBuilder = null;
public DbCommandBuilder CommandBuilder
{
  get{ return FCommandBuilder; }
}

protected CServerDataObject() : base()
{
}

/// <summary>
/// Seconds applied to the select command when a data adapter is prepared; zero or less leaves the
/// provider's default, and a change affects only adapters prepared afterwards.
/// </summary>
public static int DefaultCommandTimeout = 240;

public override void PrepareDataObjects()
{
  // Base preparation must run before the data adapter is created.
  base.PrepareDataObjects();
  PrepareDataAdapter();
}

public virtual void PrepareDataAdapter()
{
  FDataAdapter = ProviderFactory.CreateDataAdapter();
  
  FDataAdapter.SelectCommand = ProviderFactory.CreateCommand();
  FDataAdapter.SelectCommand.Connection = Connection;

  if ( DefaultCommandTimeout > 0 )
    FDataAdapter.SelectCommand.CommandTimeout = DefaultCommandTimeout;
  
  // Every prepared adapter routes its row-updated event to CDataHelper.OnRowUpdated.
  CDbProviderFactory.SetRowUpdatedEvent(FDataAdapter, new Framework.Data.RowUpdatedEventHandler(CDataHelper.OnRowUpdated));
}

public void PrepareCommandBuilder()
{
  // Commands are built only for editable tables that are not visual; for any other object
  // CommandBuilder stays null, and UpdateRecords calls this again on every save.
  if ( Editable && ObjectInfo is CTableInfo && !((CTableInfo)ObjectInfo).Visual )
  {
    FCommandBuilder = ProviderFactory.CreateCommandBuilder();
    
    FCommandBuilder.DataAdapter = DataAdapter;
    // OverwriteChanges makes the generated update and delete statements match rows by key columns
    // only, so a row changed elsewhere since loading is overwritten instead of raising a
    // concurrency error.
    FCommandBuilder.ConflictOption = ConflictOption.OverwriteChanges;
    
    FCommandBuilder.QuotePrefix = CSqlCommand.GetQuotePrefix(DatabaseType);
    FCommandBuilder.QuoteSuffix = CSqlCommand.GetQuoteSuffix(DatabaseType);
    
    // The builder derives its commands from the select text, so a plain select of the object
    // stands in during generation, and the finally block restores the old text for later fills.
    string oldCommandText = DataAdapter.SelectCommand.CommandText;
    DataAdapter.SelectCommand.CommandText = SqlBuilder.GetSimpleSelectSql(ObjectInfo);
    try
    {
      DataAdapter.InsertCommand = FCommandBuilder.GetInsertCommand();
      DataAdapter.UpdateCommand = FCommandBuilder.GetUpdateCommand();
      DataAdapter.DeleteCommand = FCommandBuilder.GetDeleteCommand();
    }
    catch ( Exception e )
    {
      // A failure is wrapped with the object's type and name, kept in FLastError and offered to
      // the exception event; it is rethrown only when no handler marks it handled, and the adapter
      // keeps whatever commands were assigned before the failure.
      e = new CProjectException(
        e.ToString() + Environment.NewLine + "ObjectType = " + ObjectInfo.GetType().Name + Environment.NewLine + "ObjectName = " + ObjectInfo.Name, e);
      
      FLastError = e.ToString();

      CExceptionEventArgs evt = new CExceptionEventArgs(e);
      CallOnExceptionEvent(this, evt);

      if ( ! evt.Handled )
        throw e;
    }
    finally
    {
      DataAdapter.SelectCommand.CommandText = oldCommandText;
    }
  }
}

public override bool InternalOnLoadRecord(DataTable Table)
{
  try
  {
    return base.InternalOnLoadRecord(Table);
  }
  finally
  {
    // Runs in finally, so the visual and expression field flags are recalculated even when the
    // base load throws.
    CalculateVisualAndHasExpressionAndHasNotSqlExpressionFields(Table);
  }
}

public override void LoadRecords(CConditionInfo Filter)
{
  ProjectAdapter.CheckIsAccessible(ObjectInfo, AccessLevel);

  InternalBeforeLoadRecord();
  
  try
  {
    ClearData();

    // Visual tables are not read from the database and keep only what ClearData leaves.
    if ( ! ( ObjectInfo is CTableInfo && ((CTableInfo)ObjectInfo).Visual ) )
      FillTable(Filter, CRecordDirection.None);

    InternalOnLoadRecord(Table);
  }
  finally
  {
    InternalAfterLoadRecord();
    
    // Runs in finally, so the load is audited even when filling fails. Loads of the audit table
    // and of the audit part's main table are not audited; a part table logs its part's number
    // instead of its own, and the filter text is logged only when usable.
    if ( ProjectAdapter.CheckAuditEnabled() && ObjectInfo != ProjectAdapter.Projects.AuditDatasTable && ObjectInfo != ProjectAdapter.Projects.AuditDatasPart.MainTableInfo )
      ProjectAdapter.AddToAuditDatas(CAuditProcessType.LoadDataObject, ObjectInfo.ProjectInfo.No, CProjectInfoHelper.GetProjectObjectType(ObjectInfo),
        ObjectInfo is CPartTableInfo ? ((CPartTableInfo)ObjectInfo).PartInfo.No : ObjectInfo.No,
        0, "", "", Filter != null && Filter.IsUsable() ? Filter.GetAsString() : "", "", "");
  }
}

public void FillTable(string CommandText)
{
  // Objects that carry parameters have their custom commands resolved in the text before it is
  // run.
  if ( ObjectInfo is IParameterContainer )
    CommandText = SetCustomCommands(CommandText, null);

  // The adapter and table are passed by reference, so the table builder may replace either.
  TableBuilder.FillTable(ref FDataAdapter, ref FTable, ObjectInfo, CommandText);
}

public CSqlSelectCommand GetSelectCommand(CConditionInfo Filter)
{
  return SqlBuilder.GetObjectSelect(ObjectInfo, Fields, Filter, true);
}

public void FillTable(CConditionInfo Filter, CRecordDirection Direction)
{
  // When the object has a right filter, the given filter is joined into it and the combined filter
  // is used in its place.
  CConditionInfo rightFilter = ProjectAdapter.GetRightFilter(ObjectInfo);
  
  if ( rightFilter != null )
  {
    rightFilter.Join(Filter);
    Filter = rightFilter;
  }

  CSqlSelectCommand select = GetSelectCommand(Filter);

  // With a direction and ordered fields, a single row is fetched. For Last and Previous every
  // order is reversed, so an ascending Name becomes descending and the top row is the last one in
  // normal order; First and Next keep the select's own orders. Otherwise the object's own top
  // selection type and amount apply.
  if ( Direction != CRecordDirection.None && ObjectInfo.OrderedFields.Count > 0 )
  {
    select.TopSelectionType = CSqlRecordTopSelectionType.Unit;
    select.SelectionAmount = 1;

    COrderedFieldInfoList orders = new COrderedFieldInfoList();
    if ( Direction == CRecordDirection.Last || Direction == CRecordDirection.Previous )
    {
      foreach ( COrderedFieldInfo orderedField in ObjectInfo.OrderedFields )
        orders.Add(new COrderedFieldInfo(orderedField.FieldInfo,
          orderedField.OrderType == COrderType.Ascending ? COrderType.Descending : COrderType.Ascending));

      select.Orders = SqlBuilder.GetOrders(orders);
    }
  }
  else
  {
    select.TopSelectionType = CSqlCommandBridge.ToRecordTopSelectionType(ObjectInfo.GetTopSelectionType());
    select.SelectionAmount = ObjectInfo.GetSelectionAmount();
  }

  FillTable(select.ToSql(DatabaseType));
}

public override CConditionInfo GetFilter()
{
  CConditionInfo filter = base.GetFilter();
  // The object info's own filter is joined with the base filter; a null object filter leaves the
  // base filter unchanged.
  CConditionInfo objectFilter = ObjectInfo.GetFilter();
  if ( objectFilter != null )
    filter = CConditionInfo.JoinIfUsable(objectFilter, filter);
  
  return filter;
}

public void CheckAccessLevelAndUpdateRecords(DataViewRowState RowState, CListAccessLevel AccessLevel)
{
  DataRow[] rows = Table.Select("", "", RowState);
  
  // Access is checked only when rows in this state exist, so a save with no such rows needs no
  // right for them.
  if ( rows != null && rows.Length > 0 )
    ProjectAdapter.CheckAccessLevel(ObjectInfo, this.AccessLevel, AccessLevel);

  DataAdapter.Update(rows);
}

public void UpdateRecords()
{
  if ( CommandBuilder == null )
    PrepareCommandBuilder();
  
  // Deleted rows go first, then edited, then added, each needing its own access level; the final
  // Update sends whatever changes the three passes left in the table.
  CheckAccessLevelAndUpdateRecords(DataViewRowState.Deleted, CListAccessLevel.ViewAddEditDelete);
  CheckAccessLevelAndUpdateRecords(DataViewRowState.ModifiedCurrent, CListAccessLevel.ViewEdit);
  CheckAccessLevelAndUpdateRecords(DataViewRowState.Added, CListAccessLevel.ViewAdd);
  
  DataAdapter.Update(Table);
}

/// <summary>
/// Moves the current row one place down or up for good: it trades the value of the list's first
/// ordered field (see CanMoveRow) with its neighbour, both rows are saved, and the list is read
/// again in the new order with the moved row current. False when the row can't move.
/// </summary>
public bool MoveRowAndUpdate(bool Down)
{
  if ( ActiveRowView == null || !CanMoveRow() )
    return false;

  // Key values are read before the swap because Refresh reloads the rows, and LocateRecord finds
  // the moved row again by its unique index.
  CFieldInfo[] keyFields = ObjectInfo.UniqueIndexFields.Fields;
  object[] keyValues = CProjectDataHelper.GetFieldValues(keyFields, ActiveRowView);

  // Nothing is saved when the values can't be swapped.
  if ( !CDataHelper.ReplaceRowValues(ActiveView, Position, Down, ObjectInfo.OrderedFields[0].FieldInfo.Name) )
    return false;

  UpdateRecords();
  Refresh();
  LocateRecord(keyFields, keyValues);
  return true;
}

public override bool IsObjectRelationExists(CObjectRelationItemInfo RelationItemInfo, object Data)
{
  // The database is queried only when the base check passes, using a select built for the relation
  // and value.
  return base.IsObjectRelationExists(RelationItemInfo, Data) &&
    ProjectAdapter.RecordExists(SqlBuilder.GetObjectRelationSelectSql(RelationItemInfo, Data, false, true));
}

public override string GetCustomCommandValue(object Data, CGetCustomCommandValueEventArgs e)
{
  // The base resolution is tried first; only a value it doesn't find is looked up among the
  // object's parameters.
  string result = base.GetCustomCommandValue(Data, e);
  if ( ! e.Found )
    result = CProjectHelper.GetParameterCommandValue(Parameters, SqlBuilder, e);
  
  return result;
}
}
}
