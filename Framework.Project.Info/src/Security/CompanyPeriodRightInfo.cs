/*
 * Scopes rights to a company and a period. For one reportable object and one user group, it holds
 * the report access settings and four per-report right lists. Each list is created on first access
 * with one of the loader methods as its handler, and Load touches all four in a fixed order. Each
 * handler clears its list, asks the group's dynamic loader for a table, resolves every row's
 * report number against Reports or UserReports, and adds a right with its accessibility.
 * GroupInfo, ObjectInfo and the matching report container must be set before loading.
 */
using System;
using System.Data;

namespace Framework.Project.Info.Security
{
    /// <summary>
    /// Base for rights limited to an optional company and period; a null CompanyInfo or PeriodInfo
    /// means the right applies to any company or any period.
    /// </summary>
    public abstract class CCompanyPeriodRightInfo
    {
        #region CompanyInfo

        public CCompanyInfo CompanyInfo
        {
            get { return FCompanyInfo; }
            set { FCompanyInfo = value; }
        }
        protected CCompanyInfo FCompanyInfo = null;
        
        #endregion

        #region PeriodInfo

        public CPeriodInfo PeriodInfo
        {
            get { return FPeriodInfo; }
            set { FPeriodInfo = value; }
        }
        protected CPeriodInfo FPeriodInfo = null;
        
        #endregion

        /// <summary>
        /// Compares by No, not by reference. For example, a right with company No 5 and no period
        /// matches company 5 with period 2 and company 5 with no period. It does not match company
        /// 7 or a null company, because a set scope needs a matching argument.
        /// </summary>
        public bool IsSuitable(CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo)
        {
            return 
                (this.CompanyInfo == null || (CompanyInfo != null && this.CompanyInfo.No == CompanyInfo.No)) &&
                (this.PeriodInfo == null || (PeriodInfo != null && this.PeriodInfo.No == PeriodInfo.No));
        }
    }
    
    /// <summary>
    /// Report rights of one user group for one reportable object, within the company and period
    /// scope given by the base class.
    /// </summary>
    public class CDataObjectReportRightContainer : CCompanyPeriodRightInfo, ILoadableObject
    {
        #region GroupInfo

        public CUserGroupInfo GroupInfo
        {
            get { return FGroupInfo; }
            set { FGroupInfo = value; }
        }
        protected CUserGroupInfo FGroupInfo = null;
        
        #endregion

        #region ObjectType

        public CReportableObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }
        /// <summary>
        /// Starts as Table; the second constructor sets a different type.
        /// </summary>
        protected CReportableObjectType FObjectType = CReportableObjectType.Table;

        #endregion

        #region ObjectInfo

