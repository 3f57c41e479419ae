/*
 * Holds the per-session view of one project: the authentication result, the current user, company
 * and period, a dictionary of system values, and lists of companies, users, user groups, user
 * reports and report groups. Each list is created lazily on first access with one of the protected
 * Load handlers as its load callback, and each handler fetches a DataTable from the DynamicLoader
 * reached through ProjectInfo.Projects, passing ProjectInfo.No. Periods for all companies come
 * from one table: the first company's period list gets LoadPeriods, and later companies are given
 * that list's CallOnLoadItems. Every handler clears its list before filling it and clears it again
 * before rethrowing, so a failed load leaves that list empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Framework.Project.Info.Security;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// Numbered through ProjectInfo and loadable through Load, which fills the five lazily created
    /// lists.
    /// </summary>
    public class CDynamicProjectInfo : INumberedObject, ILoadableObject
    {
        /// <summary>
        /// Set through the Projects property or the two-argument constructor and not read elsewhere
        /// in this class.
        /// </summary>
        protected CDynamicProjectInfoList FProjects = null;
        protected CProjectInfo FProjectInfo = null;
        protected CCompanyInfoList FCompanies = null;
        protected CUserInfoList FUsers = null;
        protected CUserGroupInfoList FUserGroups = null;
        protected CReportInfoList FReports = null;
        protected CGroupInfoList FReportGroups = null;
        protected CDataObjectUserReportContainerList FDataObjectReports = null;
        /// <summary>
        /// Starts as UnSuccessfull, and Clear puts it back to that value.
        /// </summary>
        protected CAuthenticationResult FAuthenticationResult = CAuthenticationResult.UnSuccessfull;
        protected CUserInfo FUserInfo = null;
        protected CCompanyInfo FCompanyInfo = null;
        protected CPeriodInfo FPeriodInfo = null;
        /// <summary>
        /// Read by GetSystemValue and by the GetSystemValue script command.
        /// </summary>
        protected Dictionary<string, object> FSystemValues = null;

        /// <summary>
        /// CompanyInfo must exist before PeriodInfo is built, because the current period is bound
        /// to the current company.
        /// </summary>
        public CDynamicProjectInfo() : base()
        {
            FUserInfo = new CUserInfo(this);
            FCompanyInfo = new CCompanyInfo(this);
            FPeriodInfo = new CPeriodInfo(FCompanyInfo);
            FSystemValues = new Dictionary<string, object>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the current user, company and period objects
        /// exist before the project references are set.
        /// </summary>
        public CDynamicProjectInfo(CDynamicProjectInfoList Projects, CProjectInfo ProjectInfo) : this()
        {
            this.Projects = Projects;
            this.ProjectInfo = ProjectInfo;
        }

        public CDynamicProjectInfoList Projects
        {
            get { return FProjects; }
            set { FProjects = value; }
        }

        public CProjectInfo ProjectInfo
        {
            get { return FProjectInfo; }
            set { FProjectInfo = value; }
        }

        public int No
        {
            // Without a ProjectInfo the number reads as 0 and assignments are dropped.
            get { if (ProjectInfo != null) return ProjectInfo.No; else return 0; }
            set { if (ProjectInfo != null) ProjectInfo.No = value; }
        }

        public CDynamicProjectLoaderBase DynamicLoader
        {
            get
            {
                // Null when either link is missing; every Load handler then returns at once and
                // leaves its list as it was.
                if ((ProjectInfo != null) && (ProjectInfo.Projects != null)) return ProjectInfo.Projects.DynamicLoader;
                else return null;
            }
        }

        public CCompanyInfoList Companies
        {
            get
            {
                // Only creates the list and hands it LoadCompanies; no rows are read here.
                if (FCompanies == null) FCompanies = new CCompanyInfoList(LoadCompanies);
                return FCompanies;
            }
        }

        public CUserInfoList Users
        {
            get
            {
                if (FUsers == null) FUsers = new CUserInfoList(LoadUsers);
                return FUsers;
            }
        }

        public CUserGroupInfoList UserGroups
        {
            get
            {
                if (FUserGroups == null) FUserGroups = new CUserGroupInfoList(LoadUserGroups);
                return FUserGroups;
            }
        }

        public CReportInfoList Reports
        {
            get
            {
                if (FReports == null) FReports = new CReportInfoList(LoadUserReports);
                return FReports;
            }
        }

        public CGroupInfoList ReportGroups
        {
            get
            {
                if (FReportGroups == null) FReportGroups = new CGroupInfoList(LoadUserReportGroups);
                return FReportGroups;
            }
        }

        public CDataObjectUserReportContainerList DataObjectReports
        {
            get
            {
                // Unlike the other lists, this one receives the project object itself instead of a
                // load callback.
                if (FDataObjectReports == null) FDataObjectReports = new CDataObjectUserReportContainerList(this);
                return FDataObjectReports;
            }
        }

        public CAuthenticationResult AuthenticationResult
        {
            get { return FAuthenticationResult; }
            set { FAuthenticationResult = value; }
        }

        public CUserInfo UserInfo
        {
            get { return FUserInfo; }
        }

        public CCompanyInfo CompanyInfo
        {
            get { return FCompanyInfo; }
        }

        public CPeriodInfo PeriodInfo
        {
            get { return FPeriodInfo; }
        }

        public Dictionary<string, object> SystemValues
        {
            get { return FSystemValues; }
        }

        /// <summary>
        /// A missing key returns DefaultValue, but a key stored with a null value returns null, not
        /// the default; a null key makes the dictionary throw ArgumentNullException.
        /// </summary>
        public object GetSystemValue(string Key, object DefaultValue = null)
        {
            object LValue = null;
            if (SystemValues.TryGetValue(Key, out LValue)) return LValue;
            else return DefaultValue;
        }

		/// <summary>
		/// Matches the command name through CUtils.InvariantCompare against a fixed set of names,
		/// checks the parameter count and returns the CScriptHelper result as text; Found is set
		/// first and only cleared when no name matches.
		/// </summary>
		public string GetCustomCommandValue(CProjectInfo ProjectInfo, CGetCustomCommandValueEventArgs e)
		{
			e.Found = true;
			if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetUserNo"))
			{
				e.CommandInfo.CheckParameterCount(0);
				return CScriptHelper.Default.GetUserNo(this).ToString();
			}
			else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetUserName"))
			{
				e.CommandInfo.CheckParameterCount(0);
				// The user name is wrapped in double quotes, while the numeric and other results
				// are returned bare.
				return "\"" + CScriptHelper.Default.GetUserName(this) + "\"";
			}
			else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetCompanyNo"))
			{
				e.CommandInfo.CheckParameterCount(0);
				return CScriptHelper.Default.GetCompanyNo(this).ToString();
			}
			else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetPeriodNo"))
			{
				e.CommandInfo.CheckParameterCount(0);
				return CScriptHelper.Default.GetPeriodNo(this).ToString();
			}
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetSystemValue"))
            {
                // One or two parameters are allowed; with one, for example GetSystemValue("X"),
                // null is passed as the default value.
                e.CommandInfo.CheckParameterCount(1, 2);
                return CScriptHelper.Default.GetSystemValue(this, e.CommandInfo.Parameters[0], (e.CommandInfo.Parameters.Count == 2 ? e.CommandInfo.Parameters[1] : null)).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "HasRole"))
            {
                e.CommandInfo.CheckParameterCount(1);
                return CScriptHelper.Default.HasRole(this, e.CommandInfo.Parameters[0]).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetSpecialRight"))
            {
                e.CommandInfo.CheckParameterCount(1);
                return CScriptHelper.Default.GetSpecialRight(this, e.CommandInfo.Parameters[0]).ToString();
            }
            else
            {
                // Unknown commands return an empty string with Found false.
                e.Found = false;
                return "";
            }
        }

		public CReportInfo GetReportInfo(CReportKind ReportKind, int ReportNo)
		{
			// Project reports come from the static ProjectInfo.Reports; any other kind is looked
			// up in this object's user reports, which may trigger their lazy load.
			if (ReportKind == CReportKind.Project) return ProjectInfo.Reports.GetByNo(ReportNo);
			else return Reports.GetByNo(ReportNo);
		}

        /// <summary>
        /// Periods are not loaded here; they load through the first company's period list.
        /// LoadUserReports resolves each nonzero GroupNo through ReportGroups, so those groups must
        /// be in that list by the time report rows are read.
        /// </summary>
        public void Load()
        {
            Companies.Load();
            Users.Load();
            UserGroups.Load();
            Reports.Load();
            ReportGroups.Load();
        }

        protected void LoadCompanies(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                // Also clears the periods of the companies already in the list.
                ClearCompanies();
                CCompanyInfo LCompanyInfo = null;
                using (DataTable LTable = DynamicLoader.LoadCompanies(ProjectInfo.No))
                {
                    foreach (DataRowView LRow in LTable.DefaultView)
                    {
                        CCompanyInfo LCompany = new CCompanyInfo(this);
                        LCompany.LoadFromRow(LRow);
                        Companies.Add(LCompany);
                        // The first company in the table owns period loading for all companies.
                        if (LCompanyInfo == null)
                        {
                            LCompanyInfo = LCompany;
                            LCompany.Periods.OnLoadItems = LoadPeriods;
                        }
                        else
                        {
                            // Every later company is given the first company's CallOnLoadItems,
                            // because LoadPeriods fills all companies from one table.
                            LCompany.Periods.OwnerCallOnLoadItems = LCompanyInfo.Periods.CallOnLoadItems;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                // Drops companies added before the failure so no partial list remains.
                ClearCompanies();
                throw E;
            }
        }

        protected void LoadPeriods(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                // Empties the period list of every known company, since the table below holds
                // periods for all of them.
                ClearPeriods();
                using (DataTable LTable = DynamicLoader.LoadPeriods(ProjectInfo.No))
                {
                    foreach (DataRowView LRow in LTable.DefaultView)
                    {
                        // Goes through Companies, so the company list is created if needed; the
                        // cast requires CompanyNo to be stored as an int.
                        CCompanyInfo LCompanyInfo = Companies.GetByNo((int)LRow["CompanyNo"]);
                        if (LCompanyInfo == null)
                        {
                            // A period whose CompanyNo matches no loaded company aborts the whole
                            // load; the catch below then clears periods already added.
                            throw new CProjectException("Döneme ait firma bulunamadı !" + Environment.NewLine +
                                ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                "CompanyNo = " + LRow["CompanyNo"] + Environment.NewLine +
                                "PeriodNo = " + LRow["PeriodNo"]);
                        }
                        // Each period is owned by the company found for its row.
                        CPeriodInfo LPeriodInfo = new CPeriodInfo(LCompanyInfo);
                        LPeriodInfo.LoadFromRow(LRow);
                        LCompanyInfo.Periods.Add(LPeriodInfo);
                    }
                }
            }
            catch (Exception E)
            {
                ClearPeriods();
                throw E;
            }
        }

        protected void LoadUsers(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                ClearUsers();
                using (DataTable LTable = DynamicLoader.LoadUsers(ProjectInfo.No))
                {
                    foreach (DataRowView LRow in LTable.DefaultView)
                    {
                        CUserInfo LUserInfo = new CUserInfo(this);
                        // Only number and name are taken from the row, by direct cast, so the
                        // columns must hold int and string values.
                        LUserInfo.No = (int)LRow["UserNo"];
                        LUserInfo.Name = (string)LRow["UserName"];
                        Users.Add(LUserInfo);
                    }
                }
            }
            catch (Exception E)
            {
                ClearUsers();
                throw E;
            }
        }

        protected void LoadUserGroups(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                ClearUserGroups();
                using (DataTable LTable = DynamicLoader.LoadUserGroups(ProjectInfo.No))
                {
                    foreach (DataRowView LRow in LTable.DefaultView)
                    {
                        CUserGroupInfo LUserGroupInfo = new CUserGroupInfo(this);
                        LUserGroupInfo.LoadFromRow(LRow);
                        UserGroups.Add(LUserGroupInfo);
                    }
                }
            }
            catch (Exception E)
            {
                ClearUserGroups();
                throw E;
            }
        }

        protected void LoadUserReports(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                ClearReports();
                using (DataTable LTable = DynamicLoader.LoadUserReports(ProjectInfo.No))
                {
                    foreach (DataRowView LRow in LTable.DefaultView)
                    {
                        CReportInfo LReportInfo = new CReportInfo();
                        LReportInfo.ProjectInfo = ProjectInfo;
                        LReportInfo.UserReport = true;

                        // A GroupNo of 0 means the report has no group; any other value must
                        // resolve to a loaded report group or the load fails.
                        if ((int)LRow["GroupNo"] != 0)
                        {
                            LReportInfo.GroupInfo = ReportGroups.GetByNo((int)LRow["GroupNo"]);
                            if (LReportInfo.GroupInfo == null)
                            {
                                throw new CProjectException("Rapora ait grup bulunamadı !" + Environment.NewLine +
                                    ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                    "UserReport = " + LReportInfo.UserReport + Environment.NewLine +
                                    "ReportName = " + LReportInfo.Name + Environment.NewLine +
                                    "GroupNo = " + LRow["GroupNo"]);
                            }
                        }
                        // Group and project are set before LoadFromRow reads the remaining
                        // columns.
                        LReportInfo.LoadFromRow(LRow);
                        Reports.Add(LReportInfo);
                    }
                }
            }
            catch (Exception E)
            {
                ClearReports();
                throw E;
            }
        }

        protected void LoadUserReportGroups(object Sender, EventArgs e)
        {
            if (DynamicLoader == null) return;
            try
            {
                ClearReportGroups();
                using (DataTable LTable = DynamicLoader.LoadUserReportGroups(ProjectInfo.No))
                {
                    foreach (DataRowView LRow in LTable.DefaultView)
                    {
                        CGroupInfo LGroupInfo = new CGroupInfo();
                        // The owning list is set before LoadFromRow, so each group knows its list
                        // while it loads.
                        LGroupInfo.Groups = ReportGroups;
                        LGroupInfo.LoadFromRow(LRow);
                        ReportGroups.Add(LGroupInfo);
                    }
                }
                // Runs only after every row has been added, so PrepareGroups sees the complete
                // group list.
                CProjectInfoHelper.PrepareGroups(ReportGroups, typeof(CReportInfo), "Kullanıcı");
            }
            catch (Exception E)
            {
                ClearReportGroups();
                throw E;
            }
        }

        /// <summary>
        /// Resets the authentication result, the current user, company and period, and every list
        /// that has been created; lists never accessed stay uncreated.
        /// </summary>
        public void Clear()
        {
            AuthenticationResult = CAuthenticationResult.UnSuccessfull;
            UserInfo.Clear();
            CompanyInfo.Clear();
            PeriodInfo.Clear();
            ClearReportGroups();
            ClearReports();
            ClearCompanies();
            ClearUsers();
            ClearUserGroups();
        }

        public void ClearReports()
        {
            if (FReports != null)
            {
                // Each report is cleared before the list itself is emptied.
                foreach (CReportInfo LInfo in FReports.List) LInfo.Clear();
                FReports.Clear();
            }
        }

        public void ClearReportGroups()
        {
            if (FReportGroups != null) FReportGroups.Clear();
        }

        public void ClearCompanies()
        {
            // Periods go first because ClearPeriods reaches them through the company list, which
            // is emptied next.
            ClearPeriods();
            if (FCompanies != null) FCompanies.Clear();
        }

        public void ClearPeriods()
        {
            // With no company list yet there are no periods to clear.
            if (FCompanies != null)
            {
                foreach (CCompanyInfo LInfo in FCompanies.List) LInfo.Periods.Clear();
            }
        }

        public void ClearUsers()
        {
            if (FUsers != null)
            {
                // Each user is cleared before the list itself is emptied.
                foreach (CUserInfo LInfo in FUsers.List) LInfo.Clear();
                FUsers.Clear();
            }
        }

        public void ClearUserGroups()
        {
            if (FUserGroups != null)
            {
                // Each group is cleared before the list itself is emptied.
                foreach (CUserGroupInfo LInfo in FUserGroups.List) LInfo.Clear();
                FUserGroups.Clear();
            }
        }
    }
}
