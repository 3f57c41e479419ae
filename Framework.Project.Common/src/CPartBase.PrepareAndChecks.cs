/*
 * Builds the data side of a part screen from its part description and runs the checks made on that
 * data before it is saved. Prepare copies the filters and access level, and PrepareDataObjects
 * then creates one data object per part table, links them in the shared DataSet through
 * DataRelations built from parent field relations, and chains each table's BindingSource to its
 * parent's. The order matters: relations look up tables already added to Data, and child binding
 * sources bind by the relation name that PrepareTableRelations created. Each check (empty child
 * records, required object relations, expression rules, in-table uniqueness) collects findings
 * into a CKeyList and stops early when CProjectHelper.IsOutOfRestrictionItemCount says so. The
 * Control* wrappers then show one message through the show-message event and return false when
 * anything was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Framework.Data;
using Framework.Utils;
using Framework.Project.Info;
using Framework.Project.Data;

namespace Framework.Project.Common
{
    /// <summary>
    /// Veri ekranı sınıfı.
    /// </summary>
    public abstract partial class CPartBase<TDataObject> : CPartBase
        where TDataObject : CDataObjectBase, new()
    {
        /// <summary>
        /// Looks the handler up in the Events list under ItemChangedEventKey; the result is null
        /// when nothing is attached or when the stored delegate is of another type.
        /// </summary>
        protected ItemChangedEventHandler ItemChangedEvent
        {
            get { return Events[ItemChangedEventKey] as ItemChangedEventHandler; }
        }
        protected virtual void CallItemChangedEvent(object sender, ItemChangedEventArgs e)
        {
            if (ItemChangedEvent != null)
                ItemChangedEvent(sender, e);
        }

        /// <summary>
        /// The three-argument overload runs first. The field lists of this.InitialFilter, Filter
        /// and UserFilter are set from the main table before any conditions are copied into
        /// this.InitialFilter. PartInfo must not be null and must have a MainTableInfo, or these
        /// lines throw.
        /// </summary>
        public virtual void Prepare(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CConditionInfo InitialFilter, CDataObjectBase RecordList, CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException)
        {
            Prepare(ProjectAdapter, OnShowMessage, OnException);
            this.PartInfo = PartInfo;
            this.InitialFilter.Fields = PartInfo.MainTableInfo.Fields;
            Filter.Fields = PartInfo.MainTableInfo.Fields;
            UserFilter.Fields = PartInfo.MainTableInfo.FilterFields;
            // When both an InitialFilter argument and a RecordList are given, both are copied into
            // this.InitialFilter, the record list's filter second.
            if (InitialFilter != null)
                InitialFilter.CopyTo(this.InitialFilter);
            this.RecordList = RecordList;
            if (RecordList != null)
                RecordList.InitialFilter.CopyTo(this.InitialFilter);
            // Without an adapter, AccessLevel keeps whatever value it already had.
            if (ProjectAdapter != null)
                AccessLevel = ProjectAdapter.GetAccessLevel(PartInfo, false);
            Data.DataSetName = PartName;
            // Runs last because it reads the PartInfo assigned above and fills the DataSet named
            // on the previous line.
            PrepareDataObjects();
        }
        /// <summary>
        /// Nesneleri hazırlar.
        /// </summary>
        public virtual void PrepareDataObjects()
        {
            // The order is required. PrepareTableRelations finds child tables in Data.Tables,
            // which PrepareTables fills. PrepareBindingSources binds child tables by
            // Table.Table.ParentRelations[0], which only exists after the relations are built.
            PrepareTables();
            PrepareTableRelations();
            PrepareBindingSources();
        }
        /// <summary>
        /// The default ignores TableInfo and returns a plain TDataObject. Override it to build a
        /// different object for a given table.
        /// </summary>
        public virtual TDataObject CreateTable(CPartTableInfo TableInfo)
        {
            return new TDataObject();
        }
        /// <summary>
        /// Tabloları hazırlar.
        /// </summary>
        public virtual void PrepareTables()
        {
            // Tables and Data.Tables are filled in the order of PartInfo.Tables. Later code reads
            // both by TableInfo.TableIndex, so it relies on TableIndex matching that position.
            foreach (CPartTableInfo TableInfo in PartInfo.Tables)
            {
                TDataObject Table = CreateTable(TableInfo);
                Table.Prepare(ProjectAdapter, TableInfo, TableInfo.Fields, TableInfo.Filter, OnShowMessageEvent, OnExceptionEvent);
                // If several tables are marked as main, the last one wins. If none is, MainTable
                // keeps its previous value, which GetUnSuitableExpressions(bool, bool, bool) later
                // reads.
                if (TableInfo.IsMainTable)
                {
                    MainTable = Table;
                }
                // Stores this part on the DataTable under CDataHolder's key, so code that holds
                // only the DataTable can reach the owning part.
                Table.Table.ExtendedProperties[CDataHolder.DataHolderPropertyName] = this;
                Table.SuspendedObjectRelations = SuspendedObjectRelations;
                // Routes the table's required-relation query to InternalGetRequiredObjectRelations
                // below, which can look at every table of the part.
                Table.GetRequiredObjectRelationsEvent = new CGetRequiredObjectRelationsEventHandler(InternalGetRequiredObjectRelations);
                Table.SetObjectRelationItemTargetFieldsValuesEvent = new CSetObjectRelationItemTargetFieldsValuesEventHandler(InternalSetObjectRelationItemTargetFieldsValues);
                Table.Tag = this;
                Tables.Add(Table);
                Data.Tables.Add(Table.Table);
            }
            // Subscribes only after the loop, so the handlers are attached once every table
            // exists.
            PrepareEvents(true);
        }
        /// <summary>
        /// Tablo olaylarını hazırlar.
        /// </summary>
        public void PrepareEvents(bool Add)
        {
            if (Add)
            {
                // Detaches first, so calling with true again does not leave each handler attached
                // twice.
                PrepareEvents(false);
                TablesOnShowMessage += OnShowMessageHandler;
                TablesOnException += OnExceptionHandler;
                TablesReadOnlyChanged += ReadOnlyChangedHandler;
                TablesOnRequiredFields += OnRequiredFieldsHandler;
                TablesOnLimitedFields += OnLimitedFieldsHandler;
                TablesModifiedChanged += InternalModifiedChangedHandler;
                TablesLastModifiedChanged += InternalLastModifiedChangedHandler;
                TablesDataColumnChanging += InternalDataColumnChangingHandler;
                TablesDataColumnChanged += InternalDataColumnChangedHandler;
                TablesDataRowChanging += InternalDataRowChangingHandler;
                TablesDataRowChanged += InternalDataRowChangedHandler;
                TablesDataRowDeleting += InternalDataRowDeletingHandler;
                TablesDataRowDeleted += InternalDataRowDeletedHandler;
            }
            else
            {
                TablesOnShowMessage -= OnShowMessageHandler;
                TablesOnException -= OnExceptionHandler;
                TablesReadOnlyChanged -= ReadOnlyChangedHandler;
                TablesOnRequiredFields -= OnRequiredFieldsHandler;
                TablesOnLimitedFields -= OnLimitedFieldsHandler;
                TablesModifiedChanged -= InternalModifiedChangedHandler;
                TablesLastModifiedChanged -= InternalLastModifiedChangedHandler;
                TablesDataColumnChanging -= InternalDataColumnChangingHandler;
                TablesDataColumnChanged -= InternalDataColumnChangedHandler;
                TablesDataRowChanging -= InternalDataRowChangingHandler;
                TablesDataRowChanged -= InternalDataRowChangedHandler;
                TablesDataRowDeleting -= InternalDataRowDeletingHandler;
                TablesDataRowDeleted -= InternalDataRowDeletedHandler;
            }
        }
        /// <summary>
        /// Tablolar arası ilişkisi sağlar.
        /// </summary>
        public virtual void PrepareTableRelations()
        {
            // Clearing first lets the method run again; otherwise adding a relation with an
            // existing name would throw.
            Data.Relations.Clear();
            foreach (CPartTableInfo TableInfo in PartInfo.Tables)
            {
                // Root tables have no parent, so they get no relation.
                if (TableInfo.ParentTableInfo == null)
                    continue;
                DataTable ParentTable = GetDataTable(TableInfo.ParentTableInfo);
                if (ParentTable == null)
                    throw new CProjectException("Bölüm tablosuna ait üst tablo bulunamadı !" + Environment.NewLine +
                        "PartName = " + PartName + Environment.NewLine +
                        "PartTableName = " + TableInfo.Name);
                // A child table needs at least one parent field pair, because a DataRelation
                // cannot be built from empty column arrays.
                if (TableInfo.ParentTableFieldRelations.Count == 0)
                    throw new CProjectException("Bölüm tablosu için gerekli üst tablo bağlantıları yapılmamış !" + Environment.NewLine +
                        "PartName = " + PartName + Environment.NewLine +
                        "PartTableName = " + TableInfo.Name);
                // Parents[z] and Childs[z] form one pair. For example, two field relations give a
                // two-column relation in which the parent's first field matches the child's first
                // field, and so on.
                DataColumn[] Parents = new DataColumn[TableInfo.ParentTableFieldRelations.Count];
                DataColumn[] Childs = new DataColumn[TableInfo.ParentTableFieldRelations.Count];
                for (int z = 0; z < TableInfo.ParentTableFieldRelations.Count; z++)
                {
                    CParentTableFieldRelationInfo FieldRelationInfo = TableInfo.ParentTableFieldRelations[z];
                    Parents[z] = ParentTable.Columns[FieldRelationInfo.RelationFieldInfo.Name];
                    // The child table is taken from Data.Tables by TableIndex, which relies on the
                    // order set in PrepareTables.
                    Childs[z] = Data.Tables[TableInfo.TableIndex].Columns[FieldRelationInfo.RelationedFieldInfo.Name];
                }
                // When CanCreateConstraint is true, the DataSet also adds a unique constraint on
                // the parent columns and a foreign-key constraint on the child columns. The
                // child's TableInfo is stored on the relation's extended properties.
                Data.Relations.Add(CDataHelper.GetDataRelationName(TableInfo.ParentTableInfo.Name, TableInfo.Name),
                    Parents, Childs, TableInfo.CanCreateConstraint).ExtendedProperties[CProjectDataHelper.DataObjectInfoPropertyName] = TableInfo;
            }
        }
        /// <summary>
        /// BindingSource denetimlerini hazırlar.
        /// </summary>
        public void PrepareBindingSources()
        {
            // Event handlers are attached before the data sources are assigned.
            PrepareBindingSourceEvents(true);
            PrepareBindingSourceDataSources();
        }
        /// <summary>
        /// BindingSource olaylarını hazırlar.
        /// </summary>
        public void PrepareBindingSourceEvents(bool Add)
        {
            // Detaches first with a recursive call, so repeated preparation does not stack
            // handlers on each table.
            if (Add)
                PrepareBindingSourceEvents(false);
            foreach (TDataObject Table in Tables)
                if (Add)
                {
                    Table.PositionChanged += InternalPositionChangedHandler;
                    Table.CurrentItemChanged += InternalCurrentItemChangedHandler;
                    Table.ListChanged += InternalListChangedHandler;
                    Table.ItemChanged += InternalItemChangedHandler;
                }
                else
                {
                    Table.PositionChanged -= InternalPositionChangedHandler;
                    Table.CurrentItemChanged -= InternalCurrentItemChangedHandler;
                    Table.ListChanged -= InternalListChangedHandler;
                    Table.ItemChanged -= InternalItemChangedHandler;
                }
        }
        /// <summary>
        /// Belirtilen tabloya ait BindingSource için veri kaynağını hazırlar.
        /// </summary>
        public void PrepareBindingSourceDataSource(CDataObjectBase Table)
        {
            // A non-empty DataMember marks a source that is already set. This matters because a
            // parent can be reached both through a child's recursion and through the loop in
            // PrepareBindingSourceDataSources.
            if (!String.IsNullOrEmpty(Table.BindingSource.DataMember))
                return;
            // ObjectInfo must be a CPartTableInfo; otherwise `as` gives null and the next line
            // throws.
            CPartTableInfo TableInfo = Table.ObjectInfo as CPartTableInfo;
            if (TableInfo.ParentTableInfo == null)
            {
                // Root tables bind directly to the DataSet, with the table name as the member.
                Table.BindingSource.DataSource = Data;
                Table.BindingSource.DataMember = TableInfo.Name;
            }
            else
            {
                // The parent is prepared first, so a chain resolves from the top down. For A → B →
                // C, preparing C first prepares B, which prepares A. Binding to the relation name
                // makes the child list show only the rows of the parent's current row.
                TDataObject ParentTable = Tables[TableInfo.ParentTableInfo.TableIndex];
                PrepareBindingSourceDataSource(ParentTable);
                Table.BindingSource.DataSource = ParentTable.BindingSource;
                Table.BindingSource.DataMember = Table.Table.ParentRelations[0].RelationName;
            }
        }
        /// <summary>
        /// Tüm tablolar için BindingSource veri kaynağını hazırlar.
        /// </summary>
        public void PrepareBindingSourceDataSources()
        {
            foreach (TDataObject Table in Tables)
                PrepareBindingSourceDataSource(Table);
        }
        public bool IsChanged()
        {
            // Returns true at the first changed table and false only when no table reports a
            // change.
            foreach (TDataObject Table in Tables)
                if (Table.IsChanged())
                    return true;
            return false;
        }
        /// <summary>
        /// Değiştirilmiş olan kayıtlar için Eklendiğini, Söz Konusu Edildiğini, Sb. Tarihlerini belirtmek üzere belirlenmiş alanlarda uygun değerlerin atanmasını sağlar.
        /// </summary>
        public void SetRowInfoFieldValues(DateTime DateTime)
        {
            // Every table gets the same timestamp, so all rows stamped in one call share one
            // value.
            foreach (TDataObject Table in Tables)
                Table.SetRowInfoFieldValues(DateTime);
        }
        /// <summary>
        /// Değiştirilmiş olan kayıtlar için Eklendiğini, Söz Konusu Edildiğini, Sb. Tarihlerini belirtmek üzere belirlenmiş alanlarda uygun değerlerin atanmasını sağlar.
        /// </summary>
        public void SetRowInfoFieldValues()
        {
            // Uses local time from DateTime.Now.
            SetRowInfoFieldValues(DateTime.Now);
        }
        /// <summary>
        /// Tüm değiştirilmiş olan bölüm tablosu kayıtlarının üst tablo ilişki alanları gerekli ise düzeltilir.
        /// </summary>
        public void SetParentRowStates()
        {
            foreach (TDataObject Table in Tables)
                Table.SetParentRowStates();
        }
        /// <summary>
        /// Boş kayıtların olduğunu belirten iletiyi gösterir.
        /// </summary>
        /// <param name="Items">Boş kayıt bilgileri.</param>
        public bool ShowEmptyRecordsMessage(CKeyList Items)
        {
            // Returns false without a message when there are no findings. True means a message was
            // shown, and FLastError keeps its text; the Control* wrappers invert this result.
            if (Items.Count == 0)
                return false;
            FLastError = CProjectHelper.GetEmptyRecordsMessage(Items);
            CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation));
            return true;
        }
        /// <summary>
        /// Belirtilen tabloya bağlı alt tabloların ulaşılamayan kayıtları belirler.
        /// </summary>
        public void GetEmptyRecords(CNamedObjectList<CPartTableInfo> Tables, DataRow Row, CKeyList Items, bool OnlyOne)
        {
            // Deleted rows are not checked for missing children.
            if (Row.RowState == DataRowState.Deleted)
                return;
            foreach (DataRelation ChildRelation in Row.Table.ChildRelations)
            {
                // A child table is skipped when it allows empty records, or when a Tables filter
                // is given that does not contain it. A null Tables means every child table counts.
                CPartTableInfo ChildTableInfo = CProjectDataHelper.GetPartTableInfo(ChildRelation.ChildTable);
                if (ChildTableInfo.AllowEmptyRecord || (Tables != null && !Tables.Contains(ChildTableInfo)))
                    continue;
                // A parent row with no child rows in the relation is recorded as a key of the
                // child table info and the parent row. For example, a parent row with no lines in
                // a child table that forbids empty records gives one item.
                DataRow[] ChildRows = Row.GetChildRows(ChildRelation);
                if (ChildRows == null || ChildRows.Length == 0)
                {
                    Items.Add(new CKey(ChildTableInfo, Row));
                    if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                        break;
                }
            }
        }
        /// <summary>
        /// Belirtilen bölüm tablosunda ulaşılamayan boş kayıtları belirler.
        /// </summary>
        public void GetEmptyRecords(CPartTableInfo TableInfo, CKeyList Items, bool OnlyOne)
        {
            // A table with no child tables has nothing to check.
            if (TableInfo.ChildTables.Count == 0)
                return;
            DataTable Table = GetDataTable(TableInfo);
            // Only the rows that the table's DefaultView currently exposes are checked.
            foreach (DataRowView Item in Table.DefaultView)
            {
                // Passes null so every child table of the row is considered.
                GetEmptyRecords(null, Item.Row, Items, OnlyOne);
                if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                    break;
            }
        }
        /// <summary>
        /// Ulaşılamayan boş kayıtları belirler.
        /// </summary>
        public CKeyList GetEmptyRecords(bool OnlyOne)
        {
            CKeyList Items = new CKeyList();
            // Walks every part table and stops once the item limit is reached.
            foreach (CPartTableInfo TableInfo in PartInfo.Tables)
            {
                GetEmptyRecords(TableInfo, Items, OnlyOne);
                if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                {
                    break;
                }
            }
            return Items;
        }
        /// <summary>
        /// Ulaşılamayan boş kayıtları belirler.
        /// </summary>
        public CKeyList GetEmptyRecords(CNamedObjectList<CPartTableInfo> Tables, DataRow Row, bool OnlyOne)
        {
            CKeyList Items = new CKeyList();
            GetEmptyRecords(Tables, Row, Items, OnlyOne);
            return Items;
        }
        /// <summary>
        /// Ulaşılamayan boş kayıtları belirler.
        /// </summary>
        public CKeyList GetEmptyRecords(DataRow Row, bool OnlyOne)
        {
            // A null Tables means that every child relation of the row is checked.
            return GetEmptyRecords(null, Row, OnlyOne);
        }
        /// <summary>
        /// Ulaşılamayan boş kayıtları kontrol eder.
        /// </summary>
        /// <returns>Ulaşılamayan boş kayıt yok ise true, varsa false</returns>
        public bool ControlEmptyRecords(bool OnlyOne)
        {
            return !ShowEmptyRecordsMessage(GetEmptyRecords(OnlyOne));
        }
        /// <summary>
        /// Ulaşılamayan boş kayıtları kontrol eder.
        /// </summary>
        /// <returns>Ulaşılamayan boş kayıt yok ise true, varsa false</returns>
        public bool ControlEmptyRecords(CNamedObjectList<CPartTableInfo> Tables, DataRow Row, bool OnlyOne)
        {
            return !ShowEmptyRecordsMessage(GetEmptyRecords(Tables, Row, OnlyOne));
        }
        /// <summary>
        /// Ulaşılamayan boş kayıtları kontrol eder.
        /// </summary>
        /// <returns>Ulaşılamayan boş kayıt yok ise true, varsa false</returns>
        public bool ControlEmptyRecords()
        {
            // OnlyOne is false, so findings are collected until the helper's limit rather than
            // only the first.
            return ControlEmptyRecords(false);
        }
        /// <summary>
        /// Ulaşılamayan boş kayıtları kontrol eder.
        /// </summary>
        /// <returns>Ulaşılamayan boş kayıt yok ise true, varsa false</returns>
        public bool ControlEmptyRecords(CNamedObjectList<CPartTableInfo> Tables, DataRow Row)
        {
            return ControlEmptyRecords(Tables, Row, false);
        }
        /// <summary>
        /// Ulaşılamayan boş kayıtları kontrol eder.
        /// </summary>
        /// <returns>Ulaşılamayan boş kayıt yok ise true, varsa false</returns>
        public bool ControlEmptyRecords(DataRow Row)
        {
            return ControlEmptyRecords(null, Row);
        }
        /// <summary>
        /// Checks the row's own object relations only when its state is not Unchanged, which
        /// includes added, modified and deleted rows. With Children set, it then recurses into the
        /// child rows of every non-deleted row, whatever that row's state. The return on reaching
        /// the limit ends only the current call.
        /// </summary>
        void InternalGetRequiredObjectRelations(CDataObjectInfo ObjectInfo, DataRow Row, CKeyList Items, bool Children, bool OnlyOne)
        {
            if (Row.RowState != DataRowState.Unchanged)
            {
                CPartTableInfo TableInfo = ObjectInfo as CPartTableInfo;
                TDataObject Table = Tables[TableInfo.TableIndex];
                foreach (CObjectRelationInfo ObjectRelationInfo in ObjectInfo.ObjectRelations)
                {
                    CObjectRelationItemInfo ObjectRelationItemInfo = Table.GetSuitableObjectRelationItem(ObjectRelationInfo, Row, false);
                    if (ObjectRelationItemInfo == null)
                        continue;
                    // A relation is skipped when it is not required for this row, or when its
                    // fields are among the parent-table link fields of this part table.
                    if ((!CProjectHelper.IsObjectRelationRequired(ObjectRelationItemInfo, Row)) ||
                        TableInfo.ParentTableFieldRelations.RelationedFields.Contains(ObjectRelationItemInfo.FieldRelations.RelationedFields))
                    {
                        continue;
                    }
                    // Collects the part tables used by the relation, counting rows in all listed
                    // states, so that rows added or deleted in this part are taken into account.
                    DataTable[] InternalTables = GetInternalTablesUsedInObjectRelation(ObjectRelationItemInfo, Row,
                        DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted |
                        DataViewRowState.ModifiedCurrent | DataViewRowState.ModifiedOriginal, true);
                    bool HasInnerTables = InternalTables != null && InternalTables.Length > 0;
                    // Both branches reduce to one rule: the relation is missing when
                    // Table.IsObjectRelationExists is false, unless inner tables exist and a
                    // current row in them satisfies the relation.
                    if ((HasInnerTables && !ExistsInInternalTablesUsedInObjectRelation(ObjectRelationItemInfo, Row, DataViewRowState.CurrentRows, true) &&
                        !Table.IsObjectRelationExists(ObjectRelationItemInfo, Row)) ||
                        (!HasInnerTables && !Table.IsObjectRelationExists(ObjectRelationItemInfo, Row)))
                    {
                        Items.Add(new CKey(ObjectRelationItemInfo, Row));
                        if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                            return;
                    }
                }
            }
            // Children are followed even when the parent row itself was unchanged, so unchanged
            // parents with changed children are still checked.
            if (Children)
                if (Row.RowState != DataRowState.Deleted)
                {
                    foreach (DataRelation ChildRelation in Row.Table.ChildRelations)
                    {
                        DataRow[] ChildRows = Row.GetChildRows(ChildRelation);
                        if (ChildRows != null)
                        {
                            foreach (DataRow ChildRow in ChildRows)
                                InternalGetRequiredObjectRelations(CProjectDataHelper.GetPartTableInfo(ChildRow.Table), ChildRow,
                                    Items, Children, OnlyOne);
                        }
                    }
                }
        }
        /// <summary>
        /// Uygun olmayan ifadelerin olduğunu belirten iletiyi gösterir.
        /// </summary>
        /// <param name="Items">Uygun olmayan ifade bilgileri.</param>
        public bool ShowUnSuitableExpressionsMessage(CKeyList Items)
        {
            // The icon comes from the first finding's expression info, so the order of the
            // findings decides the icon. Items[0].Value must be a CTableExpressionInfo.
            if (Items.Count == 0)
                return false;
            FLastError = CProjectHelper.GetUnSuitableExpressionsMessage(Items);
            CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK,
                (Items[0].Value as CTableExpressionInfo).MessageBoxIcon));
            return true;
        }
        /// <summary>
        /// Belirtilen bölüm tablosunda uygun olmayan ifadeleri belirler.
        /// </summary>
        public void GetUnSuitableExpressions(bool OnSave, CPartTableInfo TableInfo, object Data, CKeyList Items, bool Children, bool OnlyOne)
        {
            // Traced through the condition: with OnSave true, an OnUpdate rule is skipped, an
            // OnSave rule runs only when CDataHelper.IsNewRow(Data) returns false, and a rule with
            // any other time runs. With OnSave false, only OnUpdate rules run.
            foreach (CTableExpressionInfo TableExpressionInfo in TableInfo.Expressions)
            {
                // On save, OnUpdate rules are skipped, and so are OnSave rules when the row is
                // not new. Outside a save only the OnUpdate rules run.
                if ((!OnSave || (TableExpressionInfo.ExpressionTime != CTableExpressionTime.OnUpdate &&
                    (TableExpressionInfo.ExpressionTime != CTableExpressionTime.OnSave || !CDataHelper.IsNewRow(Data)))) &&
                    (OnSave || TableExpressionInfo.ExpressionTime == CTableExpressionTime.OnUpdate))
                {
                    // A rule is recorded when ControlCondition returns true for the data, so a
                    // matching expression marks the row as unsuitable.
                    if (TableExpressionInfo.HasExpression &&
                        Tables[TableInfo.TableIndex].ControlCondition(TableExpressionInfo.Expression, Data))
                    {
                        Items.Add(new CKey(TableExpressionInfo, Data));
                        if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                            return;
                    }
                }
            }
            if (Children)
            {
                // Data may be a DataRowView or a DataRow, so the row is obtained first. Child rows
                // are then passed as DataRow values.
                DataRow Row = CDataHelper.GetDataRow(Data);
                if (Row.RowState != DataRowState.Deleted)
                {
                    foreach (DataRelation ChildRelation in Row.Table.ChildRelations)
                    {
                        DataRow[] ChildRows = Row.GetChildRows(ChildRelation);
                        if (ChildRows != null)
                        {
                            foreach (DataRow ChildRow in ChildRows)
                            {
                                GetUnSuitableExpressions(OnSave, CProjectDataHelper.GetPartTableInfo(ChildRow.Table), ChildRow,
                                    Items, Children, OnlyOne);
                                // Checking the limit after each child lets the stop reach every
                                // level of the recursion.
                                if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                                    return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Ulaşılamayan uygun olmayan ifadeleri belirler.
        /// </summary>
        public CKeyList GetUnSuitableExpressions(bool OnSave, bool Children, bool OnlyOne)
        {
            CKeyList Items = new CKeyList();
            TDataObject Table = MainTable;
            // Only the main table's ActiveView rows are the starting points. With Children true,
            // detail tables are reached through the relations, and MainTable must already be set.
            foreach (DataRowView Item in Table.ActiveView)
            {
                GetUnSuitableExpressions(OnSave, PartInfo.MainTableInfo, Item, Items, Children, OnlyOne);
                if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                    break;
            }
            return Items;
        }
        /// <summary>
        /// Ulaşılamayan uygun olmayan ifadeleri belirler.
        /// </summary>
        public CKeyList GetUnSuitableExpressions(bool OnSave, object Data, bool Children, bool OnlyOne)
        {
            CKeyList Items = new CKeyList();
            // The table info comes from the row's own DataTable, so Data may belong to any part
            // table.
            GetUnSuitableExpressions(OnSave, CProjectDataHelper.GetPartTableInfo(CDataHelper.GetDataRow(Data).Table), Data,
                Items, Children, OnlyOne);
            return Items;
        }
        /// <summary>
        /// Ulaşılamayan uygun olmayan ifadeleri kontrol eder.
        /// </summary>
        /// <returns>Uygun olmayan ifade yok ise true, varsa false</returns>
        public bool ControlUnSuitableExpressions(bool OnSave, bool Children, bool OnlyOne)
        {
            // When NotControlExpressions is set, the check passes at once; nothing is collected or
            // shown.
            if (NotControlExpressions)
                return true;
            return !ShowUnSuitableExpressionsMessage(GetUnSuitableExpressions(OnSave, Children, OnlyOne));
        }
        /// <summary>
        /// Ulaşılamayan uygun olmayan ifadeleri kontrol eder.
        /// </summary>
        /// <returns>Uygun olmayan ifade yok ise true, varsa false</returns>
        public bool ControlUnSuitableExpressions(bool OnSave, object Data, bool Children, bool OnlyOne)
        {
            if (NotControlExpressions)
                return true;
            return !ShowUnSuitableExpressionsMessage(GetUnSuitableExpressions(OnSave, Data, Children, OnlyOne));
        }
        /// <summary>
        /// Ulaşılamayan uygun olmayan ifadeleri kontrol eder.
        /// </summary>
        /// <returns>Uygun olmayan ifade yok ise true, varsa false</returns>
        public bool ControlUnSuitableExpressions(bool OnSave)
        {
            // Includes children and collects more than the first finding.
            return ControlUnSuitableExpressions(OnSave, true, false);
        }
        /// <summary>
        /// Ulaşılamayan uygun olmayan ifadeleri kontrol eder.
        /// </summary>
        /// <returns>Uygun olmayan ifade yok ise true, varsa false</returns>
        public bool ControlUnSuitableExpressions(bool OnSave, object Data)
        {
            return ControlUnSuitableExpressions(OnSave, Data, true, false);
        }
        /// <summary>
        /// Belirtilen silinen tabloların kayıtlarına ait uygun olmayan ifadeleri kontrol eder.
        /// </summary>
        /// <returns>Uygun olmayan ifade yok ise true, varsa false</returns>
        public bool ControlDeletedRecordUnSuitableExpressions()
        {
            foreach (TDataObject Table in Tables)
            {
                // A view filtered to Deleted exposes deleted rows, which the default view hides.
                // Each row is checked with OnSave false, so only OnUpdate rules apply, and no
                // child recursion happens because the row is deleted. It returns false at the
                // first failing row, after that row's message was shown. The using block disposes
                // the view.
                using (DataView ActiveView = new DataView(Table.Table, "", "", DataViewRowState.Deleted))
                {
                    foreach (DataRowView Item in ActiveView)
                        if (!ControlUnSuitableExpressions(false, Item))
                            return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Belirtilen indekste kontrol edilmeyen kaydın indis alanları değerlerinin kontrol edilmediğini belirler.
        /// </summary>
        public bool IsUniqueIndexIgnorableRow(CIndexInfo IndexInfo, DataRow Row)
        {
            // A row is ignorable only for a unique index that ignores empty values and only when
            // all of the index fields are empty. For example, two new rows that both leave such a
            // code field empty are not reported as duplicates.
            return IndexInfo.IndexType == CIndexType.UniqueIndex && IndexInfo.IgnoreEmptyValues &&
                CProjectDataHelper.AreFieldsEmpty(IndexInfo.Fields.Fields, Row);
        }
        /// <summary>
        /// Teke olması gereken benzer kayıtların olduğunu belirten iletiyi gösterir.
        /// </summary>
        /// <param name="Items">Benzer kayıt bilgileri.</param>
        public bool ShowNonUniqueInTableRecordsMessage(CKeyList Items)
        {
            // Same contract as ShowEmptyRecordsMessage: true means a message was shown and
            // FLastError holds it.
            if (Items.Count == 0)
                return false;
            FLastError = CProjectHelper.GetNonUniqueRecordsMessage(Items);
            CallOnShowMessageEvent(this, new CShowMessageEventArgs(FLastError, Application.ProductName, MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation));
            return true;
        }
        /// <summary>
        /// Belirtilen tabloda teke olması gereken benzer kayıtları belirler.
        /// </summary>
        public void GetNonUniqueInTableRecords(CTableInfo TableInfo, DataTable Table, CKeyList Items, bool OnlyOne)
        {
            // Rows already reported as part of a duplicate group are skipped for every index. For
            // example, with new rows A, B and C sharing a key, A finds three matches, A is
            // reported, and B and C are not reported again.
            List<DataRow> Existeds = new List<DataRow>();
            // Only added and modified rows are starting points. The search below uses the default
            // current rows, so a new row that clashes with an unchanged loaded row is still found.
            DataRow[] AddedRows = Table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
            foreach (DataRow Row in AddedRows)
                if (Existeds.IndexOf(Row) == -1)
                    foreach (CIndexInfo IndexInfo in TableInfo.Indexes.NonAutoIncrementFieldContainerAllUniqueIndexes)
                    {
                        if (IsUniqueIndexIgnorableRow(IndexInfo, Row))
                            continue;
                        DataRow[] SameRows = Table.Select(CSqlBuilder.GetRowFilter(CSqlBuilder.GetIndexCondition(IndexInfo, Row)));
                        // The row always matches its own filter, so more than one match means a
                        // duplicate exists.
                        if (SameRows.Length > 1)
                        {
                            Items.Add(new CKey(IndexInfo, Row, true));
                            Existeds.AddRange(SameRows);
                            if (CProjectHelper.IsOutOfRestrictionItemCount(Items, OnlyOne))
                                return;
                        }
                    }
        }
        /// <summary>
        /// Teke olması gereken benzer kayıtları belirler.
        /// </summary>
        public CKeyList GetNonUniqueInTableRecords(bool Children, bool OnlyOne)
        {
            CKeyList Items = new CKeyList();
            // Each table is compared only with its own rows; duplicates across different part
            // tables are not compared.
            foreach (TDataObject Table in Tables)
                GetNonUniqueInTableRecords(Table.ObjectInfo as CPartTableInfo, Table.Table, Items, OnlyOne);
            return Items;
        }
        /// <summary>
        /// Teke olması gereken benzer kayıtları kontrol eder.
        /// </summary>
        /// <returns>Benzer kayıt yok ise true, varsa false</returns>
        public bool ControlUniqueInTableRecords(bool Children, bool OnlyOne)
        {
            // True when no duplicates were found. Otherwise a message is shown and false is
            // returned.
            return !ShowNonUniqueInTableRecordsMessage(GetNonUniqueInTableRecords(Children, OnlyOne));
        }
        /// <summary>
        /// Teke olması gereken benzer kayıtları kontrol eder.
        /// </summary>
        /// <returns>Benzer kayıt yok ise true, varsa false</returns>
        public bool ControlUniqueInTableRecords()
        {
            // Collects more than the first duplicate group before showing the message.
            return ControlUniqueInTableRecords(true, false);
        }
    }
}
