/*
 * Abstract base for a report that holds its data in a DataSet built from a report description.
 * Prepare binds the adapter, description and parameters, names the DataSet, sets constraint
 * enforcement and then calls the PrepareDataObjects hook. PrepareTables adds one table per report
 * data object, and PrepareTableRelations links each child table to its parent through the
 * configured field pairs. Both PrepareTableRelations and GetDataTable find tables by ObjectIndex.
 * MergeData replaces the contents, optionally with each table's data object suspended for the
 * duration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Framework.Project.Info;
using Framework.Project.Data;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Common
{
    public abstract class CReportBase : CDataHolder, IIDContainer, IFilterPartContainer, IFilterPartInfoContainer
    {
        /// <summary>
        /// A new ID is created for each instance and cannot be changed afterwards.
        /// </summary>
        protected Guid FID = Guid.NewGuid();
        public Guid ID { get { return FID; } }

        private CReportInfo FReportInfo = null;
        public CReportInfo ReportInfo { get { return FReportInfo; } set { FReportInfo = value; } }

        /// <summary>
        /// Reads ReportInfo with no null guard, unlike ReportName and Caption, so ReportInfo must
        /// be set first.
        /// </summary>
        public CPartInfo FilterPartInfo { get { return ReportInfo.FilterPartInfo; } }

        protected CParameterItemValueList FParameters = null;
        /// <summary>
        /// Created empty on first read, so the getter never returns null unless null was assigned.
        /// </summary>
        public CParameterItemValueList Parameters
        {
            get
            {
                if (FParameters == null) FParameters = new CParameterItemValueList();
                return FParameters;
            }
            set { FParameters = value; }
        }

        public string ReportName { get { return ReportInfo != null ? ReportInfo.Name : ""; } }

        public string Caption { get { return ReportInfo != null ? ReportInfo.Caption : ""; } }

        public CPartBase FilterPart
        {
            get { return ExtendedProperties["FilterPart"] as CPartBase; }
            set
            {
                if (value == null)
                    ExtendedProperties.Remove("FilterPart");
                else
                    ExtendedProperties["FilterPart"] = value;
            }
        }

        /// <summary>
        /// The order matters. ReportInfo is assigned before it is used for ParameterInfo and,
        /// through ReportName, for DataSetName. With null Parameters the existing list is kept and
        /// its ParameterInfo is left unchanged.
        /// </summary>
        public virtual void Prepare(
            CProjectAdapterBase ProjectAdapter,
            CReportInfo ReportInfo,
            CParameterItemValueList Parameters,
            CShowMessageEventHandler OnShowMessage,
            CExceptionEventHandler OnException)
        {
            Prepare(ProjectAdapter, OnShowMessage, OnException);
            this.ReportInfo = ReportInfo;
            if (Parameters != null)
            {
                this.Parameters = Parameters;
                this.Parameters.ParameterInfo = ReportInfo.Parameters;
            }
            Data.DataSetName = ReportName;
            Data.EnforceConstraints = ReportInfo.EnforceConstraints;
            PrepareDataObjects();
        }

        public virtual void PrepareDataObjects()
        {
        }

        /// <summary>
        /// Each table is named after its data object and tagged with this holder and the data
        /// object description. Tables are added in the order of ReportInfo.DataObjects, and
        /// GetDataTable finds them by ObjectIndex, so that index must match this position.
        /// </summary>
        public virtual void PrepareTables()
        {
            foreach (CReportDataObjectInfo DataObjectInfo in ReportInfo.DataObjects)
            {
                DataTable Table = CProjectDataHelper.CreateTable(
                    DataObjectInfo.ObjectInfo,
                    DataObjectInfo.SelectedFields);
                Table.TableName = DataObjectInfo.Name;
                Table.ExtendedProperties[CDataHolder.DataHolderPropertyName] = this;
                Table.ExtendedProperties[CProjectDataHelper.NamedObjectPropertyName] = DataObjectInfo;
                Table.ExtendedProperties[CProjectDataHelper.ReportDataObjectInfoPropertyName] = DataObjectInfo;
                Data.Tables.Add(Table);
            }
        }

        public virtual void PrepareTableRelations()
        {
            // Clearing first lets this run again; otherwise DataRelationCollection.Add would throw
            // on the repeated relation names.
            Data.Relations.Clear();
            foreach (CReportDataObjectInfo DataObjectInfo in ReportInfo.DataObjects)
            {
                // Root data objects have no parent and so get no relation.
                if (DataObjectInfo.ParentDataObjectInfo == null)
                    continue;
                DataTable ParentDataTable = this.GetDataTable(DataObjectInfo.ParentDataObjectInfo);
                if (ParentDataTable == null)
                    throw new CProjectException(
                        "Rapor veri nesnesine ait üst tablo bulunamadı !" +
                        Environment.NewLine +
                        "ReportName = " + ReportInfo.Name +
                        Environment.NewLine +
                        "DataObjectName = " + DataObjectInfo.Name);
                // A DataRelation needs at least one column pair, so an object with a parent but no
                // field links is rejected.
                if (DataObjectInfo.ParentDataObjectFieldRelations.Count == 0)
                    throw new CProjectException(
                        "Rapor veri nesnesi için gerekli üst veri nesne alan bağlantıları yapılmamış !" +
                        Environment.NewLine +
                        "ReportName = " + ReportInfo.Name +
                        Environment.NewLine +
                        "DataObjectName = " + DataObjectInfo.Name);
                // The arrays are paired by index: the parent column comes from RelationFieldInfo
                // and the child column from RelationedFieldInfo. For example, two field links give
                // two-element arrays.
                DataColumn[] ParentColumns = new DataColumn[DataObjectInfo.ParentDataObjectFieldRelations.Count];
                DataColumn[] ChildColumns = new DataColumn[DataObjectInfo.ParentDataObjectFieldRelations.Count];
                for (int FieldIndex = 0; FieldIndex < DataObjectInfo.ParentDataObjectFieldRelations.Count; FieldIndex++)
                {
                    CParentReportDataObjectFieldRelationInfo FieldRelationInfo = DataObjectInfo.ParentDataObjectFieldRelations[FieldIndex];
                    ParentColumns[FieldIndex] = ParentDataTable.Columns[FieldRelationInfo.RelationFieldInfo.Name];
                    ChildColumns[FieldIndex] = Data.Tables[DataObjectInfo.ObjectIndex].Columns[FieldRelationInfo.RelationedFieldInfo.Name];
                }
                // Constraints are created by default; a part table description can turn them off,
                // and then no unique or foreign key constraint is added.
                bool CanCreateConstraint = true;
                if (DataObjectInfo.ObjectInfo is CPartTableInfo)
                    CanCreateConstraint = ((CPartTableInfo)DataObjectInfo.ObjectInfo).CanCreateConstraint;
                // The name joins parent and child, for example A and B give "A_B"; the relation is
                // tagged with its description below.
                DataRelation DataRelation = Data.Relations.Add(
                    DataObjectInfo.ParentDataObjectInfo.Name + "_" +
                    DataObjectInfo.Name,
                    ParentColumns,
                    ChildColumns,
                    CanCreateConstraint);
                DataRelation.ExtendedProperties[CProjectDataHelper.ReportDataObjectInfoPropertyName] = DataObjectInfo;
            }
        }

        public DataTable GetDataTable(CReportDataObjectInfo ObjectInfo)
        {
            return Data.Tables[ObjectInfo.ObjectIndex];
        }

        public override string ToString()
        {
            return GetType().Name + " - " + ReportName;
        }

        /// <summary>
        /// Judges loading by the first table only; an empty or missing DataSet counts as not
        /// loaded.
        /// </summary>
        public bool IsLoaded()
        {
            if ((Data != null) && (Data.Tables.Count > 0))
                return CDataHelper.IsTableLoaded(Data.Tables[0]);
            else
                return false;
        }

        /// <summary>
        /// Tables with no data object are skipped; ResumeAll mirrors this.
        /// </summary>
        public void SuspendAll()
        {
            foreach (DataTable Table in Data.Tables)
            {
                CDataObjectBase DataObject = CProjectHelper.GetDataObject(Table, false);
                if (DataObject != null)
                    DataObject.SuspendAll();
            }
        }

        public void ResumeAll()
        {
            foreach (DataTable Table in Data.Tables)
            {
                CDataObjectBase DataObject = CProjectHelper.GetDataObject(Table, false);
                if (DataObject != null)
                    DataObject.ResumeAll();
            }
        }

        /// <summary>
        /// The parameter Data shadows the property: this.Data is the target and Data is the source.
        /// Resuming happens in finally, so the data objects are resumed even if clearing or merging
        /// throws.
        /// </summary>
        public virtual void MergeData(DataSet Data, bool Suspend)
        {
            if (Suspend)
                SuspendAll();
            try
            {
                ClearData();
                CDataHelper.MergeData(Data, this.Data);
            }
            finally
            {
                if (Suspend)
                    ResumeAll();
            }
        }
    }
}
