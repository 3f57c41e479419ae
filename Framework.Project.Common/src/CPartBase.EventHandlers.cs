/*
 * Computes values for virtual auto-increment fields and turns the notifications of the part's data
 * tables, bindings and lists into the part's own events, adding cross-table work along the way.
 * That work syncs parent link fields, recomputes object relations and calculations, updates
 * summaries, deletes child rows and fills in new rows. Each Internal*Handler checks its suspension
 * flag before calling the matching virtual handler, so subclasses override the virtual one and
 * callers can silence one kind of event by setting the flag. Column-changed work for a detached
 * row, raised during a forced EndEdit, is queued and replayed in DataRowChangedHandler. Summary
 * work may likewise be queued and flushed later from a timer tick or from the row-changed handler.
 * The edit and binding helpers walk all tables, going from parent tables down to child tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Framework;
using Framework.Data;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Utils;
using CDataHelper = Framework.Data.CDataHelper;


namespace Framework.Project.Common
{
  public abstract partial class CPartBase<TDataObject> : CPartBase where TDataObject: CDataObjectBase, new()
    {
    #region Установка значений автоматических полей

    /// <summary>
    /// Установка автоматического поля
    /// </summary>
    /// <param name="FieldInfo">Информация о поле</param>
    /// <param name="Row">Строка, для которой устанавливается значение автоматического поля</param>
    /// <param name="ControlTable">Проверять значения в загруженных таблицах части</param>
    /// <param name="IfExists">Устанавливать ли, если строка уже сохранена в БД</param>
    /// <returns>Признак того, что автоматическое поле поставлено</returns>
    public bool SetVirtualAutoIncrementField(CPartFieldInfo FieldInfo, DataRow Row, bool ControlTable, bool IfExists)
    {
      // ConditionInfo stays null when the field alone is a unique index. Otherwise it collects
      // Row's values of the other fields of multi-field indexes, and these are passed to the
      // maximum lookup as its condition.
      CConditionInfo ConditionInfo = null;
      CTableInfo TableInfo = FieldInfo.Owner.TableInfo;
      CFieldInfo VirtualAutoIncrementFieldInfo = FieldInfo.FieldInfo;
      
      bool IsUniqueVirtualAutoIncrement = TableInfo.Indexes.IsUniqueVirtualAutoIncrement(VirtualAutoIncrementFieldInfo);
      
      if (!IsUniqueVirtualAutoIncrement)
      {
        //Усложняем фильтр
        IList < CIndexInfo > list = TableInfo.Indexes.GetUsedIndexes(VirtualAutoIncrementFieldInfo.Name);
        // Only indexes with more than one field contribute. A field that already has an item in
        // the condition is not added twice, so a field shared by several indexes appears once.
        foreach (CIndexInfo indexInfo in list)
          if (indexInfo.Fields.Count > 1)
          {
            if (ConditionInfo == null)
              ConditionInfo = new CConditionInfo(TableInfo.Fields);
            foreach (CFieldInfo fi in indexInfo.Fields.Fields)
              if ((fi != VirtualAutoIncrementFieldInfo) && CUtils.IsNullOrEmpty(ConditionInfo.GetByFieldInfo(fi)))
                CConditionItemInfo.Create(ConditionInfo, fi, Row[fi.Name]);
          }
      }
      
      // NotExistsInDB becomes true only when IfExists is set, an adapter exists, and the database
      // has no row with Row's current value under the index condition. In that case the row keeps
      // its own value instead of getting max+1.
      bool NotExistsInDB = false;
      
      if (IfExists && (ProjectAdapter != null))
      {
        // The query loads just the auto-increment column, filtered by Row's current value joined
        // with the index condition built above.
        CFieldInfoList fl = new CFieldInfoList(new [] { VirtualAutoIncrementFieldInfo });
        CConditionInfo ci =
          new CConditionInfo(TableInfo.Fields, new CConditionItemInfo(VirtualAutoIncrementFieldInfo, Row[VirtualAutoIncrementFieldInfo.Name]));
        if (ConditionInfo != null)
          ci.Join(ConditionInfo);
        DataTable dt = ProjectAdapter.LoadDataObject(TableInfo, fl, ci);
        
        if ((dt == null) || (dt.DefaultView.Count == 0))
          NotExistsInDB = true;
      }

      // The database maximum is used only for non-visual tables with an adapter; otherwise the
      // start is 0. A null maximum becomes StartValue-1, so the final +1 yields the start value:
      // with start 1 and no rows, MaxValue 0 gives 1.
      double MaxValue = 0;
      
      if (!NotExistsInDB)
      {
        //Получаем максимальное значение поля
        Object MaxValueObj = null;

        if (!TableInfo.Visual && (ProjectAdapter != null))
          MaxValueObj = ProjectAdapter.GetMaxValue(VirtualAutoIncrementFieldInfo, ConditionInfo);
        else
          MaxValueObj = 0;

        if (CUtils.IsNull(MaxValueObj))
          MaxValue = FieldInfo.VirtualAutoIncrementStartValue - 1;
        else
          MaxValue = (double)Convert.ChangeType(MaxValueObj, typeof(double));
      }
      
      // When the value is kept, MaxValue starts from the row's own value, and the table scan below
      // checks that exact value rather than value+1.
      if (NotExistsInDB)
        MaxValue = (double)Convert.ChangeType(CDataHelper.GetData(Row, VirtualAutoIncrementFieldInfo.Name), typeof(double));

      // The loop repeats while any pass raised MaxValue, because a higher maximum changes the
      // candidate value that every other loaded table must be checked against again.
      if (ControlTable || TableInfo.Visual)
      {
#pragma warning disable
        bool Check = false;
        do
        {
          Check = false;
          foreach (CPartTableInfo rti in PartInfo.Tables)
            if (rti.TableInfo == TableInfo)
            {
              ConditionInfo = null;
              if (!TableInfo.Visual)
              {
                CFieldInfoList fl = VirtualAutoIncrementFieldInfo.Owner.Fields;
                // The candidate is MaxValue+1, or MaxValue itself while the row's own value is
                // being kept.
                ConditionInfo = new CConditionInfo(fl, new CConditionItemInfo(VirtualAutoIncrementFieldInfo, MaxValue + (NotExistsInDB ? 0 : 1)));
                // In the owner table the condition excludes the row's own key, so the scan is
                // triggered only when the candidate value is found on another row.
                if (rti == FieldInfo.Owner)
                  CConditionItemInfo.Create(ConditionInfo, VirtualAutoIncrementFieldInfo.Owner.KeyFieldInfo, CCompareOperator.NotEqual, CDataHelper.GetData(Row, VirtualAutoIncrementFieldInfo.Owner.KeyFieldInfo.Name));
              }
              // Visual tables always contribute their in-memory maximum. Non-visual tables do so
              // only when the candidate is already present in them.
              if ((!TableInfo.Visual && CDataSearch.Search(Tables[rti.TableIndex].Table, ConditionInfo) != -1) || TableInfo.Visual)
              {
                double CurrentMaxValue =
                  (double)Convert.ChangeType(CDataSearch.GetMaxValue(Tables[rti.TableIndex].Table, VirtualAutoIncrementFieldInfo.Name, String.Empty, new DataRow[] { Row }), typeof(double));
                // Raising MaxValue also clears NotExistsInDB, so the row is renumbered. Example:
                // the database max is 5 and candidate 6 exists in a loaded table whose max is 8,
                // so MaxValue becomes 8; the next pass checks 9, finds nothing, and the row gets
                // 9.
                if (CurrentMaxValue > MaxValue)
                {
                  MaxValue = CurrentMaxValue;
                  Check = true;
                  NotExistsInDB = false;
                }
              }
            }
        } while (Check);
#pragma warning restore
      }

      //Устанавливаем определенное значение
      
      if (!NotExistsInDB)
        CDataHelper.SetData(Row, VirtualAutoIncrementFieldInfo.Name, Convert.ChangeType(MaxValue + 1, FieldInfo.SystemType));

      // True means a new value was written to Row; false means Row's existing value was kept.
      return !NotExistsInDB;
    }

    /// <summary>
    /// Calls the helper once for the DataTable of each data object in Tables.
    /// </summary>
    public void ResetVirtualAutoIncrementFieldCurrentValues()
    {
      foreach (TDataObject DataObject in Tables)
        CProjectDataHelper.ResetVirtualAutoIncrementFieldCurrentValues(DataObject.Table);
    }

    #endregion

    #region Обработчики событий таблиц

    /// <summary>
    /// These handlers only re-raise the table's notification as the part's event; override them to
    /// add behaviour before or after.
    /// </summary>
    public virtual void OnShowMessageHandler(Object sender, CShowMessageEventArgs e)
    {
      CallOnShowMessageEvent(sender, e);
    }

    public virtual void OnExceptionHandler(Object sender, CExceptionEventArgs e)
    {
      CallOnExceptionEvent(sender, e);
    }

    public virtual void ReadOnlyChangedHandler(Object sender, EventArgs e)
    {
      CallReadOnlyChangedEvent(sender, e);
    }

    public virtual void OnRequiredFieldsHandler(Object sender, CFieldsEventArgs e)
    {
      CallOnRequiredFieldsEvent(sender, e);
    }

    public virtual void OnLimitedFieldsHandler(Object sender, CFieldsEventArgs e)
    {
      CallOnLimitedFieldsEvent(sender, e);
    }


    /// <summary>
    /// Notifications arriving while ModifiedChangeSuspended is set are dropped, not deferred; the
    /// same pattern is used by every Internal*Handler below.
    /// </summary>
    protected void InternalModifiedChangedHandler(Object sender, EventArgs e)
    { if (!ModifiedChangeSuspended) ModifiedChangedHandler(sender, e); }
    public virtual void ModifiedChangedHandler(Object sender, EventArgs e)
    {
      CallModifiedChangedEvent(sender, e);
    }

    protected void InternalLastModifiedChangedHandler(Object sender, EventArgs e)
    { if (!LastModifiedChangeSuspended) LastModifiedChangedHandler(sender, e); }
    public virtual void LastModifiedChangedHandler(Object sender, EventArgs e)
    {
      CallLastModifiedChangedEvent(sender, e);
    }

    protected void InternalDataColumnChangingHandler(Object sender, DataColumnChangeEventArgs e)
    { if (!ColumnChangeSuspended) DataColumnChangingHandler(sender, e); }
    public virtual void DataColumnChangingHandler(Object sender, DataColumnChangeEventArgs e)
    {
      // Every column reaching this handler must map to a CPartFieldInfo, because the result is
      // cast without a check.
      CPartFieldInfo FieldInfo = (CPartFieldInfo)CProjectDataHelper.GetPartFieldInfo(e.Column);

      //Устанавка значения родительской таблицы при изменении поля связи этой таблицы с родительской
      if (FieldInfo.Owner.ParentTableInfo != null && FieldInfo.Owner.ParentTableRelationType != CParentTableRelationType.ManyToOne && FieldInfo.IsUsedInParentTableFieldRelation)
      {
        // For relation types other than ManyToOne, a change to a link field is copied to the
        // parent row's relation field before the child's value is committed.
        CParentTableFieldRelationInfo RelationInfo = FieldInfo.Owner.ParentTableFieldRelations[FieldInfo.Name];
        if (RelationInfo != null)
        {
          DataRow ParentRow = GetParentRow(e.Row);
          if (ParentRow != null)
          {
            // Binding is suspended around the write only in Normal state, and the finally block
            // resumes it even when SetData throws.
            if (State == CPartState.Normal)
              SuspendBinding();
            try
            {
              CDataHelper.SetData(ParentRow, RelationInfo.RelationFieldInfo.Name, e.ProposedValue);
            } 
            finally
            {
              if (State == CPartState.Normal)
                ResumeBinding();
            }
          }
        }
      }

      //Необходимо для совершения действий во взаимоисключающих условиях одной таблицы (обычно тип отношения main/detail)
      ControlInternalRelationedTablesAndSetChangedValues(FieldInfo.Owner, e.Row, FieldInfo, e.ProposedValue);

      ControlSummaryRelationedFieldDependency(FieldInfo.Owner, e.Row, CSummaryItemType.None, FieldInfo, false, e.Row);
      
      // The part's Changing event is raised last, after related rows and summaries have already
      // been adjusted for the proposed value.
      CallDataColumnChangingEvent(sender, e);
    }

    protected void InternalDataColumnChangedHandler(Object sender, DataColumnChangeEventArgs e)
    {
      if (!ColumnChangeSuspended) DataColumnChangedHandler(sender, e);
    }
    public virtual void DataColumnChangedHandler(Object sender, DataColumnChangeEventArgs e)
    {
      // During the EndEdit forced below, column-changed notifications for detached rows are stored
      // in two parallel lists. DataRowChangedHandler replays them when both lists have the same
      // non-zero count.
      if (DataColumnChangedEndingEdit && (e.Row.RowState == DataRowState.Detached))
      {
        DataColumnChangedEndingEditSenders.Add(sender);
        DataColumnChangedEndingEditArgs.Add(e);
        return;
      }
    
      CPartFieldInfo FieldInfo = (CPartFieldInfo)CProjectDataHelper.GetPartFieldInfo(e.Column);
      TDataObject DataObject = CProjectHelper.GetDataObject(e.Column.Table, true) as TDataObject;
      Boolean IsUsedInChildTableFieldRelation = FieldInfo.IsUsedInChildTableFieldRelation;

      if (IsUsedInChildTableFieldRelation)
      {
        //Дочки изменяют первичный ключ в связи "Case/Case.Query", если впоследствии вызывается EndEdit (как это происходит при изменении значений в DataGridView), изменяются значения Case.Query.Case_id, с чем не согласен BindingSource, при смене позиции в DataGridView

        Boolean OldObjectRelationsSuspended = ObjectRelationsSuspended;
        Boolean OldCurrentChangeSuspended = CurrentItemChangeSuspended;

        // Both flags are saved and restored in the finally block, so a nested call returns them to
        // the caller's state rather than to false.
        ObjectRelationsSuspended = IsUsedInChildTableFieldRelation;
        CurrentItemChangeSuspended = true;

        DataColumnChangedEndingEdit = true;
        try
        {
          // Committing the row here raises the row-changed notification while
          // DataColumnChangedEndingEdit is still true.
          e.Row.EndEdit();
        } 
        finally
        {
          ObjectRelationsSuspended = OldObjectRelationsSuspended;
          CurrentItemChangeSuspended = OldCurrentChangeSuspended;
          DataColumnChangedEndingEdit = false;
        }
      }

      //Установка связанных полей относительно связей "Отношения и Запросы"
      Boolean ObjectRelationSetChangedValues = false;
      // For a visual selection-filter field whose source relation selects a first value, that
      // relation's defaults are reset; while a row is being added, this happens only if the field
      // has no default value. When values were set this way, the Control* chain below is skipped.
      if (FieldInfo.Visual && FieldInfo.UseAsSelectionFilter && (!DataObject.AddingRow || (DataObject.AddingRow && FieldInfo.DefaultValue == null)) &&
          FieldInfo.SourceObjectRelation != null && FieldInfo.SourceObjectRelation.Items.HasSelectFirstValue() &&
          FieldInfo.SourceObjectRelation.Items.NotUseForSelectionFilterFields[FieldInfo.Name] == null)
      {
        ObjectRelationSetChangedValues = SetObjectRelationDefaultValues(FieldInfo.SourceObjectRelation, e.Row, true, false);
      }

      // The counter tracks nesting, so the processed-relations list is created by the outermost
      // call, shared by nested column changes, and dropped only when the outermost call exits.
      if (FSelectFirstValueProcessedObjectRelationCounter == 0)
      {
        FSelectFirstValueProcessedObjectRelations = new List < CObjectRelationItemInfo >();
      }
      FSelectFirstValueProcessedObjectRelationCounter++;
      
      try
      {
        if (!DataObject.AddingRow)
          foreach (CObjectRelationInfo oi in FieldInfo.ObjectRelations)
          {
            if (oi.Items.NotUseForSelectionFilterFields[FieldInfo.Name] == null)
            {
              SetObjectRelationDefaultValues(oi, e.Row, false, true);
            }
          }
        if (!ObjectRelationSetChangedValues)
        {
          // A fresh list is passed through all Control* calls of this change, and condition
          // dependencies are skipped for selection-filter fields.
          List<CObjectRelationItemInfo> ProcessedObjectRelations = new List<CObjectRelationItemInfo>();
          DataObject.ControlObjectRelation(FieldInfo, e.Row, ProcessedObjectRelations);
          DataObject.ControlObjectRelationByFieldSelection(FieldInfo, e.Row, ProcessedObjectRelations);
          DataObject.ControlObjectRelationDependency(FieldInfo, e.Row, ProcessedObjectRelations);
          if (!FieldInfo.UseAsSelectionFilter)
            DataObject.ControlObjectRelationConditionDependency(FieldInfo, e.Row, ProcessedObjectRelations);
        }
        DataObject.ControlCalculationDependency(FieldInfo, e.Row);

        //Вычисление итогов
        if (!SummariesSuspended)
        {
          // Summaries for detached rows wait for DataRowChangedHandler. When LegallyBounded,
          // changes are batched and a single timer is created to process them; otherwise summaries
          // are recalculated immediately.
          if (e.Row.RowState == DataRowState.Detached)
          {
            DataColumnChangedSummaryArgs.Add(e);
          }
          else
          if (LegallyBounded)
          {
            DataColumnChangedSummaryArgs.Add(e);

            if (DataColumnChangedSummaryTimer == null)
            {
              DataColumnChangedSummaryTimer = CProjectHelper.CreateTimer(DataColumnChangedSummaryTimerTickHandler, 1, true, null);
            }
          }
          else
          {
            ControlAllSummaryDependency(FieldInfo, e.Row);
          }
        }

        // Read-only states are recalculated after all dependent values have been set.
        DataObject.CalculateReadOnly(FieldInfo);
      } finally
      {
        FSelectFirstValueProcessedObjectRelationCounter--;
        if (FSelectFirstValueProcessedObjectRelationCounter == 0)
        {
          FSelectFirstValueProcessedObjectRelations = null;
        }
      }
      
      CallDataColumnChangedEvent(sender, e);

      // Only changes to non-visual fields mark the whole data object as modified here.
      if (!FieldInfo.Visual)
        DataObject.SetAllModified(true);
    }

    /// <summary>
    /// The timer is disposed first, so the next change creates a new one. The queue is copied and
    /// cleared before processing, so changes raised during processing start a new batch.
    /// </summary>
    protected void DataColumnChangedSummaryTimerTickHandler(Object sender, EventArgs e)
    {
      if (DataColumnChangedSummaryTimer != null)
      {
        DataColumnChangedSummaryTimer.Dispose();
        DataColumnChangedSummaryTimer = null;
      }

      DataColumnChangeEventArgs[] Args = DataColumnChangedSummaryArgs.ToArray();
      DataColumnChangedSummaryArgs.Clear();

      foreach (DataColumnChangeEventArgs chargs in Args)
      {
        // Rows detached or deleted since they were queued are skipped.
        if (chargs.Row.RowState != DataRowState.Detached && chargs.Row.RowState != DataRowState.Deleted)
        {
          CPartFieldInfo FieldInfo = CProjectDataHelper.GetPartFieldInfo(chargs.Column);
          ControlAllSummaryDependency(FieldInfo, chargs.Row);
        }
      }
    }


    protected void InternalDataRowChangingHandler(Object sender, DataRowChangeEventArgs e)
    { if (!RowChangeSuspended) DataRowChangingHandler(sender, e); }
    public virtual void DataRowChangingHandler(Object sender, DataRowChangeEventArgs e)
    {
      CallDataRowChangingEvent(sender, e);
    }

    protected void InternalDataRowChangedHandler(Object sender, DataRowChangeEventArgs e)
    {
      if (!RowChangeSuspended) DataRowChangedHandler(sender, e);
    }
    public virtual void DataRowChangedHandler(Object sender, DataRowChangeEventArgs e)
    {
      // The queued lists are copied and cleared before replay, because replaying through
      // InternalDataColumnChangedHandler can queue entries again. If the counts differ, nothing is
      // replayed and the lists are kept.
      if (DataColumnChangedEndingEditSenders.Count > 0 &&
          DataColumnChangedEndingEditSenders.Count == DataColumnChangedEndingEditArgs.Count)
      {
        Object[] senders = DataColumnChangedEndingEditSenders.ToArray();
        DataColumnChangeEventArgs[] args = DataColumnChangedEndingEditArgs.ToArray();
        DataColumnChangedEndingEditSenders.Clear();
        DataColumnChangedEndingEditArgs.Clear();

        for (Int32 i = 0; i < senders.Length; i++)
          if (args[i].Row.RowState != DataRowState.Detached && args[i].Row.RowState != DataRowState.Deleted)
            InternalDataColumnChangedHandler(senders[i], args[i]);
      }

      // Without LegallyBounded there is no timer, so queued summary changes are flushed here.
      // Unlike the timer path, this loop does not check row state.
      if (!LegallyBounded)
      {
        if (DataColumnChangedSummaryArgs.Count > 0)
        {
          DataColumnChangeEventArgs[] Args = DataColumnChangedSummaryArgs.ToArray();
          DataColumnChangedSummaryArgs.Clear();

          foreach (DataColumnChangeEventArgs chargs in Args)
          {
            CPartFieldInfo FieldInfo = CProjectDataHelper.GetPartFieldInfo(chargs.Column);
            ControlAllSummaryDependency(FieldInfo, chargs.Row);
          }
        }
      }

      // Adding a row recalculates Count summaries, passing an empty row array.
      if (e.Action == DataRowAction.Add)
        CalculateSummaries(CProjectDataHelper.GetPartTableInfo(e.Row.Table), e.Row, CSummaryItemType.Count, new DataRow[0] );

      CallDataRowChangedEvent(sender, e);

      CProjectHelper.GetDataObject(e.Row.Table, true).SetAllModified(true);
      
      // Only a committed new row (Action Add and state Added) gets automatic auto-increment
      // values. It is called with ControlTable true and IfExists false, so loaded tables are
      // checked, the database existence check is skipped, and the field always receives max+1.
      if (e.Action == DataRowAction.Add && e.Row.RowState == DataRowState.Added)
      {
        //Устанавливается значение автоматического поля, если уже не установлено значение и настроено автоматическое добавление такий полей
        CPartTableInfo TableInfo = CProjectDataHelper.GetPartTableInfo(e.Row.Table);
        foreach (CPartFieldInfo FieldInfo in TableInfo.VirtualAutoIncrementFields)
          if (TableInfo.CanSetVirtualAutoIncrementValue(FieldInfo))
            SetVirtualAutoIncrementField(FieldInfo, e.Row, true, false);

        CreateFirstChildRows(TableInfo);
      }
    }

    protected void InternalDataRowDeletingHandler(Object sender, DataRowChangeEventArgs e)
    { if (!RowDeleteSuspended) DataRowDeletingHandler(sender, e); }
    public virtual void DataRowDeletingHandler(Object sender, DataRowChangeEventArgs e)
    {
      // Positions are saved before SetParentRowStates and restored after it.
      SavePositions();
      CDataHelper.SetParentRowStates(e.Row);
      LoadPositions();

      //Дочерние строки удаляем принудительно
      foreach (DataRelation ParentRelation in e.Row.Table.ChildRelations)
        foreach (DataRow CurrentChildRow in e.Row.GetChildRows(ParentRelation))
          CurrentChildRow.Delete();

      // Child rows are deleted before summaries and internal relations are updated for the deleted
      // row.
      CPartTableInfo rti = CProjectDataHelper.GetPartTableInfo(e.Row.Table);
      ControlInternalRelationedTablesAndSetChangedValues(rti, e.Row, null, null);
      CalculateSummaries(rti, e.Row, e.Row);

      // The field is reset first so a parent from an earlier delete is not reused. It is set only
      // for OneToMany relations and read by DataRowDeletedHandler.
      DeletedRowParentRow = null;
      if (rti.ParentTableInfo != null && rti.ParentTableRelationType == CParentTableRelationType.OneToMany)
        DeletedRowParentRow = GetParentRow(rti, e.Row);

      CallDataRowDeletingEvent(sender, e);
    }

    protected void InternalDataRowDeletedHandler(Object sender, DataRowChangeEventArgs e)
    { if (!RowDeleteSuspended) DataRowDeletedHandler(sender, e); }
    public virtual void DataRowDeletedHandler(Object sender, DataRowChangeEventArgs e)
    {
      // The parent's relation fields are emptied through its data object after the child row is
      // deleted.
      if (DeletedRowParentRow != null)
      {
        CPartTableInfo ti2 = CProjectDataHelper.GetPartTableInfo(e.Row.Table);
        if (ti2.ParentTableInfo != null && ti2.ParentTableRelationType == CParentTableRelationType.OneToMany)
          CProjectHelper.GetDataObject(DeletedRowParentRow.Table, true).SetEmptyValues(ti2.ParentTableFieldRelations.
            RelationFields, DeletedRowParentRow, true, true);
      }
      CallDataRowDeletedEvent(sender, e);

      // Any completed delete marks the table's data object as modified.
      CProjectHelper.GetDataObject(e.Row.Table, true).SetAllModified(true);
    }

    protected void InternalPositionChangedHandler(Object sender, EventArgs e)
    { if (!PositionChangeSuspended) PositionChangedHandler(sender, e); }
    public virtual void PositionChangedHandler(Object sender, EventArgs e)
    {
      CallPositionChangedEvent(sender, e);
    }

    protected void InternalCurrentItemChangedHandler(Object sender, EventArgs e)
    { if (!CurrentItemChangeSuspended) CurrentItemChangedHandler(sender, e); }
    public virtual void CurrentItemChangedHandler(Object sender, EventArgs e)
    {
      CallCurrentItemChangedEvent(sender, e);
    }

    protected void InternalListChangedHandler(Object sender, ListChangedEventArgs e)
    { if (!ListChangeSuspended) ListChangedHandler(sender, e); }
    /// <summary>
    /// The part event is raised first, then a new row that is still detached is filled in. The
    /// order is: the initial filter (main table only), the table filter, parent relation values,
    /// manual auto-increment values, data object defaults, DefaultValues, and finally object
    /// relation defaults.
    /// </summary>
    public virtual void ListChangedHandler(Object sender, ListChangedEventArgs e)
    {
      CallListChangedEvent(sender, e);
      //Устанавка значений новой строки, добавленной в таблицу части
      if (e.ListChangedType == ListChangedType.ItemAdded)
      {
        DataView DView = CDataObjectBase < CDataObjectInfo >.GetDataViewFromSender(sender);
        if (DView == null) return;
        DataRow Row = DView[e.NewIndex].Row;
        if (Row.RowState == DataRowState.Detached)
        {
          CPartTableInfo rti = CProjectDataHelper.GetPartTableInfo(DView.Table);

          // SuspendedFields collects the fields set during this initialization and is cleared both
          // before and after it.
          SuspendedFields.Clear();

          //Применение значений главной таблицы
          if (rti.IsMainTable)
            SuspendedFields.AddRangeIfNotContains(CProjectDataHelper.SetValuesByFilter(Row, InitialFilter));

          //Применение значений текущей таблицы (включая установку отаношений тоже, если это не главная таблица)
          SuspendedFields.AddRangeIfNotContains(CProjectDataHelper.SetValuesByFilter(Row, rti.Filter));

          if (!rti.IsMainTable)
          {
            //Установка значений по родительским таблицам
            SetParentTableFieldRelationValues(rti, Row);

            //Установка значений автоинкрементных полей, которые не устанавливаются автоматически
            foreach (CPartFieldInfo FieldInfo in rti.VirtualAutoIncrementFields)
              if (!rti.CanSetVirtualAutoIncrementValue(FieldInfo))
              {
                DataColumn Column = DView.Table.Columns[FieldInfo.Name];
                if (!Column.AutoIncrement)
                {
                  // Only fields not set automatically and not backed by a DataColumn AutoIncrement
                  // are filled. With only the new row in the view the start value is used;
                  // otherwise the view maximum +1 is used, so rows 3 and 7 give 8.
                  double val = FieldInfo.VirtualAutoIncrementStartValue;
                  if (DView.Count > 1)
                    val = (double)Convert.ChangeType(CDataSearch.GetMaxValue(DView, FieldInfo.Name, String.Empty, new DataRow[] { Row }), typeof(double)) + 1;
                  SuspendedFields.AddIfNotContains(FieldInfo);
                  CDataHelper.SetData(Row, FieldInfo.Name, Convert.ChangeType(val, FieldInfo.SystemType));
                }
              }
          }
                  
          //Установка пользовательских значений
          SuspendedFields.AddRangeIfNotContains(Tables[rti.TableIndex].SetDefaultValues(Row));
          SuspendedFields.AddRangeIfNotContains(CProjectDataHelper.SetFieldValues(Tables[rti.TableIndex].DefaultValues, Row));

          //Установка полей отношений
          //Особенно важно для главного объекта, если в нем есть первичный ключ и он используется в других связях
          SetObjectRelationDefaultValues(rti, Row, false, true);

          SuspendedFields.Clear();
        }
      }
    }

    protected void InternalItemChangedHandler(Object sender, ItemChangedEventArgs e)
    { if (!ItemChangeSuspended) ItemChangedHandler(sender, e); }
    public virtual void ItemChangedHandler(Object sender, ItemChangedEventArgs e)
    {
      CallItemChangedEvent(sender, e);
    }
    #endregion

    #region Редактирование
    public void EndEdit()
    {
      EndEdit(true);
    }
    public void EndEdit(Boolean WithParent)
    {
      foreach (CPartTableInfo TableInfo in PartInfo.Tables)
        EndEdit(TableInfo, WithParent);
    }

    /// <summary>
    /// Recursion climbs to the topmost parent first, then ends this table, then descends into child
    /// tables with WithParent false so it never climbs again. Tables reached from several starting
    /// points are ended more than once.
    /// </summary>
    public void EndEdit(CPartTableInfo TableInfo, Boolean WithParent)
    {
      if (WithParent && TableInfo.ParentTableInfo != null)
        EndEdit(TableInfo.ParentTableInfo, WithParent);

      TDataObject DataObject = Tables[TableInfo.TableIndex];

      DataObject.EndEdit();

      foreach (CPartTableInfo ChildTableInfo in TableInfo.ChildTables)
        EndEdit(ChildTableInfo, false);
    }
    
    public void EndEdit(CPartTableInfo TableInfo)
    {
      EndEdit(TableInfo, true);
    }

    public void CancelEdit(Boolean WithParent)
    {
      foreach (CPartTableInfo TableInfo in PartInfo.Tables)
        CancelEdit(TableInfo);
    }

    public void CancelEdit()
    {
      CancelEdit(true);
    }

    /// <summary>
    /// Mirrors EndEdit: parents first, then this table, then child tables without climbing.
    /// </summary>
    public void CancelEdit(CPartTableInfo TableInfo, Boolean WithParent)
    {
      if (WithParent && TableInfo.ParentTableInfo != null)
        CancelEdit(TableInfo.ParentTableInfo, WithParent);

      TDataObject DataObject = Tables[TableInfo.TableIndex];

      DataObject.CancelEdit();

      foreach (CPartTableInfo ChildTableInfo in TableInfo.ChildTables)
        CancelEdit(ChildTableInfo, false);
    }
    
    public void CancelEdit(CPartTableInfo TableInfo)
    {
      CancelEdit(TableInfo, true);
    }
    #endregion
    
    #region Работа с привязкой
    public void SuspendBinding()
    {
      // The flag is a plain boolean, not a counter, so one ResumeBinding undoes any number of
      // SuspendBinding calls.
      BindingsSuspended = true;

      foreach (TDataObject DataObject in Tables)
        DataObject.SuspendBinding();
    }
    public void ResumeBinding()
    {
      BindingsSuspended = false;

      foreach (TDataObject DataObject in Tables)
        DataObject.ResumeBinding();
    }
    #endregion

    #region Управление обработчиками события
    /// <summary>
    /// Integration is suspended before binding, and ResumeAll resumes them in the same order.
    /// </summary>
    public void SuspendAll()
    {
      SuspendIntegration();
      SuspendBinding();
    }

    public void ResumeAll()
    {
      ResumeIntegration();
      ResumeBinding();
    }

    //Удаляет дочерние строки данной строки
    public void DeleteChildRows(DataRow Row)
    {
      // Only direct child rows reached through the table's ChildRelations are deleted by this
      // loop.
      foreach (DataRelation ParentRelation in Row.Table.ChildRelations)
        foreach (DataRow CurrentChildRow in Row.GetChildRows(ParentRelation))
          CurrentChildRow.Delete();      
    }
    #endregion
  }
}
