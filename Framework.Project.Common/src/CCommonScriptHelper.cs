using System;
using System.Data;
using Framework;
using Framework.Utils;
using Framework.Data;
using Framework.Project.Info;
using Framework.Project.Data;

#if(WPF)
using System.Windows.Controls;
#endif

namespace Framework.Project.Common
{
    public class CCommonScriptHelper: CScriptHelper
    {

        public new static void Initialize()
        {
            CDefaultTypeObject<CScriptHelper>.DefaultType = typeof(CCommonScriptHelper);
        }

        public override T CheckAndGetObject<T>(object Object)
        {
            if (Object is T)
                return Object as T;
            else
            {
                Type T_Type = typeof(T);

                if (typeof(CProjectInfo).IsAssignableFrom(T_Type))
                {
                    if (Object is CProjectAdapterBase)
                        return (Object as CProjectAdapterBase).ProjectInfo as T;
                    else if (Object is CDataObjectBase)
                        return (Object as CDataObjectBase).ProjectAdapter.ProjectInfo as T;
                    else if (Object is CReportBase)
                        return (Object as CReportBase).ProjectAdapter.ProjectInfo as T;
                }
                else if (typeof(CDynamicProjectInfo).IsAssignableFrom(T_Type))
                {
                    if (Object is CProjectAdapterBase)
                        return (Object as CProjectAdapterBase).DynamicProjectInfo as T;
                    else if (Object is CDataObjectBase)
                        return (Object as CDataObjectBase).ProjectAdapter.DynamicProjectInfo as T;
                    else if (Object is CReportBase)
                        return (Object as CReportBase).ProjectAdapter.DynamicProjectInfo as T;
                }
                else if (typeof(CProjectAdapterBase).IsAssignableFrom(T_Type))
                {
                    if (Object is CDataObjectBase)
                        return (Object as CDataObjectBase).ProjectAdapter as T;
                    else if (Object is CReportBase)
                        return (Object as CReportBase).ProjectAdapter as T;
                }

                throw CreateWrongTypeException(Object.GetType(), typeof(T));
            }
        }

        protected object GetTablesActiveRowView(object Object, object Data, string TableName)
        {
            if (string.IsNullOrEmpty(TableName))
                return Data;
            else
            {
                CDataObjectBase DataObject = CheckAndGetObject<CDataObjectBase>(Object);
                if (DataObject.Table.DataSet == null)
                    throw new CProjectException(
                        "Tabloya ait dataset bulunamadı !" +
                        Environment.NewLine +
                        "TableName = " + TableName);
                DataTable Table = DataObject.Table.DataSet.Tables[TableName];
                if (Table == null)
                    throw new CProjectException(
                        "Tablo dataset içerisinde bulunamadı !" +
                        Environment.NewLine +
                        "TableName = " + TableName);
                DataObject = CProjectHelper.GetDataObject(Table, true);
                if (DataObject.ActiveRowView == null)
                    throw new CProjectException(
                        "Tabloya ait aktif kayıt bulunamadı !" +
                        Environment.NewLine +
                        "TableName = " + TableName);
                return DataObject.ActiveRowView;
            }
        }

        public override bool IsNew(object Object, object Data, string TableName = "")
        {
            return base.IsNew(Object, GetTablesActiveRowView(Object, Data, TableName), "");
        }

        public override bool IsModified(object Object, object Data, string TableName = "")
        {
            return base.IsModified(Object, GetTablesActiveRowView(Object, Data, TableName), "");
        }

        public override int GetProjectNo(object Object)
        {
            return CheckAndGetObject<CProjectAdapterBase>(Object).ProjectInfo.No;
        }

        public override int GetCount(object Object, string Name = null)
        {
            CDataObjectBase DataObject = CheckAndGetObject<CDataObjectBase>(Object);
            if (string.IsNullOrEmpty(Name))
                return DataObject.ActiveView.Count;
            else
            {
                if (
                    (DataObject.ObjectInfo is CPartTableInfo) &&
                    (DataObject.Table.DataSet != null))
                {
                    DataTable Table = DataObject.Table.DataSet.Tables[Name];
                    if (Table != null)
                    {
                        DataObject = CProjectHelper.GetDataObject(Table, true);
                        if (DataObject != null)
                            return DataObject.ActiveView.Count;
                    }
                }
                return 0;
            }
        }