        /// <summary>
        /// Typed as a named object, but the loaders also cast it to IProjectContainer, so it must
        /// implement that interface before any list is loaded.
        /// </summary>
        public CNamedObject ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }
        protected CNamedObject FObjectInfo = null;
        
        #endregion

        #region Reports

        /// <summary>
        /// Holds the report and related-report definitions that ReportRights and
        /// RelationedReportRights resolve their rows against; it must be set before those lists
        /// load.
        /// </summary>
        public CDataObjectReportContainer Reports
        {
            get { return FReports; }
            set { FReports = value; }
        }
        protected CDataObjectReportContainer FReports = null;
        
        #endregion

        #region UserReports

        /// <summary>
        /// Plays the same role for UserReportRights and RelationedUserReportRights, which look up
        /// their report numbers here.
        /// </summary>
        public CDataObjectUserReportContainer UserReports
        {
            get { return FUserReports; }
            set { FUserReports = value; }
        }
        protected CDataObjectUserReportContainer FUserReports = null;
        
        #endregion

        #region ReportsAccessible

        public CObjectAccessible ReportsAccessible
        {
            get { return FReportsAccessible; }
            set { FReportsAccessible = value; }
        }
        protected CObjectAccessible FReportsAccessible = CObjectAccessible.Default;

        #endregion

        #region RelationedReportsAccessible

        public CObjectAccessible RelationedReportsAccessible
        {
            get { return FRelationedReportsAccessible; }
            set { FRelationedReportsAccessible = value; }
        }
        protected CObjectAccessible FRelationedReportsAccessible = CObjectAccessible.Default;

        #endregion

        #region UserReportsAccessible

        public CObjectAccessible UserReportsAccessible
        {
            get { return FUserReportsAccessible; }
            set { FUserReportsAccessible = value; }
        }
        protected CObjectAccessible FUserReportsAccessible = CObjectAccessible.Default;

        #endregion

        #region UserReportDesignsAccessLevel

        public CListAccessLevel UserReportDesignsAccessLevel
        {
            get { return FUserReportDesignsAccessLevel; }
            set { FUserReportDesignsAccessLevel = value; }
        }
        protected CListAccessLevel FUserReportDesignsAccessLevel = CListAccessLevel.Default;

        #endregion

        #region OnlyOwnCreatedReportsAccessible

        public CDefaultYesNo OnlyOwnCreatedReportsAccessible
        {
            get { return FOnlyOwnCreatedReportsAccessible; }
            set { FOnlyOwnCreatedReportsAccessible = value; }
        }
        protected CDefaultYesNo FOnlyOwnCreatedReportsAccessible = CDefaultYesNo.Default;

        #endregion

        #region UserRelationedReportsAccessible

        public CObjectAccessible UserRelationedReportsAccessible
        {
            get { return FUserRelationedReportsAccessible; }
            set { FUserRelationedReportsAccessible = value; }
        }
        protected CObjectAccessible FUserRelationedReportsAccessible = CObjectAccessible.Default;

        #endregion

        #region UserRelatinedReportDesignsAccessLevel

        public CListAccessLevel UserRelationedReportDesignsAccessLevel
        {
            get { return FUserRelationedReportDesignsAccessLevel; }
            set { FUserRelationedReportDesignsAccessLevel = value; }
        }
        protected CListAccessLevel FUserRelationedReportDesignsAccessLevel = CListAccessLevel.Default;

        #endregion

        #region OnlyOwnCreatedRelationedReportsAccessible

        public CDefaultYesNo OnlyOwnCreatedRelationedReportsAccessible
        {
            get { return FOnlyOwnCreatedRelationedReportsAccessible; }
            set { FOnlyOwnCreatedRelationedReportsAccessible = value; }
        }
        protected CDefaultYesNo FOnlyOwnCreatedRelationedReportsAccessible = CDefaultYesNo.Default;

        #endregion

        #region ReportRights

        /// <summary>
        /// Created once, on first read, with LoadDataObjectReportRights as its handler; the other
        /// three lists follow the same pattern with their own handlers.
        /// </summary>
        public CAutoLoadList<CDataObjectReportRightInfo> ReportRights
        {
            get
            {
                if (FReportRights == null)
                    FReportRights = new CAutoLoadList<CDataObjectReportRightInfo>(LoadDataObjectReportRights);
                return FReportRights;
            }
        }
        protected CAutoLoadList<CDataObjectReportRightInfo> FReportRights = null;
        
        #endregion

        #region RelationedReportRights

        public CAutoLoadList<CDataObjectRelationedReportRightInfo> RelationedReportRights
        {
            get
            {
                if (FRelationedReportRights == null)
                    FRelationedReportRights = new CAutoLoadList<CDataObjectRelationedReportRightInfo>(LoadDataObjectRelationedReportRights);
                return FRelationedReportRights;
            }
        }
        protected CAutoLoadList<CDataObjectRelationedReportRightInfo> FRelationedReportRights = null;

        #endregion

        #region UserReportRights

        /// <summary>
        /// Holds the same right type as ReportRights, but its rows are resolved against the user
        /// report container.
        /// </summary>
        public CAutoLoadList<CDataObjectReportRightInfo> UserReportRights
        {
            get
            {
                if (FUserReportRights == null)
                    FUserReportRights = new CAutoLoadList<CDataObjectReportRightInfo>(LoadDataObjectUserReportRights);
                return FUserReportRights;
            }
        }
        protected CAutoLoadList<CDataObjectReportRightInfo> FUserReportRights = null;

        #endregion

        #region RelationedUserReportRights

        public CAutoLoadList<CDataObjectRelationedReportRightInfo> RelationedUserReportRights
        {
            get
            {
                if (FRelationedUserReportRights == null)
                    FRelationedUserReportRights = new CAutoLoadList<CDataObjectRelationedReportRightInfo>(LoadDataObjectRelationedUserReportRights);
                return FRelationedUserReportRights;
            }
        }
        protected CAutoLoadList<CDataObjectRelationedReportRightInfo> FRelationedUserReportRights = null;

        #endregion

        /// <summary>
        /// Leaves ObjectType as Table and every reference property null; these are assigned
        /// afterwards, before Load.
        /// </summary>
        public CDataObjectReportRightContainer()
        {
        }

        public CDataObjectReportRightContainer(CReportableObjectType ObjectType)
            : this()
        {
            this.ObjectType = ObjectType;
        }

        /// <summary>
        /// Null when GroupInfo is null or the group has no loader; every loader method then returns
        /// without touching its list.
        /// </summary>
        public CDynamicProjectLoaderBase DynamicLoader
        {
            get { return GroupInfo != null ? GroupInfo.DynamicLoader : null; }
        }

        #region ILoadableObject Members

        /// <summary>
        /// Loads the four lists in this order. An exception from one stops the rest, so the later
        /// lists stay unloaded.
        /// </summary>
        public virtual void Load()
        {
            ReportRights.Load();
            RelationedReportRights.Load();
            UserReportRights.Load();
            RelationedUserReportRights.Load();
        }

        protected virtual void LoadDataObjectReportRights(object Sender, EventArgs e)
        {
            // Without a loader the method returns before clearing, so a list filled earlier keeps
            // its entries.
            if (DynamicLoader == null) return;
            try
            {
                // Cleared before reading so that a repeated load replaces the entries instead of
                // appending duplicates.
                ClearReportRights();
                // An unset company or period is sent as 0; for example, company No 5 with no
                // period queries company 5 and period 0. The object's project number comes through
                // IProjectContainer, and if ObjectInfo does not implement it, the as cast yields
                // null and this call throws.
                using (DataTable Table = DynamicLoader.LoadDataObjectReportRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    CompanyInfo != null ? CompanyInfo.No : 0,
                    PeriodInfo != null ? PeriodInfo.No : 0,
                    (ObjectInfo as IProjectContainer).ProjectInfo.No, ObjectType, ObjectInfo.No))
                {
                    // Each row supplies ReportNo, unboxed as an int, and Accessible, unboxed as a
                    // byte; any other stored type makes these casts throw.
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CDataObjectReportRightInfo Right = new CDataObjectReportRightInfo();
                        Right.ReportInfo = Reports.Reports.GetByNo((int)RowView["ReportNo"]);
                        // A report number with no matching report is an error unless the project
                        // collection is in its Default state; in that state the row is skipped and
                        // loading goes on.
                        if (Right.ReportInfo == null)
                        {
                            // The message names the project, group, object type, object name and
                            // report number of the row that could not be resolved.
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(
                                    "Veri nesne rapor hakkına ait rapor bulunamadı !" + Environment.NewLine +
                                    GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                    "GroupName = " + GroupInfo.Name + Environment.NewLine +
                                    "ObjectType = " + ObjectType + Environment.NewLine +
                                    "ObjectName = " + ObjectInfo.Name + Environment.NewLine +
                                    "ReportNo = " + RowView["ReportNo"]);
                            else continue;
                        }
                        // The byte is converted to the enum by value, so a stored 1 becomes the
                        // member whose value is 1.
                        Right.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];
                        ReportRights.Add(Right);
                    }
                }
            }
            catch (Exception e1)
            {
                // Any failure, including an unresolved report, empties the list before the
                // exception is rethrown, so callers never see a partly filled list.
                ClearReportRights();
                throw e1;
            }
        }

        /// <summary>
        /// Same steps as LoadDataObjectReportRights, except that rows resolve against
        /// Reports.RelationedReports and produce related-report rights.
        /// </summary>
        protected virtual void LoadDataObjectRelationedReportRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                ClearRelationedReportRights();
                using (DataTable Table = DynamicLoader.LoadDataObjectRelationedReportRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    CompanyInfo != null ? CompanyInfo.No : 0,
                    PeriodInfo != null ? PeriodInfo.No : 0,
                    (ObjectInfo as IProjectContainer).ProjectInfo.No, ObjectType, ObjectInfo.No))
                {
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CDataObjectRelationedReportRightInfo Right = new CDataObjectRelationedReportRightInfo();
                        Right.ReportInfo = Reports.RelationedReports.GetByNo((int)RowView["ReportNo"]);
                        if (Right.ReportInfo == null)
                        {
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(
                                    "Veri nesne bağlantılı rapor hakkına ait bağlantılı rapor bulunamadı !" + Environment.NewLine +
                                    GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                    "GroupName = " + GroupInfo.Name + Environment.NewLine +
                                    "ObjectType = " + ObjectType + Environment.NewLine +
                                    "ObjectName = " + ObjectInfo.Name + Environment.NewLine +
                                    "ReportNo = " + RowView["ReportNo"]);
                            else continue;
                        }
                        Right.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];
                        RelationedReportRights.Add(Right);
                    }
                }
            }
            catch (Exception e1)
            {
                ClearRelationedReportRights();
                throw e1;
            }
        }

        /// <summary>
        /// Same steps as LoadDataObjectReportRights, except that report numbers resolve against
        /// UserReports.Reports instead of Reports.
        /// </summary>
        protected virtual void LoadDataObjectUserReportRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                ClearUserReportRights();
                using (DataTable Table = DynamicLoader.LoadDataObjectUserReportRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    CompanyInfo != null ? CompanyInfo.No : 0,
                    PeriodInfo != null ? PeriodInfo.No : 0,
                    (ObjectInfo as IProjectContainer).ProjectInfo.No, ObjectType, ObjectInfo.No))
                {
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CDataObjectReportRightInfo Right = new CDataObjectReportRightInfo();
                        Right.ReportInfo = UserReports.Reports.GetByNo((int)RowView["ReportNo"]);
                        if (Right.ReportInfo == null)
                        {
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(
                                "Veri nesne kullanıcı rapor hakkına ait kullanıcı raporu bulunamadı !" + Environment.NewLine +
                                GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                "GroupName = " + GroupInfo.Name + Environment.NewLine +
                                "ObjectType = " + ObjectType + Environment.NewLine +
                                "ObjectName = " + ObjectInfo.Name + Environment.NewLine +
                                "ReportNo = " + RowView["ReportNo"]);
                            else continue;
                        }
                        Right.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];
                        UserReportRights.Add(Right);
                    }
                }
            }
            catch (Exception e1)
            {
                ClearUserReportRights();
                throw e1;
            }
        }

        /// <summary>
        /// Same steps as LoadDataObjectRelationedReportRights, except that report numbers resolve
        /// against UserReports.RelationedReports.
        /// </summary>
        protected virtual void LoadDataObjectRelationedUserReportRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                ClearRelationedUserReportRights();
                using (DataTable Table = DynamicLoader.LoadDataObjectRelationedUserReportRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    CompanyInfo != null ? CompanyInfo.No : 0,
                    PeriodInfo != null ? PeriodInfo.No : 0,
                    (ObjectInfo as IProjectContainer).ProjectInfo.No, ObjectType, ObjectInfo.No))
                {
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CDataObjectRelationedReportRightInfo Right = new CDataObjectRelationedReportRightInfo();
                        Right.ReportInfo = UserReports.RelationedReports.GetByNo((int)RowView["ReportNo"]);
                        if (Right.ReportInfo == null)
                        {
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(
                                "Veri nesne bağlantılı kullanıcı rapor hakkına ait bağlantılı kullanıcı raporu bulunamadı !" + Environment.NewLine +
                                GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                "GroupName = " + GroupInfo.Name + Environment.NewLine +
                                "ObjectType = " + ObjectType + Environment.NewLine +
                                "ObjectName = " + ObjectInfo.Name + Environment.NewLine +
                                "ReportNo = " + RowView["ReportNo"]);
                            else continue;
                        }
                        Right.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];
                        RelationedUserReportRights.Add(Right);
                    }
                }
            }
            catch (Exception e1)
            {
                // Same cleanup and rethrow as the other loaders, so this list is empty after a
                // failed load.
                ClearRelationedUserReportRights();
                throw e1;
            }
        }

        #endregion

        /// <summary>
        /// Empties all four lists. Each Clear method reads its property, so a list that did not
        /// exist yet is created here before being emptied.
        /// </summary>
        public virtual void Clear()
        {
            ClearReportRights();
            ClearRelationedReportRights();
            ClearUserReportRights();
            ClearRelationedUserReportRights();
        }

        public void ClearReportRights()
        {
            ReportRights.Clear();
        }

        public void ClearRelationedReportRights()
        {
            RelationedReportRights.Clear();
        }

        public void ClearUserReportRights()
        {
            UserReportRights.Clear();
        }

        public void ClearRelationedUserReportRights()
        {
            RelationedUserReportRights.Clear();
        }
    }
}
