/*
 * Holds the user reports and the relationed reports of one data object. Each list is created on
 * first access to its property, and a subclass fills it through the abstract loader callbacks.
 * Load goes through the properties, so it creates both lists and then loads them. The Clear
 * methods read the backing fields instead, so they never create a list that was not used.
 * ClearRelationedReports empties the field relations of each relationed report before it empties
 * the list that holds those reports.
 */
using System;

namespace Framework.Project.Info
{
    public abstract class CDataObjectReportContainerBase : ILoadableObject
    {
        #region Members

        /// <summary>
        /// Defaults to Table until a constructor or the ObjectType setter changes it.
        /// </summary>
        protected CReportableObjectType FObjectType = CReportableObjectType.Table;
        protected CDataObjectInfo FObjectInfo = null;
        protected CNamedObjectList<CDataObjectReportInfo> FReports = null;
        protected CDataObjectRelationedReportInfoList FRelationedReports = null;
        
        #endregion

        #region Constructors

        public CDataObjectReportContainerBase()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then sets both properties; the report lists are
        /// still not created here.
        /// </summary>
        public CDataObjectReportContainerBase(CDataObjectInfo ObjectInfo, CReportableObjectType ObjectType)
            : this()
        {
            this.ObjectInfo = ObjectInfo;
            this.ObjectType = ObjectType;
        }

        #endregion

        #region Properties

        public CReportableObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }

        public CDataObjectInfo ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }

        public int ObjectNo
        {
            get
            {
                // A CPartTableInfo takes its number from its PartInfo rather than from the table
                // itself; any other object uses ObjectInfo.No. If ObjectInfo is null, the type
                // test is false and reading No throws, so ObjectInfo must be set first.
                if (ObjectInfo is CPartTableInfo)
                    return (ObjectInfo as CPartTableInfo).PartInfo.No;
                else
                    return ObjectInfo.No;
            }
        }

        public CNamedObjectList<CDataObjectReportInfo> Reports
        {
            get
            {
                // The first read creates the list with LoadDataObjectUserReports as its load
                // handler, and later reads return the same instance.
                if (FReports == null)
                    FReports = new CNamedObjectList<CDataObjectReportInfo>(new EventHandler(LoadDataObjectUserReports));
                return FReports;
            }
        }

        public CDataObjectRelationedReportInfoList RelationedReports
        {
            get
            {
                // Created lazily in the same way, with LoadDataObjectRelationedUserReports as its
                // load handler.
                if (FRelationedReports == null)
                    FRelationedReports = new CDataObjectRelationedReportInfoList(new EventHandler(LoadDataObjectRelationedUserReports));
                return FRelationedReports;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Subclasses supply the real loading. Only the two list-level loaders are wired to lists
        /// in this class.
        /// </summary>
        protected abstract void LoadDataObjectUserReports(object Sender, EventArgs e);
        protected abstract void LoadDataObjectUserReport(object Sender, EventArgs e);

        protected abstract void LoadDataObjectRelationedUserReports(object Sender, EventArgs e);
        protected abstract void LoadDataObjectRelationedUserReportFieldRelations(object Sender, EventArgs e);

        public void Load()
        {
            // Reading through the properties creates any missing list before calling its Load.
            Reports.Load();
            RelationedReports.Load();
        }

        public void ClearReports()
        {
            if (FReports != null)
                FReports.Clear();
        }

        public void ClearRelationedReports()
        {
            // Field relations are cleared first, while FRelationedReports still holds the report
            // entries to walk.
            ClearRelationedReportFieldRelations();
            if (FRelationedReports != null)
                FRelationedReports.Clear();
        }

        public void ClearRelationedReportFieldRelations()
        {
            if (FRelationedReports != null)
                foreach (CDataObjectRelationedReportInfo ReportInfo in FRelationedReports.List)
                    ReportInfo.FieldRelations.Clear();
        }

        public void Clear()
        {
            ClearReports();
            ClearRelationedReports();
        }

        #endregion
    }
}
