/*
 * Reads project metadata (reports, companies, periods, users, groups and the many rights tables)
 * from a database reached through an ADO.NET provider factory, and returns each result as a
 * DataTable or, for stored report bodies, as a byte array. The constructor builds one connection
 * and one data adapter that every call shares. Each query method puts together a table name, a
 * column list, a filter and a sort, then passes them through Load or ExecuteScalar to
 * CNativeProjectLoaderHelper, which assembles the SELECT, opens the connection and fills a new
 * table. Group membership is the one place with extra logic: LoadUserGroupUsers widens a user's
 * direct groups with every nested sub-group by repeated queries.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Framework.Data;

namespace Framework.Project.Info.Loader.Native
{

    #region CNativeDynamicProjectLoader

    /// <summary>
    /// CNativeDynamicProjectLoader のクラス定義です。
    /// </summary>
    public class CNativeDynamicProjectLoader : CDynamicProjectLoaderBase
    {

        /// <summary>
        /// Provider factory picked from the configured data provider; it creates the connection,
        /// adapter and command below, and callers can read it through ProviderFactory.
        /// </summary>
        protected DbProviderFactory FProviderFactory = null;
        /// <summary>
        /// The single connection shared by every Load and ExecuteScalar call. It is created closed;
        /// the helper opens it on each call and closes it afterwards unless the data source is
        /// Access.
        /// </summary>
        protected DbConnection FConnection = null;
        /// <summary>
        /// Shared adapter whose SelectCommand text is overwritten by every load, so two loads must
        /// not run on it at the same moment; the helper serialises them by locking the connection.
        /// </summary>
        protected DbDataAdapter FDataAdapter = null;

        public CNativeDynamicProjectLoader(CNativeDynamicProjectLoaderConfiguration Configuration)
            : base()
        {
            // Debug.Assert is checked only in debug builds; in other builds a null Configuration
            // fails at the dereference two lines below with a NullReferenceException.
            System.Diagnostics.Debug.Assert(Configuration != null);
            // FConfiguration belongs to the base class; the typed Configuration property casts it
            // back to this configuration type.
            this.FConfiguration = Configuration;

            FProviderFactory = CDbConnectionProvider.GetDbProviderFactory(Configuration.ConnectionInfo.DataProvider);
            FConnection = FProviderFactory.CreateConnection();
            FConnection.ConnectionString = Configuration.ConnectionInfo.ConnectionString;
            FDataAdapter = FProviderFactory.CreateDataAdapter();
            // The adapter gets its own command bound to the shared connection; only its
            // CommandText changes per query, and the helper sets it just before Fill.
            FDataAdapter.SelectCommand = FProviderFactory.CreateCommand();
            FDataAdapter.SelectCommand.Connection = FConnection;
        }

        /// <summary>
        /// The as cast yields null if FConfiguration holds some other type; this constructor stores
        /// the object it was given.
        /// </summary>
        public CNativeDynamicProjectLoaderConfiguration Configuration
        {
            get
            {
                return this.FConfiguration as CNativeDynamicProjectLoaderConfiguration;
            }
        }

        public DbProviderFactory ProviderFactory
        {
            get
            {
                return FProviderFactory;
            }
        }


        public DbConnection Connection
        {
            get
            {
                return FConnection;
            }
        }

        public DbDataAdapter DataAdapter
        {
            get
            {
                return FDataAdapter;
            }
        }

        #region メソッド

        #region Load

        /// <summary>
        /// Runs SELECT Fields FROM TableName, with WHERE Filter and ORDER BY Sort added only when
        /// those are non-empty, and an empty Fields means *. For example Load("Companies",
        /// "CompanyNo, CompanyName", "ProjectNo = 5", "SeqNo") runs SELECT CompanyNo, CompanyName
        /// FROM Companies WHERE ProjectNo = 5 ORDER BY SeqNo. Filter and Sort are pasted into the
        /// statement exactly as written.
        /// </summary>
        public DataTable Load(string TableName, string Fields, string Filter, string Sort)
        {
            // Wall-clock start time; the finally block adds the elapsed time to TotalLoadDuration
            // whether the query succeeds or throws.
            DateTime LoadStartDateTime = System.DateTime.Now;
            try
            {
                // For the Access data source the connection is left open between calls.
                // For every other source it is closed after each load.
                return CNativeProjectLoaderHelper.Load(this.Connection, this.DataAdapter, TableName, Fields, Filter, Sort, (this.Configuration.ConnectionInfo.DataSource != CDataSourceType.Access));
            }
            finally
            {
                this.TotalLoadDuration += System.DateTime.Now - LoadStartDateTime;
            }
        }

        /// <summary>
        /// The shorter overloads fill the missing arguments with empty strings, which the helper
        /// reads as no sort, no filter and all columns.
        /// </summary>
        public DataTable Load(string TableName, string Fields, string Filter)
        {
            return Load(TableName, Fields, Filter, "");
        }

        public DataTable Load(string TableName, string Fields)
        {
            return Load(TableName, Fields, "");
        }

        public DataTable Load(string TableName)
        {
            return Load(TableName, "");
        }

        /// <summary>
        /// Returns the value of SELECT Field FROM TableName WHERE Filter and follows the same
        /// Access rule for keeping the connection open; unlike Load, its time is not added to
        /// TotalLoadDuration.
        /// </summary>
        public object ExecuteScalar(string TableName, string Field, string Filter)
        {
            return CNativeProjectLoaderHelper.ExecuteScalar(this.Connection, TableName, Field, Filter, (this.Configuration.ConnectionInfo.DataSource != CDataSourceType.Access));
        }
        #endregion

        #region プロジェクト

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserReports(int ProjectNo)
        {
            // The column list leaves out the Report column; LoadUserReport reads that value
            // separately, as a byte array for one report.
            return Load("UserReports", "RowAddDateTime, RowEditDateTime, ProjectNo, ReportNo, ReportName, Caption, Explanation, GroupNo, ReportType, LibraryNo, ClassName, WebLibraryNo, WebClassName, ClientLibraryNo, ClientClassName, ServerLibraryNo, ServerClassName, EnforceConstraints, FilterPartNo, SkipFilterPart", "ProjectNo = " + ProjectNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override byte[] LoadUserReport(int ProjectNo, int ReportNo)
        {
            // Because of the as cast, any result that is not a byte[], DBNull.Value included,
            // comes back as null, so callers must handle a null report.
            return ExecuteScalar("UserReports", "Report", "ProjectNo = " + ProjectNo + " AND ReportNo = " + ReportNo) as byte[];
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserReportDataObjects(int ProjectNo, int ReportNo)
        {
            // An empty field list loads every column of the table.
            return Load("UserReportDataObjects", "", "ProjectNo = " + ProjectNo + " AND ReportNo = " + ReportNo, "ReportNo, SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserReportDataObjectFields(int ProjectNo, int ReportNo)
        {
            return Load("UserReportDataObjectFields", "", "ProjectNo = " + ProjectNo + " AND ReportNo = " + ReportNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadParentUserReportDataObjectFieldRelations(int ProjectNo, int ReportNo)
        {
            return Load("ParentUserReportDataObjectFieldRelations", "", "ProjectNo = " + ProjectNo + " AND ReportNo = " + ReportNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserReportParameters(int ProjectNo, int ReportNo)
        {
            return Load("UserReportParameters", "", "ProjectNo = " + ProjectNo + " AND ReportNo = " + ReportNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserReportGroups(int ProjectNo)
        {
            return Load("UserReportGroups", "", "ProjectNo = " + ProjectNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            // The enum is cast to byte so that its number, not its name, goes into the filter;
            // concatenating an enum directly would insert the member name.
            return Load("DataObjectUserReports", "RowAddDateTime, RowEditDateTime, ProjectNo, ObjectType, ObjectNo, ReportNo, ReportName, Caption, Explanation, ReportType, LibraryNo, ClassName, WebLibraryNo, WebClassName, ClientLibraryNo, ClientClassName, ServerLibraryNo, ServerClassName", "ProjectNo = " + ProjectNo + " AND ObjectType = " + (byte)ObjectType + " AND ObjectNo = " + ObjectNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override byte[] LoadDataObjectUserReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo)
        {
            // Same filter as LoadDataObjectUserReports plus ReportNo, reading only the Report
            // column of the matching row; results that are not byte[] come back as null.
            return ExecuteScalar("DataObjectUserReports", "Report", "ProjectNo = " + ProjectNo + " AND ObjectType = " + (byte)ObjectType + " AND ObjectNo = " + ObjectNo + " AND ReportNo = " + ReportNo) as byte[];
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectRelationedUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            return Load("DataObjectRelationedUserReports", "", "ProjectNo = " + ProjectNo + " AND ObjectType = " + (byte)ObjectType + " AND ObjectNo = " + ObjectNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectRelationedUserReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            return Load("DataObjectRelationedUserReportFieldRelations", "", "ProjectNo = " + ProjectNo + " AND ObjectType = " + (byte)ObjectType + " AND ObjectNo = " + ObjectNo, "ReportNo, SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadCompanies(int ProjectNo)
        {
            // Only the number and name are loaded for the list; LoadCompany returns every column
            // of one company.
            return Load("Companies", "CompanyNo, CompanyName", "ProjectNo = " + ProjectNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadCompany(int ProjectNo, int CompanyNo)
        {
            // Three-argument Load: all columns, and no ORDER BY.
            return Load("Companies", "", "ProjectNo = " + ProjectNo + " AND CompanyNo = " + CompanyNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPeriods(int ProjectNo)
        {
            // Periods of every company in the project, grouped by CompanyNo and ordered by SeqNo
            // within each company.
            return Load("Periods", "", "ProjectNo = " + ProjectNo, "CompanyNo, SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPeriod(int ProjectNo, int CompanyNo, int PeriodNo)
        {
            return Load("Periods", "", "ProjectNo = " + ProjectNo + " AND CompanyNo = " + CompanyNo + " AND PeriodNo = " + PeriodNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUsers(int ProjectNo)
        {
            // List query without a sort, so row order is whatever the database returns.
            return Load("Users", "UserNo, UserName", "ProjectNo = " + ProjectNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUser(int ProjectNo, int UserNo)
        {
            DataTable Result;
            Result = Load("Users", "", "ProjectNo = " + ProjectNo + " AND UserNo = " + UserNo);
            // Drops the Password column before returning, so the caller never receives it.
            // DataColumnCollection.Remove throws ArgumentException when no column has that name,
            // so the Users table must contain one.
            Result.Columns.Remove("Password");
            return Result;
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserGroupUsers(int ProjectNo, int UserNo)
        {
            DataTable Result;
            // Direct memberships of the user, sorted by SeqNo.
            Result = Load("UserGroupUsers", "", "ProjectNo = " + ProjectNo + " AND UserNo = " + UserNo, "SeqNo");
            // Result is passed both as the accumulated table and as the first batch to expand, so
            // nested groups are appended to it as extra rows after the direct ones.
            LoadUserGroupGroups(ProjectNo, UserNo, Result, Result);
            return Result;
        }

        /// <summary>
        /// グループ番号をカンマ区切りの文字列で取得します。
        /// </summary>
        public string GetGroupNumbers(int[] GroupNumbers)
        {
            // Joins the numbers with ", ", so {3, 7, 9} gives "3, 7, 9" and an empty array gives
            // an empty string. The emptiness test works as the separator check because no int
            // formats to an empty string.
            string Result = "";
            foreach (int GroupNo in GroupNumbers)
            {
                if (!string.IsNullOrEmpty(Result))
                    Result += ", ";
                Result += GroupNo;
            }
            return Result;
        }

        /// <summary>
        /// Loads the nesting rows of the given parent groups; they carry the SubGroupNo and
        /// Preferred values read below. An empty array would produce IN (), so the recursive method
        /// below calls this only with at least one number.
        /// </summary>
        public DataTable LoadUserGroupGroups(int ProjectNo, int[] GroupNumbers)
        {
            return Load("UserGroupGroups", "", "ProjectNo = " + ProjectNo + " AND GroupNo IN (" + GetGroupNumbers(GroupNumbers) + ")");
        }

        /// <summary>
        /// Expands group nesting level by level. NewGroups holds the groups found on the previous
        /// level, and their UserGroupGroups rows give the sub-groups. Each sub-group not yet in
        /// AllGroups is added to it as a membership row for this user and becomes part of the next
        /// level. A sub-group already present is skipped, so cycles end: with links 1→2, 2→3, 3→1
        /// and a user in group 1, level one adds 2, level two adds 3, and level three finds 1
        /// already present and stops.
        /// </summary>
        public void LoadUserGroupGroups(int ProjectNo, int UserNo, DataTable AllGroups, DataTable NewGroups)
        {
            // Distinct GroupNo values of the incoming rows; the (int) unboxing requires the column
            // to hold Int32 values and fails on DBNull.
            List<int> NewGroupNumbers = new List<int>();
            foreach (DataRowView NewGroup in NewGroups.DefaultView)
            {
                if (!NewGroupNumbers.Contains((int)NewGroup["GroupNo"]))
                    NewGroupNumbers.Add((int)NewGroup["GroupNo"]);
            }
            // No groups on this level means nothing more to expand; this check also keeps the IN
            // list from being empty.
            if (NewGroupNumbers.Count == 0)
                return;
            DataTable SubGroups = LoadUserGroupGroups(ProjectNo, NewGroupNumbers.ToArray());
            // The list is reused to collect the sub-groups that are new on this level.
            NewGroupNumbers.Clear();
            foreach (DataRowView SubGroup in SubGroups.DefaultView)
            {
                // Select runs against AllGroups, which already includes rows added earlier in this
                // loop, so a sub-group listed twice in one batch is added only once.
                DataRow[] Rows = AllGroups.Select("GroupNo = " + SubGroup["SubGroupNo"]);
                if (Rows == null || Rows.Length == 0)
                {
                    NewGroupNumbers.Add((int)SubGroup["SubGroupNo"]);
                    // AddNew on the default view followed by EndEdit commits the row to AllGroups;
                    // columns not set here keep their column defaults.
                    DataRowView NewRow = AllGroups.DefaultView.AddNew();
                    NewRow["ProjectNo"] = ProjectNo;
                    NewRow["UserNo"] = UserNo;
                    NewRow["GroupNo"] = SubGroup["SubGroupNo"];
                    NewRow["Preferred"] = SubGroup["Preferred"];
                    NewRow.EndEdit();
                }
            }
            // The recursive call passes the UserGroupGroups rows of the groups just added. Their
            // GroupNo column holds exactly those new groups that have sub-groups, so the next
            // level expands them, and groups without sub-group rows contribute nothing and end the
            // recursion.
            if (NewGroupNumbers.Count != 0)
                LoadUserGroupGroups(ProjectNo, UserNo, AllGroups, LoadUserGroupGroups(ProjectNo, NewGroupNumbers.ToArray()));
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserRoles(int ProjectNo, int UserNo)
        {
            return Load("UserRoles", "", "ProjectNo = " + ProjectNo + " AND UserNo = " + UserNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserGroups(int ProjectNo)
        {
            // User groups of the project ordered by SeqNo; no nesting is expanded here, unlike
            // LoadUserGroupUsers.
            return Load("UserGroups", "", "ProjectNo = " + ProjectNo, "SeqNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserGroupRoles(int ProjectNo, int GroupNo)
        {
            return Load("UserGroupRoles", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadCompanyRights(int ProjectNo, int GroupNo)
        {
            // Each rights table is filtered by project and group. The sort column, here and in the
            // methods that follow, only orders the rows, and methods that pass no sort leave the
            // order to the database.
            return Load("CompanyRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo, "CompanyNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPeriodRights(int ProjectNo, int GroupNo)
        {
            return Load("PeriodRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo, "CompanyNo, PeriodNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadCommandRights(int ProjectNo, int GroupNo)
        {
            return Load("CommandRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo, "CommandNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadReportRights(int ProjectNo, int GroupNo)
        {
            return Load("ReportRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo, "ReportNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadUserReportRights(int ProjectNo, int GroupNo)
        {
            return Load("UserReportRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo, "ReportNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPartRights(int ProjectNo, int GroupNo)
        {
            return Load("PartRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo, "PartNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPartTableRights(int ProjectNo, int GroupNo, int PartNo)
        {
            // Part-level rights add PartNo to the project and group filter.
            return Load("PartTableRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND PartNo = " + PartNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPartFieldRights(int ProjectNo, int GroupNo, int PartNo)
        {
            return Load("PartFieldRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND PartNo = " + PartNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPartFormRights(int ProjectNo, int GroupNo, int PartNo)
        {
            return Load("PartFormRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND PartNo = " + PartNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPartFormButtonRights(int ProjectNo, int GroupNo, int PartNo)
        {
            return Load("PartFormButtonRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND PartNo = " + PartNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPartCommandRights(int ProjectNo, int GroupNo, int PartNo)
        {
            return Load("PartCommandRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND PartNo = " + PartNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPartManagerRights(int ProjectNo, int GroupNo)
        {
            return Load("PartManagerRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo, "ManagerNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadPartManagerCommandRights(int ProjectNo, int GroupNo, int ManagerNo)
        {
            return Load("PartManagerCommandRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND ManagerNo = " + ManagerNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectRights(int ProjectNo, int GroupNo, CReportableObjectType ObjectType)
        {
            // The (int) cast here and the (byte) cast in the report queries both write the enum's
            // number into the filter text.
            return Load("DataObjectRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND ObjectType = " + (int)ObjectType, "ObjectNo");
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectFieldRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            // The data-object rights queries filter on all seven key values, and a row is returned
            // only when every one matches.
            return Load("DataObjectFieldRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND CompanyNo = " + CompanyNo + " AND PeriodNo = " + PeriodNo + " AND ObjectProjectNo = " + ObjectProjectNo + " AND ObjectType = " + (int)ObjectType + " AND ObjectNo = " + ObjectNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            return Load("DataObjectReportRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND CompanyNo = " + CompanyNo + " AND PeriodNo = " + PeriodNo + " AND ObjectProjectNo = " + ObjectProjectNo + " AND ObjectType = " + (int)ObjectType + " AND ObjectNo = " + ObjectNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectRelationedReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            return Load("DataObjectRelationedReportRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND CompanyNo = " + CompanyNo + " AND PeriodNo = " + PeriodNo + " AND ObjectProjectNo = " + ObjectProjectNo + " AND ObjectType = " + (int)ObjectType + " AND ObjectNo = " + ObjectNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            return Load("DataObjectUserReportRights", "", "ProjectNo = " + ProjectNo + " AND GroupNo = " + GroupNo + " AND CompanyNo = " + CompanyNo + " AND PeriodNo = " + PeriodNo + " AND ObjectProjectNo = " + ObjectProjectNo + " AND ObjectType = " + (int)ObjectType + " AND ObjectNo = " + ObjectNo);
        }

        /// <summary>
        /// DataSet に含まれる表を取得します。
        /// </summary>
        public override DataTable LoadDataObjectRelationedUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
        {
            // Same seven conditions as the methods above, written in a different order, which does
            // not change the result.
            return Load("DataObjectRelationedUserReportRights", "", "ProjectNo = " + ProjectNo + " AND CompanyNo = " + CompanyNo + " AND PeriodNo = " + PeriodNo + " AND ObjectProjectNo = " + ObjectProjectNo + " AND GroupNo = " + GroupNo + " AND ObjectType = " + (int)ObjectType + " AND ObjectNo = " + ObjectNo);
        }

        #endregion

        #endregion

    }
    #endregion

}
