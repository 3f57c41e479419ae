/*
 * Maps the project's enum values onto the SQL layer's enums, and builds, reads and fills
 * DataTables described by project metadata. CSqlCommandBridge mostly casts by numeric value, so
 * paired enums must keep matching values except where a case is remapped. CProjectDataHelper
 * stores CDataObjectInfo and CFieldInfo objects in the ExtendedProperties of tables and columns
 * when it builds them, and its Get methods read them back under the same keys. A table must
 * therefore pass through CreateTable or SetTableProperties before those lookups can find its
 * metadata. Row helpers move values between rows, value lists, filters and relations using the
 * Default row version, and ExecuteCommand runs an IDbCommand in one of three ways.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Framework.Data.Sql;
using Framework.Project.Info;
using Framework.Data;
using Framework.Utils;

namespace Framework.Project.Data
{
    /// <summary>
    /// Each method converts one project enum to its SQL counterpart. Unless a line says otherwise,
    /// the conversion is a plain cast by numeric value, so both enums must keep identical numbers
    /// for every member. An unmatched value is not rejected; it passes through as an undefined enum
    /// number.
    /// </summary>
    public class CSqlCommandBridge
    {
        public static CSqlDataType ToDataType(CDataType Value)
        {
            return (CSqlDataType)Value;
        }

        public static CSqlIndexType ToIndexType(CIndexType Value)
        {
            // VirtualUnique becomes an ordinary Index; every other value is cast by number.
            if (Value == CIndexType.VirtualUnique) return CSqlIndexType.Index;
            return (CSqlIndexType)Value;
        }

        public static CSqlForeignKeyRule ToForeignKeyRule(CForeignKeyRule Value)
        {
            return (CSqlForeignKeyRule)Value;
        }

        public static CSqlRecordSelectionType ToRecordSelectionType(CRecordSelectionType Value)
        {
            return (CSqlRecordSelectionType)Value;
        }

        public static CSqlRecordTopSelectionType ToRecordTopSelectionType(CRecordTopSelectionType Value)
        {
            return (CSqlRecordTopSelectionType)Value;
        }

        public static CSqlAggregateFunction ToAggregateFunction(CAggregateFunction Value)
        {
            // The SQL enum sits one below the project enum: project value 1 becomes SQL value 0, 2
            // becomes 1, and so on, and a project value of 0 would become -1.
            return (CSqlAggregateFunction)((int)Value - 1);
        }

        public static CSqlJoinType ToJoinType(CRelationType Value)
        {
            return (CSqlJoinType)Value;
        }

        public static CSqlJoinOperator ToJoinOperator(CRelationOperator Value)
        {
            return (CSqlJoinOperator)Value;
        }

        public static CSqlUnionType ToUnionType(CUnionType Value)
        {
            return (CSqlUnionType)Value;
        }

        public static CSqlOrderType ToOrderType(COrderType Value)
        {
            return (CSqlOrderType)Value;
        }

        public static CSqlGroupSummaryType ToGroupSummaryType(CGroupSummaryType Value)
        {
            return (CSqlGroupSummaryType)Value;
        }

        public static CSqlLogicOperator ToLogicOperator(CLogicOperator Value)
        {
            return (CSqlLogicOperator)Value;
        }

        /// <summary>
        /// Operators up to and including NotLike are cast directly, so they must keep the same
        /// numeric values in both enums. Begin, End and Include are Like (and their negations
        /// NotLike) with the wildcards added to the value. Any operator not listed in the switch
        /// becomes Equal.
        /// </summary>
        public static CSqlCompareOperator ToCompareOperator(CCompareOperator Operator)
        {
            switch (Operator)
            {
                case CCompareOperator.Equal:
                case CCompareOperator.NotEqual:
                case CCompareOperator.Great:
                case CCompareOperator.GreatEqual:
                case CCompareOperator.Less:
                case CCompareOperator.LessEqual:
                case CCompareOperator.IsNull:
                case CCompareOperator.NotIsNull:
                case CCompareOperator.Like:
                case CCompareOperator.NotLike: return (CSqlCompareOperator)Operator;
                case CCompareOperator.Begin:
                case CCompareOperator.End:
                case CCompareOperator.Include: return CSqlCompareOperator.Like;
                case CCompareOperator.NotBegin:
                case CCompareOperator.NotEnd:
                case CCompareOperator.NotInclude: return CSqlCompareOperator.NotLike;
                // Between, NotBetween, InList and NotInList are mapped by name, so their numeric
                // values may differ between the two enums.
                case CCompareOperator.Between: return CSqlCompareOperator.Between;
                case CCompareOperator.NotBetween: return CSqlCompareOperator.NotBetween;
                case CCompareOperator.InList: return CSqlCompareOperator.InList;
                case CCompareOperator.NotInList: return CSqlCompareOperator.NotInList;
                default: return CSqlCompareOperator.Equal;
            }
        }
    }

    public static class CProjectDataHelper
    {
        /// <summary>
        /// These are the keys under which metadata objects are stored in ExtendedProperties. They
        /// are assignable statics, so changing one after tables are built makes the Get methods
        /// miss metadata stored under the old key.
        /// </summary>
        public static string NamedObjectPropertyName = "NamedObject";
        public static string DataObjectInfoPropertyName = "DataObjectInfo";
        public static string FieldInfoPropertyName = "FieldInfo";
        public static string ReportDataObjectInfoPropertyName = "ReportDataObjectInfo";

        /// <summary>
        /// The as-cast turns a missing entry, or one of another type, into null. That null is
        /// returned, or, when ThrowException is true, a CProjectException carrying the table name
        /// is thrown instead. The single-argument overloads always pass true.
        /// </summary>
        public static CNamedObject GetNamedObject(DataTable Table, bool ThrowException)
        {
            CNamedObject Result = Table.ExtendedProperties[NamedObjectPropertyName] as CNamedObject;
            if ((Result == null) && ThrowException) throw new CProjectException("Veri tablosuna ait isimli nesne bilgisi bulunamadı !" + Environment.NewLine + "TableName = " + Table.TableName);
            return Result;
        }

        public static CNamedObject GetNamedObject(DataTable Table)
        {
            return GetNamedObject(Table, true);
        }

        public static CDataObjectInfo GetDataObjectInfo(DataTable Table, bool ThrowException)
        {
            CDataObjectInfo Result = Table.ExtendedProperties[DataObjectInfoPropertyName] as CDataObjectInfo;
            if ((Result == null) && ThrowException) throw new CProjectException("Veri tablosuna ait veri nesne bilgisi bulunamadı !" + Environment.NewLine + "TableName = " + Table.TableName);
            return Result;
        }

        public static CDataObjectInfo GetDataObjectInfo(DataTable Table)
        {
            return GetDataObjectInfo(Table, true);
        }

        /// <summary>
        /// Casts the stored data object info to CTableInfo. If info exists but is another kind, the
        /// result is null even when ThrowException is true, because only a missing entry throws.
        /// GetPartTableInfo and GetPartFieldInfo behave the same way.
        /// </summary>
        public static CTableInfo GetTableInfo(DataTable Table, bool ThrowException)
        {
            return GetDataObjectInfo(Table, ThrowException) as CTableInfo;
        }

        public static CTableInfo GetTableInfo(DataTable Table)
        {
            return GetTableInfo(Table, true);
        }

        public static CPartTableInfo GetPartTableInfo(DataTable Table, bool ThrowException)
        {
            return GetDataObjectInfo(Table, ThrowException) as CPartTableInfo;
        }

        public static CPartTableInfo GetPartTableInfo(DataTable Table)
        {
            return GetPartTableInfo(Table, true);
        }

        /// <summary>
        /// Reads the CFieldInfo that SetColumnProperties stored on the column, with the same
        /// null-or-throw handling as GetNamedObject.
        /// </summary>
        public static CFieldInfo GetFieldInfo(DataColumn Column, bool ThrowException)
        {
            CFieldInfo Result = Column.ExtendedProperties[FieldInfoPropertyName] as CFieldInfo;
            if ((Result == null) && ThrowException) throw new CProjectException("Veri kolonuna ait alan bilgisi bulunamadı !" + Environment.NewLine + "TableName = " + Column.Table.TableName + Environment.NewLine + "ColumnName = " + Column.ColumnName);
            return Result;
        }

        public static CFieldInfo GetFieldInfo(DataColumn Column)
        {
            return GetFieldInfo(Column, true);
        }

        public static CPartFieldInfo GetPartFieldInfo(DataColumn Column, bool ThrowException)
        {
            return GetFieldInfo(Column, ThrowException) as CPartFieldInfo;
        }

        public static CPartFieldInfo GetPartFieldInfo(DataColumn Column)
        {
            return GetPartFieldInfo(Column, true);
        }

        public static CReportDataObjectInfo GetReportDataObjectInfo(DataTable Table, bool ThrowException)
        {
            CReportDataObjectInfo Result = Table.ExtendedProperties[ReportDataObjectInfoPropertyName] as CReportDataObjectInfo;
            if ((Result == null) && ThrowException) throw new CProjectException("Veri tablosuna ait rapor veri nesne bilgisi bulunamadı !" + Environment.NewLine + "TableName = " + Table.TableName);
            return Result;
        }

        public static CReportDataObjectInfo GetReportDataObjectInfo(DataTable Table)
        {
            return GetReportDataObjectInfo(Table, true);
        }

        /// <summary>
        /// Copies every row visible through the source's DefaultView, so that view's filter, sort
        /// and row-state filter decide which rows are copied and in what order. Rows that
        /// CopyRowToTable cannot place are dropped, so the result may be shorter than the view.
        /// </summary>
        public static DataRowView[] CopyTableToTable(CDataObjectInfo ObjectInfo, CFieldInfoList UniqueFields, DataTable Source, DataTable Target)
        {
            List<DataRowView> Result = new List<DataRowView>();
            DataRowView DataRowView;
            foreach (DataRowView DataRowView1 in Source.DefaultView)
            {
                DataRowView = CopyRowToTable(ObjectInfo, UniqueFields, DataRowView1.Row, Target);
                if (DataRowView != null) Result.Add(DataRowView);
            }
            return Result.ToArray();
        }

        public static DataRowView CopyRowToTable(CDataObjectInfo ObjectInfo, CFieldInfoList UniqueFields, DataRow Source, DataTable Target)
        {
            DataRowView Result = null;
            // A source row marked Added has no counterpart in the target yet, so a new row is
            // started through the target's view. A row in any other state is matched by its unique
            // field values.
            if (Source.RowState == DataRowState.Added)
                Result = Target.DefaultView.AddNew();
            else
            {
                // GetFieldValues returns the unique fields' values in the same order as
                // UniqueFields.Fields, which the search pairs by index. A result of -1 means no
                // match, and the row is skipped by returning null.
                int DataRowIndex = CDataSearch.Search(Target, UniqueFields.Fields, GetFieldValues(UniqueFields.Fields, Source));
                if (DataRowIndex == -1) return null;
                Result = Target.DefaultView[DataRowIndex];
            }
            CDataHelper.CopyDataRow(Source, Result.Row, null);
            return Result;
        }

        /// <summary>
        /// A value is empty when it is null, equals the field's empty value, or is a zero-length
        /// array of exactly the empty value's type while the empty value is also zero-length. The
        /// array test is needed because object.Equals compares arrays by reference, so a new
        /// byte[0] does not equal a stored byte[0].
        /// </summary>
        public static bool IsEmptyValue(CFieldInfo FieldInfo, object Value)
        {
            object EmptyValue = FieldInfo.EmptyValue;
            // A field with no declared empty value falls back to its type's empty value only if it
            // is non-nullable. For a nullable field with no empty value, only values that
            // CUtils.IsNull accepts count as empty.
            if ((EmptyValue == null) && (FieldInfo.Nullable == false)) EmptyValue = CUtils.GetEmptyValue(FieldInfo.SystemType);

            return (CUtils.IsNull(Value) || object.Equals(Value, EmptyValue)) || ((!CUtils.IsNull(EmptyValue) && (Value.GetType() == EmptyValue.GetType())) && ((Value is Array) && ((Value as Array).Length == 0)) && ((EmptyValue as Array).Length == 0));
        }

        public static bool IsFieldEmpty(CFieldInfo FieldInfo, object Data)
        {
            return IsEmptyValue(FieldInfo, CDataHelper.GetData(Data, FieldInfo.Name, DataRowVersion.Default));
        }

        /// <summary>
        /// Returns true for an empty field list and stops at the first field holding a non-empty
        /// value.
        /// </summary>
        public static bool AreFieldsEmpty(CFieldInfoList Fields, object Data)
        {
            foreach (CFieldInfo FieldInfo in Fields)
                if (!IsFieldEmpty(FieldInfo, Data)) return false;
            return true;
        }

        /// <summary>
        /// Returns false for an empty field list and stops at the first empty field.
        /// </summary>
        public static bool IsAnyFieldEmpty(CFieldInfoList Fields, object Data)
        {
            foreach (CFieldInfo FieldInfo in Fields)
                if (IsFieldEmpty(FieldInfo, Data)) return true;
            return false;
        }

        /// <summary>
        /// Both the add date-time column and the add user-number column must be present; either one
        /// alone gives false.
        /// </summary>
        public static bool IsAddInfoFieldsExists(DataTable Table)
        {
            return (Table.Columns[CProjectInfoHelper.RowAddDateTimeField.Name] != null) && (Table.Columns[CProjectInfoHelper.RowAddUserNoField.Name] != null);
        }

        public static bool IsEditInfoFieldsExists(DataTable Table)
        {
            return (Table.Columns[CProjectInfoHelper.RowEditDateTimeField.Name] != null) && (Table.Columns[CProjectInfoHelper.RowEditUserNoField.Name] != null);
        }

        public static bool IsInfoFieldsExists(DataTable Table)
        {
            return IsAddInfoFieldsExists(Table) && IsEditInfoFieldsExists(Table);
        }

        /// <summary>
        /// An existing table is reused in place, so the same DataTable object stays in use by
        /// whoever already holds it. Rows, then constraints, then columns are removed, because a
        /// column that belongs to a constraint such as a primary key cannot be removed while that
        /// constraint exists.
        /// </summary>
        public static void CreateTable(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, bool AutoIncrement, bool Visual, ref DataTable Table)
        {
            if (Table != null)
            {
                Table.Clear();
                Table.Constraints.Clear();
                Table.Columns.Clear();
                Table.TableName = ObjectInfo.Name;
            }
            else
                Table = new DataTable(ObjectInfo.Name);
            // The same ObjectInfo is stored under both keys, so GetNamedObject and
            // GetDataObjectInfo both find it.
            Table.ExtendedProperties[NamedObjectPropertyName] = ObjectInfo;
            Table.ExtendedProperties[DataObjectInfoPropertyName] = ObjectInfo;
            CreateTableColumns(Fields, AutoIncrement, Visual, Table);
        }

        /// <summary>
        /// Overloads without flags pass true for both, so auto-increment and visual fields are
        /// included. Overloads without a field list use ObjectInfo.Fields.
        /// </summary>
        public static void CreateTable(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, ref DataTable Table)
        {
            CreateTable(ObjectInfo, Fields, true, true, ref Table);
        }

        public static void CreateTable(CDataObjectInfo ObjectInfo, bool AutoIncrement, bool Visual, ref DataTable Table)
        {
            CreateTable(ObjectInfo, ObjectInfo.Fields, AutoIncrement, Visual, ref Table);
        }

        public static void CreateTable(CDataObjectInfo ObjectInfo, ref DataTable Table)
        {
            CreateTable(ObjectInfo, ObjectInfo.Fields, ref Table);
        }

        public static DataTable CreateTable(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, bool AutoIncrement, bool Visual)
        {
            DataTable Result = null;
            CreateTable(ObjectInfo, Fields, AutoIncrement, Visual, ref Result);
            return Result;
        }

        public static DataTable CreateTable(CDataObjectInfo ObjectInfo, CFieldInfoList Fields)
        {
            return CreateTable(ObjectInfo, Fields, true, true);
        }

        public static DataTable CreateTable(CDataObjectInfo ObjectInfo, bool AutoIncrement, bool Visual)
        {
            return CreateTable(ObjectInfo, ObjectInfo.Fields, AutoIncrement, Visual);
        }

        public static DataTable CreateTable(CDataObjectInfo ObjectInfo)
        {
            return CreateTable(ObjectInfo, ObjectInfo.Fields);
        }

        public static DataColumn CreateColumn(CFieldInfo FieldInfo)
        {
            DataColumn Result = new DataColumn();
            SetColumnProperties(Result, FieldInfo);
            return Result;
        }

        public static void SetColumnProperties(DataColumn Column, CFieldInfo FieldInfo)
        {
            Column.ColumnName = FieldInfo.Name;
            Column.Caption = FieldInfo.Caption;
            // DataColumn refuses a type change once it holds data, so the type is only changed on
            // a detached column or in an empty table. Otherwise the old type is kept and a message
            // is written to the console.
            if (Column.DataType != FieldInfo.SystemType)
            {
                if ((Column.Table == null) || (Column.Table.Rows.Count == 0))
                    Column.DataType = FieldInfo.SystemType;
                else
                    Console.WriteLine(Column.Table.TableName + "." + Column.ColumnName + " data type can not be changed ! Column.DataType = " + Column.DataType + ", DataType = " + FieldInfo.SystemType);
            }
            // MaxLength is set only for Text fields, and AutoIncrement is taken from the field
            // only for integer fields. Other columns keep whatever these properties already had,
            // which matters when SetTableProperties reapplies metadata to an existing column.
            if (FieldInfo.DataType == CDataType.Text) Column.MaxLength = FieldInfo.DataSize;
            if (FieldInfo.IsInteger) Column.AutoIncrement = FieldInfo.AutoIncrement;
            Column.ReadOnly = false;
            // Non-nullable, non-auto-increment columns get the field's empty value as their
            // default, so new rows do not start with DBNull there.
            if (!Column.AutoIncrement && !FieldInfo.Nullable)
            {
                bool NonNullable = true;
                // A visual part field with no underlying field info but with a source object
                // relation takes its nullability from the source field chosen by the relation's
                // field selection that targets this field. If that source field is nullable, no
                // default is set; if no selection matches, the default is still set.
                if ((FieldInfo is CPartFieldInfo) && ((FieldInfo as CPartFieldInfo).FieldInfo == null) && (FieldInfo.Visual) && (FieldInfo.SourceObjectRelation != null))
                {
                    CObjectRelationItemFieldSelectionInfo ObjectRelationItemFieldSelectionInfo = null;
                    FieldInfo.SourceObjectRelation.Items.GetByFieldSelectionsTargetFieldName(FieldInfo.Name, ref ObjectRelationItemFieldSelectionInfo);
                    if (ObjectRelationItemFieldSelectionInfo != null) NonNullable = !ObjectRelationItemFieldSelectionInfo.SourceFieldInfo.Nullable;
                }
                if (NonNullable) Column.DefaultValue = FieldInfo.GetEmptyValue();
            }
            Column.ExtendedProperties[FieldInfoPropertyName] = FieldInfo;
        }

        /// <summary>
        /// Fields are added in list order, and unselected fields are always left out. When
        /// AutoIncrement is false, auto-increment fields are skipped; when Visual is false, visual
        /// fields are skipped.
        /// </summary>
        public static void CreateTableColumns(CFieldInfoList Fields, bool AutoIncrement, bool Visual, DataTable Table)
        {
            foreach (CFieldInfo FieldInfo in Fields)
            {
                if (!FieldInfo.Selected) continue;
                if (!AutoIncrement && FieldInfo.AutoIncrement) continue;
                if (!Visual && FieldInfo.Visual) continue;
                Table.Columns.Add(CreateColumn(FieldInfo));
            }
        }

        public static void CreateTableColumns(CFieldInfoList Fields, DataTable Table)
        {
            CreateTableColumns(Fields, true, true, Table);
        }

        public static void CreateTableColumns(CDataObjectInfo ObjectInfo, bool AutoIncrement, bool Visual, DataTable Table)
        {
            CreateTableColumns(ObjectInfo.Fields, AutoIncrement, Visual, Table);
        }

        public static void CreateTableColumns(CDataObjectInfo ObjectInfo, DataTable Table)
        {
            CreateTableColumns(ObjectInfo.Fields, Table);
        }

        /// <summary>
        /// Applies metadata to a table built elsewhere. Existing constraints are dropped, and each
        /// column whose name the ObjectInfo indexer resolves gets its properties set. Columns
        /// without a matching field keep their properties and get no field info.
        /// </summary>
        public static void SetTableProperties(CDataObjectInfo ObjectInfo, DataTable Table)
        {
            Table.Constraints.Clear();
            Table.ExtendedProperties[NamedObjectPropertyName] = ObjectInfo;
            Table.ExtendedProperties[DataObjectInfoPropertyName] = ObjectInfo;
            foreach (DataColumn Column in Table.Columns)
            {
                CFieldInfo FieldInfo = ObjectInfo[Column.ColumnName];
                if (FieldInfo != null) SetColumnProperties(Column, FieldInfo);
            }
        }

        /// <summary>
        /// Values are read with DataRowVersion.Default and placed at the same index as their field,
        /// which is how CopyRowToTable pairs them with UniqueFields.Fields for the search.
        /// </summary>
        public static object[] GetFieldValues(CFieldInfo[] Fields, object Data)
        {
            object[] Result = new object[Fields.Length];
            for (int i = 0; i < Fields.Length; i++)
                Result[i] = CDataHelper.GetData(Data, Fields[i].Name, DataRowVersion.Default);
            return Result;
        }

        /// <summary>
        /// Each relation contributes either the current value of its relationed field in Data or,
        /// for any other value type, its fixed RelationedValue. The result is indexed like
        /// Relations.
        /// </summary>
        public static object[] GetRelationedFieldValues(CRecordUpdateFieldRelationInfo[] Relations, object Data)
        {
            object[] Result = new object[Relations.Length];
            for (int i = 0; i < Relations.Length; i++)
                if (Relations[i].RelationedValueType == CValueType.Field)
                    Result[i] = CDataHelper.GetData(Data, Relations[i].RelationedFieldInfo.Name, DataRowVersion.Default);
                else
                    Result[i] = Relations[i].RelationedValue;
            return Result;
        }

        /// <summary>
        /// Values must hold at least as many entries as Fields; value i is written to field i.
        /// </summary>
        public static void SetFieldValues(CFieldInfo[] Fields, object Data, object[] Values)
        {
            for (int i = 0; i < Fields.Length; i++)
                CDataHelper.SetData(Data, Fields[i].Name, Values[i]);
        }

        /// <summary>
        /// Only values whose field has a column in the row's table are written. The returned fields
        /// tell the caller which columns were actually set.
        /// </summary>
        public static CFieldInfo[] SetFieldValues(CFieldValueList Values, DataRow Row)
        {
            List<CFieldInfo> Result = new List<CFieldInfo>();
            foreach (CFieldValue Value in Values)
                if (Row.Table.Columns[Value.FieldInfo.Name] != null)
                {
                    Result.Add(Value.FieldInfo);
                    CDataHelper.SetData(Row, Value.FieldInfo.Name, Value.Value);
                }
            return Result.ToArray();
        }

        /// <summary>
        /// Prefills a row from a filter using only active normal conditions that compare with Equal
        /// against a single non-null value, since only these pin a column to one value. Ranges,
        /// lists, other operators and auto-increment columns are left alone. For example, an active
        /// condition Status = 1 sets the row's Status column to 1 and returns Status's field info.
        /// </summary>
        public static CFieldInfo[] SetValuesByFilter(DataRow Row, CConditionInfo Filter)
        {
            List<CFieldInfo> Result = new List<CFieldInfo>();
            foreach (CBaseConditionItemInfo BaseConditionItemInfo in Filter)
            {
                if (BaseConditionItemInfo is CConditionItemInfo)
                {
                    CConditionItemInfo ConditionItemInfo = BaseConditionItemInfo as CConditionItemInfo;
                    if (ConditionItemInfo.Active && (ConditionItemInfo.ItemType == CConditionItemType.Normal) && (ConditionItemInfo.Operator == CCompareOperator.Equal) && (ConditionItemInfo.Value != null) && (!ConditionItemInfo.IsValueTypeArray) && (!Row.Table.Columns[ConditionItemInfo.FieldInfo.Name].AutoIncrement))
                    {
                        Result.Add(ConditionItemInfo.FieldInfo);
                        CDataHelper.SetData(Row, ConditionItemInfo.FieldInfo.Name, ConditionItemInfo.Value);
                    }
                }
            }
            return Result.ToArray();
        }

        /// <summary>
        /// For each field relation whose relation-side field is selected, the source row's value of
        /// that field is written into the target's relationed field. Unselected relation fields are
        /// skipped, matching CreateTableColumns, which leaves unselected fields out of tables.
        /// </summary>
        public static void SetObjectRelationRelationFieldValues(CObjectRelationItemInfo RelationItemInfo, DataRow Source, DataRow Target)
        {
            foreach (CObjectRelationItemFieldRelationInfo FieldRelationInfo in RelationItemInfo.FieldRelations)
                if (FieldRelationInfo.RelationFieldInfo.Selected)
                    CDataHelper.SetData(Target, FieldRelationInfo.RelationedFieldInfo.Name, Source[FieldRelationInfo.RelationFieldInfo.Name]);
        }

        /// <summary>
        /// Sets the current counter of each virtual auto-increment column back to its field's start
        /// value, finding each column in Table by the field's name.
        /// </summary>
        public static void ResetVirtualAutoIncrementFieldCurrentValues(CDataObjectInfo ObjectInfo, DataTable Table)
        {
            foreach (CFieldInfo FieldInfo in ObjectInfo.VirtualAutoIncrementFields)
                CDataHelper.SetAutoIncrementCurrentValue(Table.Columns[FieldInfo.Name], FieldInfo.VirtualAutoIncrementStartValue);
        }

        /// <summary>
        /// The table must carry data object info, because GetDataObjectInfo is called with throwing
        /// on.
        /// </summary>
        public static void ResetVirtualAutoIncrementFieldCurrentValues(DataTable Table)
        {
            ResetVirtualAutoIncrementFieldCurrentValues(GetDataObjectInfo(Table), Table);
        }

        /// <summary>
        /// NonQuery returns the affected row count, and Scalar returns the first column of the
        /// first row. Every other execute type reads the whole result into a new DataTable.
        /// </summary>
        public static object ExecuteCommand(IDbCommand Command, CCommandExecuteType ExecuteType)
        {
            switch (ExecuteType)
            {
                case CCommandExecuteType.NonQuery: return Command.ExecuteNonQuery();
                case CCommandExecuteType.Scalar: return Command.ExecuteScalar();
                default:
                    IDataReader DataReader = Command.ExecuteReader();
                    try
                    {
                        DataTable Result = new DataTable();
                        Result.Load(DataReader);
                        return Result;
                    }
                    finally
                    {
                        // The reader is disposed even when Load throws, so the connection is not
                        // left with an open reader.
                        if (DataReader != null) DataReader.Dispose();
                    }
            }
        }
    }
}