        public override string GetChangedField(object Object)
        {
            CDataObjectBase DataObject = CheckAndGetObject<CDataObjectBase>(Object);
            return DataObject.CalculationDependentFields.Count > 0 ?
                DataObject.CalculationDependentFields[DataObject.CalculationDependentFields.Count - 1].Name : "";
        }

        public override bool FieldExists(object Object, object Data, string FieldName, string TableName = null)
        {
            if ((Data == null) &&
                (string.IsNullOrEmpty(TableName) || (!string.IsNullOrEmpty(TableName) && (Object == null))))
                return false;
            else
            {
                DataTable Table = Data != null ? CDataHelper.GetTable(Data) : null;
                if (!string.IsNullOrEmpty(TableName))
                {
                    if (Table == null)
                        Table = CheckAndGetObject<CDataObjectBase>(Object).Table;
                    if (Table.DataSet == null)
                        throw new CProjectException(
                            "Satırın tablosuna ait dataset bulunamadı !" +
                            Environment.NewLine +
                            "TableName = " + TableName);
                    Table = Table.DataSet.Tables[TableName];
                    if (Table == null)
                        throw new CProjectException(
                            "Tablo dataset içinde bulunamadı !" +
                            Environment.NewLine +
                            "TableName = " + TableName);
                }
                return Table.Columns[FieldName] != null;
            }
        }

        public override object GetValue(object Object, object Data, string FieldName, string TableName = null, bool OriginalValue = false)
        {
            if ((Data == null) &&
                (string.IsNullOrEmpty(TableName) || (!string.IsNullOrEmpty(TableName) && (Object == null))))
                return null;
            else
            {
                DataRowVersion DataRowVersion = CDataHelper.GetDataRowVersion(OriginalValue);
                object Value = null;
                if (string.IsNullOrEmpty(TableName))
                    Value = CDataHelper.GetData(Data, FieldName, DataRowVersion);
                else
                {
                    DataTable Table = Data != null ? CDataHelper.GetTable(Data) : null;
                    if (Table == null)
                        Table = CheckAndGetObject<CDataObjectBase>(Object).Table;
                    if (!CUtils.InvariantCompare(Table.TableName, TableName))
                    {
                        if (Table.DataSet == null)
                            throw new CProjectException(
                                "Satırın tablosuna ait dataset bulunamadı !" +
                                Environment.NewLine +
                                "TableName = " + TableName);
                        Table = Table.DataSet.Tables[TableName];
                        if (Table == null)
                            throw new CProjectException(
                                "Tablo dataset içinde bulunamadı !" +
                                Environment.NewLine +
                                "TableName = " + TableName);
                    }
                    CDataObjectBase DataObject = CProjectHelper.GetDataObject(Table, true);
                    if (DataObject == null)
                        throw new CProjectException(
                            "Tabloya ait veri nesnesi bulunamadı !" +
                            Environment.NewLine +
                            "TableName = " + TableName);
                    CFieldInfo FieldInfo = DataObject.ObjectInfo[FieldName];
                    if (FieldInfo == null)
                        throw new CProjectException(
                            "Alan tablo içerisinde bulunamadı !" +
                            Environment.NewLine +
                            "TableName = " + TableName +
                            Environment.NewLine +
                            "FieldName = " + FieldName);
                    if (DataObject.ActiveRowView == null)
                        Value = FieldInfo.GetEmptyValue();
                    else
                        Value = CDataHelper.GetData(DataObject.ActiveRowView, FieldName, DataRowVersion);
                }
                if (Value is System.DBNull) Value = null;
                return Value;
            }
        }
        
        public override object GetProperty(object Object, string Name)
        {
            return CheckAndGetObject<CDataObjectBase>(Object).ExtendedProperties[Name];
        }

        public override object GetPartProperty(object Object, string Name)
        {
            return CProjectHelper.GetPart(
                CheckAndGetObject<CDataObjectBase>(Object).Table,
                true
            ).ExtendedProperties[Name];
        }

        public override bool IsReadOnly(object Object, string TableName = null)
        {
            CDataObjectBase DataObject = CheckAndGetObject<CDataObjectBase>(Object);
            if (!string.IsNullOrEmpty(TableName))
            {
                CPartBase Part = CProjectHelper.GetPart(DataObject.Table, true);
                DataTable Table = Part.Data.Tables[TableName];
                if (Table == null)
                    throw new CProjectException(
                        "Tablo bölüm içerisinde bulunamadı !" +
                        Environment.NewLine +
                        "TableName = " + TableName);
                DataObject = CProjectHelper.GetDataObject(Table, true);
            }
            return DataObject.ReadOnly;
        }
    }
}
