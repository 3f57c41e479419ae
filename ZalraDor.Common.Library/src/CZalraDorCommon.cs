/*
 * Static helper hub for a web-based ticket system. It exposes the running application, the current
 * page and the typed session object, along with session-held lookup lists that the Load methods
 * clear and refill. Nearly every data helper follows one pattern: open the adapter connection,
 * pick a table or view, build a field list and condition filter, call LoadDataObject, copy the
 * first row or every row into a result, then close the connection in a finally block. Write
 * helpers go through a server part form (NewRecord or LoadRecords, then SaveRecord). Lookups fall
 * back to 0, an empty string, null, false or 1 when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Web.Extension;
using Framework.Project.Web.Mvc.Html;
using Framework.Project.Web.Mvc;

namespace ZalraDor.Common.Library
{
    /// <summary>
    /// All members are static, so every field here is shared by all requests in the application
    /// domain; assigning one affects every user until the process restarts.
    /// </summary>
    public static class CZalraDorCommon
    {
        /// <summary>
        /// Used as a filter value by LoadUserDepartment, LoadTicketUser and LoadTicketActiveUser,
        /// restricting shared user tables to rows carrying this project number.
        /// </summary>
        public static int ProjectNo = 303;
        public static string VersionInfo = "1.4.2.160";

        public static string DatabaseName = "ZalraDor";

        #region General
        /// <summary>
        /// Resolved through CHttpApplication.Current on every access. Many helpers below take a
        /// parameter with the same name, which shadows this property inside them; those methods
        /// write CZalraDorCommon.ProjectAdapter in full when they mean this application-level
        /// adapter.
        /// </summary>
        public static CNativeProjectAdapter ProjectAdapter {
            get { return CHttpApplication.Current.ProjectAdapter; }
        }

        /// <summary>
        /// HttpContext.Current is null outside a request, so reading this there throws
        /// NullReferenceException. The cast throws InvalidCastException when the current handler is
        /// not a CPageBase.
        /// </summary>
        public static CPageBase ActivePage {
            get { return (CPageBase)HttpContext.Current.CurrentHandler; }
        }

        public static CHttpApplication Application {
            get { return CHttpApplication.Current; }
        }
        /// <summary>
        /// Uses "as", so this yields null when the application's session variables are not this
        /// subtype. Every list property below dereferences it and would then throw
        /// NullReferenceException.
        /// </summary>
        public static CZalraDorSessionVariables Session {
            get { return Application.SessionVariables as CZalraDorSessionVariables; }
        }
        /// <summary>
        /// Each list property reads through Session on every access, so it reflects whatever the
        /// Load helpers last cleared and refilled for the current session.
        /// </summary>
        public static List<CZalraDorDepartment> DepartmentList {
            get { return Session.DepartmentList; }
        }
        public static List<CZalraDorDepartment> UserDepartmentList {
            get { return Session.UserDepartmentList; }
        }
        public static List<CZalraDorStatus> StatusList {
            get { return Session.StatusList; }
        }
        public static List<CZalraDorPriority> PriorityList {
            get { return Session.PriorityList; }
        }
        public static List<CZalraDorTicketType> TicketTypeList {
            get { return Session.TicketTypeList; }
        }
        public static List<CZalraDorTicketUser> TicketUserList {
            get { return Session.TicketUserList; }
        }
        public static List<CZalraDorEMailQueue> EmailQueueList {
            get { return Session.EmailQueueList; }
        }
        public static Dictionary<string, string> TicketFlagList {
            get { return Session.TicketFlagList; }
        }
        /// <summary>
        /// Filled by LoadTicketActiveUser, which holds one entry per distinct full name together
        /// with a count of how many rows carried that name.
        /// </summary>
        public static List<CZalraDorActiveUser> TicketActiveUser { 
            get { return Session.TicketActiveUser; }
        }
        public static List<CZalraDorKnowledgeBase> TicketKnowledgeBaseList {
            get { return Session.TicketKnowledgeBaseList; }
        }
        public static List<CZalraDorNews> TicketNewsList {
            get { return Session.TicketNewsList; }
        }
        public static List<CZalraDorDwnAttachments> TicketDownloadList {
            get { return Session.TicketDownloadList; }
        }
        /// <summary>
        /// Output and startup switches kept as static fields, so they act application-wide rather
        /// than per request.
        /// </summary>
        public static bool HtmlIsMinify = false;
        public static bool JsIsMinify = false;
        public static bool CssIsMinify = false;
        public static bool IsDeleteResourceFileWhenStart = true;
        public static HtmlVersion HtmlVersion = HtmlVersion.XHtml_v1;
        public static CDatabaseType DatabaseType = CDatabaseType.MSSqlServer;
        /// <summary>
        /// Connection descriptors start as null; none of the helpers in this class assigns them.
        /// </summary>
        public static CDbServerConnectionInfo ServerConnectionInfo = null;
        public static CDbConnectionInfo ConnectionInfo = null;
        public static CDbConnectionInfo LoaderConnectionInfo = null;
        public static CDbConnectionInfo DynamicLoaderConnectionInfo = null;
        public static bool IsRequiredAuthentication = true;
        #endregion
        #region Tickets - Helper Methods
        /// <summary>
        /// Produces a ticket number that no Tickets row uses yet. Settings are read once; the loop
        /// then builds a candidate in the configured style and stops only when ExistNewTicketNo
        /// finds no row with that TicketId. Every pass costs at least one query, and the sequential
        /// style costs two because the maximum is re-read each time.
        /// </summary>
        public static string GetNewTicketNo() {
            string TicketID = "";
            CZalraDorSettings Settings = GetTicketSettings(ProjectAdapter);
            var RndGenerator = CHttpApplication.RandomGenerator;
            bool Taken = true;
            int Skipped = 0;
            // Taken starts true so the body runs at least once.
            while (Taken) {
                if (Settings.TicketIDType == CZalraDorIdType.Random) {
                    // Random style: a three-length character string from GenerateBigCharString, a
                    // dash, then the value of GenerateNumber(6). A collision simply draws a new
                    // pair on the next pass.
                    var CharResult = RndGenerator.GenerateBigCharString(3);
                    var NumberResult = RndGenerator.GenerateNumber(6);
                    TicketID = CharResult + "-" + NumberResult;
                } else if (Settings.TicketIDType == CZalraDorIdType.Sequential) {
                    // The maximum is re-read on every pass, so a ticket inserted by someone else
                    // between passes moves the candidate forward as well. GetMaxTicketIntId
                    // returns 1 when its view yields no row, so the first candidate is then "2".
                    var CurrentMaximum = GetMaxTicketIntId(ProjectAdapter);
                    // Postfix increment: Skipped adds 0 on the first pass, then 1, then 2. For
                    // example, with a maximum of 41 on both reads, the candidates are "42" and
                    // then "43".
                    TicketID = Convert.ToString(CurrentMaximum + 1 + Skipped++);
                }
                // Only the absence of a matching row ends the loop; the candidate is returned
                // unchanged.
                if (!ExistNewTicketNo(ProjectAdapter, TicketID))
                    Taken = false;
            }
            return TicketID;
        }
        /// <summary>
        /// Returns true when at least one Tickets row has exactly this TicketId. Only the TicketId
        /// column is requested. The single Equal item makes the Or operator irrelevant.
        /// </summary>
        public static bool ExistNewTicketNo(CNativeProjectAdapter ProjectAdapter, string TicketNo) {
            bool result = false;
            // OpenConnection runs before the try, so a failed open never reaches the
            // CloseConnection in finally. Every helper in this class repeats this order.
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["Tickets"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["TicketId"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                // The root group and the condition item are created by passing Filter (and the
                // group) into the Create calls. That is how the equality test reaches
                // LoadDataObject; the returned locals are not needed afterwards.
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo TicketItem = CConditionItemInfo.Create(Filter, RootGroup, Table["TicketId"], CCompareOperator.Equal, TicketNo);
                DataTable tickets = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (tickets.DefaultView.Count > 0) result = true;
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        #endregion
        #region Users - Helper Methods
        /// <summary>
        /// Looks up RegisteredUsers rows whose EMail and Password both equal the given strings (And
        /// operator, two Equal items). It reports success if any row matches and fills FullName
        /// from the first such row. FullName stays empty on failure.
        /// </summary>
        public static bool RegisteredUserAuthenticate(CNativeProjectAdapter ProjectAdapter, string EMail, string Password, bool RememberMe, out string FullName) {
            bool result = false;
            FullName = "";
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["RegisteredUsers"];
                // This starts from the table's full field list, so all columns come back.
                // AddIfNotContains keeps EMail and Password from being listed twice if they are
                // already present.
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["RegisteredUsers"].Fields;
                Fields.AddIfNotContains(Table["EMail"]);
                Fields.AddIfNotContains(Table["Password"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo EMailItem = CConditionItemInfo.Create(Filter, RootGroup, Table["EMail"], CCompareOperator.Equal, EMail);
                CConditionItemInfo PassItem = CConditionItemInfo.Create(Filter, RootGroup, Table["Password"], CCompareOperator.Equal, Password);
                DataTable users = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (users.DefaultView.Count > 0) {
                    result = true;
                    // Rows[0] is the first row in load order; with duplicate e-mail/password
                    // pairs, any later matches are ignored.
                    FullName = Convert.ToString(users.Rows[0]["FullName"]);
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Returns the UserId of the first RegisteredUsers row whose EMail equals the argument, or
        /// 0 when none does; callers treat 0 as "no such user".
        /// </summary>
        public static int ExistUserEmailAddress(CNativeProjectAdapter ProjectAdapter, string Email) {
            int result = 0;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["RegisteredUsers"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["UserId"]);
                Fields.AddIfNotContains(Table["EMail"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo EMailItem = CConditionItemInfo.Create(Filter, RootGroup, Table["EMail"], CCompareOperator.Equal, Email);
                DataTable users = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (users.DefaultView.Count > 0) result = Convert.ToInt32(users.Rows[0]["UserId"]);
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Returns the stored Password column of the first user with this e-mail, or an empty
        /// string when no user matches.
        /// </summary>
        public static string GetUserPassword(CNativeProjectAdapter ProjectAdapter, string Email) {
            string result = "";
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["RegisteredUsers"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["UserId"]);
                Fields.AddIfNotContains(Table["EMail"]);
                Fields.AddIfNotContains(Table["Password"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo EMailItem = CConditionItemInfo.Create(Filter, RootGroup, Table["EMail"], CCompareOperator.Equal, Email);
                DataTable users = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (users.DefaultView.Count > 0) result = Convert.ToString(users.Rows[0]["Password"]);
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Inserts a RegisteredUsers record through the part's form layer, so the part's required
        /// filter items and default values are applied before the row is filled. It returns the
        /// UserId read back from the row after SaveRecord.
        /// </summary>
        public static int CreateUser(CNativeProjectAdapter ProjectAdapter, string FullName, string EMail, string Password = "") {
            int result = 0;
            string FName = FullName;
            ProjectAdapter.OpenConnection();
            try {
                var Part = ProjectAdapter.ProjectInfo.Parts["RegisteredUsers"];
                // The form is built on the application adapter through the class property, written
                // in full because the parameter shadows it. The using block disposes the form even
                // if saving throws.
                using (var Form = CServerPart.Create(CZalraDorCommon.ProjectAdapter, Part)) {
                    // This is called before NewRecord, so the initial filter and the default
                    // values are in place when the new row is created.
                    CProjectHelper.CreateRequiredFilterItemsAndDefaultValues(CZalraDorCommon.ProjectAdapter, Part.ProjectInfo, Part.MainTableInfo, Form.MainTable.Fields, Form.InitialFilter, Form.MainTable.DefaultValues);
                    Form.NewRecord();
                    var NewRow = Form.MainTable.ActiveRowView;
                    // An empty or null full name falls back to the e-mail string itself, so the
                    // FullName column is never left blank by this method.
                    if (string.IsNullOrEmpty(FName)) FName = EMail;
                    NewRow["FullName"] = FName;
                    NewRow["EMail"] = EMail;
                    // With no password supplied, a 12-length string from GenerateSmallCharString
                    // is used. Password and PasswordConfirmation always receive the same value, so
                    // the two fields agree.
                    if (string.IsNullOrEmpty(Password)) {
                        using (var genPassword = new RandomGenerator()) {
                            var genPass = genPassword.GenerateSmallCharString(12);
                            NewRow["Password"] = genPass;
                            NewRow["PasswordConfirmation"] = genPass;
                        }
                    } else {
                        NewRow["Password"] = Password;
                        NewRow["PasswordConfirmation"] = Password;
                    }
                    // New users are placed in group 0.
                    NewRow["RegisteredUserGroupId"] = 0;
                    Form.SaveRecord();
                    // UserId is read after SaveRecord, from the same row view that was saved.
                    result = Convert.ToInt32(NewRow["UserId"]);
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Loads the user whose EMail matches through the part form and renames them only when a
        /// non-empty, different name is given. It returns that user's UserId, or 0 when no user has
        /// this e-mail; the id is returned whether or not a save happened.
        /// </summary>
        public static int UpdateUserFullName(CNativeProjectAdapter ProjectAdapter, string FullName, string EMail) {
            int result = 0;
            ProjectAdapter.OpenConnection();
            try {
                var Part = ProjectAdapter.ProjectInfo.Parts["RegisteredUsers"];
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["RegisteredUsers"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["RegisteredUsers"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo EMailItem = CConditionItemInfo.Create(Filter, RootGroup, Table["EMail"], CCompareOperator.Equal, EMail);
                // Unlike CreateUser, the form receives the e-mail filter at creation, so
                // LoadRecords brings back only the matching user.
                using (var Form = CServerPart.Create(CZalraDorCommon.ProjectAdapter, Part, Filter)) {
                    CProjectHelper.CreateRequiredFilterItemsAndDefaultValues(CZalraDorCommon.ProjectAdapter, Part.ProjectInfo, Part.MainTableInfo, Form.MainTable.Fields, Form.InitialFilter, Form.MainTable.DefaultValues);
                    Form.LoadRecords();
                    if (Form.MainTable.ActiveCount > 0) {
                        var NewRow = Form.MainTable.ActiveRowView;
                        string FName = Convert.ToString(NewRow["FullName"]);
                        // string.Equals is ordinal and case-sensitive, so a name differing only in
                        // letter case still triggers a save. An empty or null FullName leaves the
                        // stored name as it is and skips SaveRecord.
                        if (!string.IsNullOrEmpty(FullName) && !FName.Equals(FullName)) {
                            NewRow["FullName"] = FullName;
                            Form.SaveRecord();
                        }
                        result = Convert.ToInt32(NewRow["UserId"]);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        #endregion
        #region Company - Helper Methods
        /// <summary>
        /// Reads every Departments row with no filter. Each row becomes one CZalraDorDepartment
        /// object, and that same instance is added both to the session DepartmentList and to the
        /// returned list.
        /// </summary>
        public static List<CZalraDorDepartment> LoadDepartment(CNativeProjectAdapter ProjectAdapter, bool IsClearDepartmentList = true) {
            // The session list is cleared before the connection opens, so a failed load leaves it
            // empty rather than holding the previous contents.
            DepartmentList.Clear();
            List<CZalraDorDepartment> result = new List<CZalraDorDepartment>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["Departments"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["DepartmentName"]);
                Fields.AddIfNotContains(Table["DisplayType"]);
                Fields.AddIfNotContains(Table["DepartmentID"]);
                DataTable departments = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (departments.DefaultView.Count > 0) {
                    foreach (DataRow department in departments.Rows) {
                        var CompanyUnit = new CZalraDorDepartment();
                        CompanyUnit.Id = Convert.ToInt32(department["DepartmentID"]);
                        CompanyUnit.Name = Convert.ToString(department["DepartmentName"]);
                        DepartmentList.Add(CompanyUnit);
                        result.Add(CompanyUnit);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Loads the departments assigned to the signed-in user, matching UserNo to
        /// ProjectAdapter.UserInfo.No and ProjectNo to this class's constant (And operator). It
        /// clears and refills UserDepartmentList and returns a new list holding the same objects.
        /// </summary>
        public static List<CZalraDorDepartment> LoadUserDepartment(CNativeProjectAdapter ProjectAdapter) {
            UserDepartmentList.Clear();
            List<CZalraDorDepartment> result = new List<CZalraDorDepartment>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["UsersDepartments"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["UsersDepartments"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo UserNoItem = CConditionItemInfo.Create(Filter, RootGroup, Table["UserNo"], CCompareOperator.Equal, ProjectAdapter.UserInfo.No);
                CConditionItemInfo ProjectItem = CConditionItemInfo.Create(Filter, RootGroup, Table["ProjectNo"], CCompareOperator.Equal, CZalraDorCommon.ProjectNo);
                DataTable departments = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (departments.DefaultView.Count > 0) {
                    foreach (DataRow department in departments.Rows) {
                        var CompanyUnit = new CZalraDorDepartment();
                        CompanyUnit.Id = Convert.ToInt32(department["DepartmentID"]);
                        CompanyUnit.Name = Convert.ToString(department["DepartmentName"]);
                        UserDepartmentList.Add(CompanyUnit);
                        result.Add(CompanyUnit);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Returns only departments whose DisplayType equals the public status value. Unlike
        /// LoadDepartment, it does not clear DepartmentList first; it appends each loaded
        /// department to whatever the list already holds.
        /// </summary>
        public static List<CZalraDorDepartment> LoadDepartmentPublic(CNativeProjectAdapter ProjectAdapter) {
            List<CZalraDorDepartment> result = new List<CZalraDorDepartment>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["Departments"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["DepartmentName"]);
                Fields.AddIfNotContains(Table["DisplayType"]);
                Fields.AddIfNotContains(Table["DepartmentID"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo StatusItem = CConditionItemInfo.Create(Filter, RootGroup, Table["DisplayType"], CCompareOperator.Equal, CZalraDorDepartmentStatus.StatusPublic);
                DataTable departments = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (departments.DefaultView.Count > 0) {
                    foreach (DataRow department in departments.Rows) {
                        var CompanyUnit = new CZalraDorDepartment();
                        CompanyUnit.Id = Convert.ToInt32(department["DepartmentID"]);
                        CompanyUnit.Name = Convert.ToString(department["DepartmentName"]);
                        DepartmentList.Add(CompanyUnit);
                        result.Add(CompanyUnit);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        #endregion
        #region EMail Queue - Helper Methods
        /// <summary>
        /// Finds the first EMailQueues row for the given department and returns its status,
        /// priority and type ids. It returns null when the department has no queue, so callers must
        /// null-check. The name and title columns are fetched, but only the ids are copied.
        /// </summary>
        public static CZalraDorMailQueueResult GetMailQueueInfo(CNativeProjectAdapter ProjectAdapter, int DepartmentID) {
            CZalraDorMailQueueResult result = null;
            ProjectAdapter.OpenConnection();
            try {
                var Table = ProjectAdapter.ProjectInfo.Tables["EMailQueues"];
                var Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["DepartmentName"]);
                Fields.AddIfNotContains(Table["DepartmentID"]);
                Fields.AddIfNotContains(Table["StatusId"]);
                Fields.AddIfNotContains(Table["StatusTitle"]);
                Fields.AddIfNotContains(Table["PriorityId"]);
                Fields.AddIfNotContains(Table["PriorityTitle"]);
                Fields.AddIfNotContains(Table["TypeId"]);
                Fields.AddIfNotContains(Table["TypeTitle"]);
                var Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                var RootGroup = CConditionGroupInfo.Create(Filter);
                var DepartmentItem = CConditionItemInfo.Create(Filter, RootGroup, Table["DepartmentID"], CCompareOperator.Equal, DepartmentID);
                DataTable queue = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (queue.DefaultView.Count > 0) {
                    result = new CZalraDorMailQueueResult();
                    result.StatusId = Convert.ToInt32(queue.Rows[0]["StatusId"]);
                    result.PriorityId = Convert.ToInt32(queue.Rows[0]["PriorityId"]);
                    result.TicketTypeId = Convert.ToInt32(queue.Rows[0]["TypeId"]);
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        #endregion
        #region General Helper Methods
        /// <summary>
        /// Returns the DepartmentName of the first row with this DepartmentID, or an empty string
        /// when none exists. Convert.ToString turns a DBNull name into an empty string as well.
        /// </summary>
        public static string GetDepartmentName(CNativeProjectAdapter ProjectAdapter, int DepartmentID) {
            string result = "";
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["Departments"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["DepartmentName"]);
                Fields.AddIfNotContains(Table["DepartmentID"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo CompanyUnitItem = CConditionItemInfo.Create(Filter, RootGroup, Table["DepartmentID"], CCompareOperator.Equal, DepartmentID);
                DataTable departments = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (departments.DefaultView.Count > 0) {
                    object Depname = departments.Rows[0]["DepartmentName"];
                    result = Convert.ToString(Depname);
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Returns settings from the first TicketSettings row. OverdueHours is preset to 24, so an
        /// empty table still yields 24, while the other members keep their type defaults.
        /// </summary>
        public static CZalraDorSettings GetTicketSettings(CNativeProjectAdapter ProjectAdapter) {
            CZalraDorSettings result = new CZalraDorSettings();
            result.OverdueHours = 24;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketSettings"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["OverdueHours"]);
                Fields.AddIfNotContains(Table["TicketIdType"]);
                Fields.AddIfNotContains(Table["LeaveACopyOnServer"]);
                Fields.AddIfNotContains(Table["RemoveFromServerAfterXday"]);
                DataTable dtbSettings = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (dtbSettings.DefaultView.Count > 0) {
                    result.OverdueHours = Convert.ToInt32(dtbSettings.Rows[0]["OverdueHours"]);
                    // The integer is cast to the enum without a range check. A stored value that
                    // matches neither Random nor Sequential leaves GetNewTicketNo with neither
                    // branch taken.
                    result.TicketIDType = (CZalraDorIdType)Convert.ToInt32(dtbSettings.Rows[0]["TicketIdType"]);
                    // These are direct unboxing casts, so LeaveACopyOnServer must come back as a
                    // byte and RemoveFromServerAfterXday as an int. Any other type, or DBNull,
                    // throws InvalidCastException. The flag is true only for the value 1.
                    result.LeaveACopyOnServer = (byte)dtbSettings.Rows[0]["LeaveACopyOnServer"] == 1;
                    result.RemoveFromServerAfterXday = (int)dtbSettings.Rows[0]["RemoveFromServerAfterXday"];
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// Returns a settings object even when CompanySettings is empty; its members then keep
        /// their defaults. Only the first row is read.
        /// </summary>
        public static CZalraDorCompanySettings GetCompanySettings(CNativeProjectAdapter ProjectAdapter) {
            CZalraDorCompanySettings result = new CZalraDorCompanySettings();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["CompanySettings"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["CompanyName"]);
                Fields.AddIfNotContains(Table["EMailAddressID"]);
                Fields.AddIfNotContains(Table["DefaultEMailAddress"]);
                Fields.AddIfNotContains(Table["HideZalraDorLogo"]);
                Fields.AddIfNotContains(Table["BannerUrl"]);
                Fields.AddIfNotContains(Table["BannerWebLink"]);
                DataTable dtbSettings = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (dtbSettings.DefaultView.Count > 0) {
                    // Convert.ToString maps DBNull to an empty string, but Convert.ToInt32 and
                    // Convert.ToBoolean throw on DBNull, so EMailAddressID and HideZalraDorLogo
                    // must be non-null when a row exists.
                    result.CompanyName = Convert.ToString(dtbSettings.Rows[0]["CompanyName"]);
                    result.EMailAddressId = Convert.ToInt32(dtbSettings.Rows[0]["EMailAddressID"]);
                    result.EMailAddress = Convert.ToString(dtbSettings.Rows[0]["DefaultEMailAddress"]);
                    result.HideZalraDorLogo = Convert.ToBoolean(dtbSettings.Rows[0]["HideZalraDorLogo"]);
                    result.BannerUrl = Convert.ToString(dtbSettings.Rows[0]["BannerUrl"]);
                    result.BannerWebLink = Convert.ToString(dtbSettings.Rows[0]["BannerWebLink"]);
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Returns null when SmtpSettings has no row, otherwise the first row's values. Column
        /// names carry an Smtp prefix that the properties drop (SmtpPort becomes Port, and so on).
        /// </summary>
        public static CSmtpSettings GetSmtpSettings(CNativeProjectAdapter ProjectAdapter) {
            CSmtpSettings result = null;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["SmtpSettings"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["SmtpSettings"].Fields;
                DataTable dtbSettings = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (dtbSettings.DefaultView.Count > 0) {
                    result = new CSmtpSettings();
                    result.SmtpServer = Convert.ToString(dtbSettings.Rows[0]["SmtpServer"]);
                    result.Port = Convert.ToInt32(dtbSettings.Rows[0]["SmtpPort"]);
                    result.Authentication = Convert.ToBoolean(dtbSettings.Rows[0]["SmtpAuthentication"]);
                    result.UserName = Convert.ToString(dtbSettings.Rows[0]["SmtpUserName"]);
                    result.Password = Convert.ToString(dtbSettings.Rows[0]["SmtpPassword"]);
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Refills the session StatusList and returns a new list sharing the same objects. With
        /// OnlyPublic false the filter stays null and every status loads; with true, only rows
        /// whose DisplayType equals the public display value are kept.
        /// </summary>
        public static List<CZalraDorStatus> LoadTicketStatus(CNativeProjectAdapter ProjectAdapter, bool OnlyPublic = false) {
            StatusList.Clear();
            List<CZalraDorStatus> result = new List<CZalraDorStatus>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketStatus"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["StatusId"]);
                Fields.AddIfNotContains(Table["StatusTitle"]);
                Fields.AddIfNotContains(Table["ForAllDepartment"]);
                Fields.AddIfNotContains(Table["DepartmentID"]);
                Fields.AddIfNotContains(Table["DisplayType"]);
                Fields.AddIfNotContains(Table["StatusType"]);
                CConditionInfo Filter = null;
                if (OnlyPublic) {
                    Filter = new CConditionInfo(Fields, CLogicOperator.And);
                    CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                    CConditionItemInfo StatusItem = CConditionItemInfo.Create(Filter, RootGroup, Table["DisplayType"], CCompareOperator.Equal, (int)CZalraDorDisplayType.StatusPublic);
                }
                DataTable tsts = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (tsts.Rows.Count > 0) {
                    foreach (DataRow ts in tsts.Rows) {
                        var CutomerStatus = new CZalraDorStatus();
                        CutomerStatus.Id = Convert.ToInt32(ts["StatusId"]);
                        string CutomerStatus_Title = Convert.ToString(ts["StatusTitle"]);
                        CutomerStatus.Title = CutomerStatus_Title;
                        // Convert.ToInt32 accepts both numeric and boolean column values, and only
                        // 1 counts as true. For example, 0 leads to a department-name lookup,
                        // while 1 leaves DepartmentName unset.
                        bool forAllDepartment = Convert.ToInt32(ts["ForAllDepartment"]) == 1 ? true : false;
                        CutomerStatus.ForAllDepartment = forAllDepartment;
                        // GetDepartmentName runs one extra query per department-specific status,
                        // opening and closing the adapter connection again inside this loop.
                        if (!forAllDepartment)
                            CutomerStatus.DepartmentName = GetDepartmentName(ProjectAdapter, Convert.ToInt32(ts["DepartmentID"]));
                        CutomerStatus.StatusType = (CZalraDorStatusType)Convert.ToInt32(ts["StatusType"]);
                        StatusList.Add(CutomerStatus);
                        result.Add(CutomerStatus);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Maps a status id to its StatusType from the first matching row. An unknown id yields
        /// CZalraDorStatusType.open.
        /// </summary>
        public static CZalraDorStatusType GetTicketStatusType(CNativeProjectAdapter ProjectAdapter, int StatusId) {
            CZalraDorStatusType result = CZalraDorStatusType.open;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketStatus"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["StatusId"]);
                Fields.AddIfNotContains(Table["StatusTitle"]);
                Fields.AddIfNotContains(Table["StatusType"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo StatusItem = CConditionItemInfo.Create(Filter, RootGroup, Table["StatusId"], CCompareOperator.Equal, StatusId);
                DataTable tsts = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (tsts.Rows.Count > 0)
                    result = (CZalraDorStatusType)Convert.ToInt32(tsts.Rows[0]["StatusType"]);
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// Returns the StatusId of the first status whose StatusType equals the argument, or 1 when
        /// no status has that type. With several statuses of the same type, whichever
        /// LoadDataObject returns first wins.
        /// </summary>
        public static int GetTicketStatusIdByStatusType(CNativeProjectAdapter ProjectAdapter, int StatusType) {
            int result = 1;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketStatus"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["StatusId"]);
                Fields.AddIfNotContains(Table["StatusTitle"]);
                Fields.AddIfNotContains(Table["StatusType"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo StatusItem = CConditionItemInfo.Create(Filter, RootGroup, Table["StatusType"], CCompareOperator.Equal, StatusType);
                DataTable tsts = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (tsts.Rows.Count > 0)
                    result = Convert.ToInt32(tsts.Rows[0]["StatusId"]);
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Refills the session PriorityList and returns a new list sharing the same objects, with
        /// the same optional public-only filter as LoadTicketStatus. Items are added in the order
        /// rows come back; DisplayOrder is fetched but not used for ordering here.
        /// </summary>
        public static List<CZalraDorPriority> LoadTicketPriority(CNativeProjectAdapter ProjectAdapter, bool OnlyPublic = false) {
            PriorityList.Clear();
            List<CZalraDorPriority> result = new List<CZalraDorPriority>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketPriority"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["PriorityTitle"]);
                Fields.AddIfNotContains(Table["DisplayOrder"]);
                Fields.AddIfNotContains(Table["DisplayType"]);
                Fields.AddIfNotContains(Table["PriorityId"]);
                CConditionInfo Filter = null;
                if (OnlyPublic) {
                    Filter = new CConditionInfo(Fields, CLogicOperator.And);
                    CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                    CConditionItemInfo StatusItem = CConditionItemInfo.Create(Filter, RootGroup, Table["DisplayType"], CCompareOperator.Equal, (int)CZalraDorDisplayType.StatusPublic);
                }
                DataTable pts = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (pts.Rows.Count > 0) {
                    foreach (DataRow pt in pts.Rows) {
                        var CutomerStatus = new CZalraDorPriority();
                        CutomerStatus.Id = Convert.ToInt32(pt["PriorityId"]);
                        CutomerStatus.Name = Convert.ToString(pt["PriorityTitle"]);
                        result.Add(CutomerStatus);
                        PriorityList.Add(CutomerStatus);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Refills the session TicketTypeList with every TicketType row and returns a new list
        /// sharing the same objects.
        /// </summary>
        public static List<CZalraDorTicketType> LoadTicketType(CNativeProjectAdapter ProjectAdapter) {
            TicketTypeList.Clear();
            List<CZalraDorTicketType> result = new List<CZalraDorTicketType>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketType"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["TypeId"]);
                Fields.AddIfNotContains(Table["TypeTitle"]);
                Fields.AddIfNotContains(Table["DisplayOrder"]);
                DataTable tts = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (tts.Rows.Count > 0) {
                    foreach (DataRow tt in tts.Rows) {
                        var TicketType = new CZalraDorTicketType();
                        TicketType.Id = Convert.ToInt32(tt["TypeId"]);
                        TicketType.Name = Convert.ToString(tt["TypeTitle"]);
                        TicketTypeList.Add(TicketType);
                        result.Add(TicketType);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Reads the Users table from DesignerProjectInfo rather than ProjectInfo, filtered to this
        /// ProjectNo. It fills only the session TicketUserList, using UserNo as Id and FullName as
        /// Name, and returns nothing.
        /// </summary>
        public static void LoadTicketUser(CNativeProjectAdapter ProjectAdapter) {
            TicketUserList.Clear();
            List<CZalraDorTicketType> result = new List<CZalraDorTicketType>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.DesignerProjectInfo.Tables["Users"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["ProjectNo"]);
                Fields.AddIfNotContains(Table["UserNo"]);
                Fields.AddIfNotContains(Table["UserName"]);
                Fields.AddIfNotContains(Table["FullName"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo ProjectItem = CConditionItemInfo.Create(Filter, RootGroup, Table["ProjectNo"], CCompareOperator.Equal, ProjectNo);
                DataTable users = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (users.Rows.Count > 0) {
                    foreach (DataRow user in users.Rows) {
                        var customerUsers = new CZalraDorTicketUser();
                        customerUsers.Id = Convert.ToInt32(user["UserNo"]);
                        customerUsers.Name = Convert.ToString(user["FullName"]);
                        TicketUserList.Add(customerUsers);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
        }

        /// <summary>
        /// Builds a per-name tally of ActiveUsers rows for this ProjectNo. Names are compared with
        /// InvariantCultureIgnoreCase, so "X" and "x" share one entry. The first row seen for a
        /// name supplies the Id; later rows only raise Count.
        /// </summary>
        public static void LoadTicketActiveUser(CNativeProjectAdapter ProjectAdapter) {
            TicketActiveUser.Clear();
            List<CZalraDorTicketType> result = new List<CZalraDorTicketType>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.DesignerProjectInfo.Tables["ActiveUsers"];
                CFieldInfoList Fields = ProjectAdapter.DesignerProjectInfo.Tables["ActiveUsers"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo ProjectItem = CConditionItemInfo.Create(Filter, RootGroup, Table["ProjectNo"], CCompareOperator.Equal, ProjectNo);
                DataTable users = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (users.Rows.Count > 0) {
                    CZalraDorActiveUser customerUsers = null;
                    string tempActiveUserRecordCount = "";
                    foreach (DataRow user in users.Rows) {
                        var isExist = false;
                        // Holds the current row's FullName, which is compared against every entry
                        // already collected. This linear scan runs once per row.
                        tempActiveUserRecordCount = Convert.ToString(user["FullName"]);
                        foreach (var activeUser in TicketActiveUser) {
                            if (string.Equals(tempActiveUserRecordCount, activeUser.Name, StringComparison.InvariantCultureIgnoreCase)) {
                                isExist = true;
                                // Keeps a reference to the matched entry, so the increment below
                                // changes the object stored in the session list. For example, rows
                                // "X", "x", "Y" produce two entries, with counts 2 and 1.
                                customerUsers = activeUser;
                                break;
                            }
                        }
                        if (isExist)
                            customerUsers.Count++;
                        else {
                            var newUser = new CZalraDorActiveUser();
                            newUser.Id = Convert.ToInt32(user["UserNo"]);
                            newUser.Name = Convert.ToString(user["FullName"]);
                            newUser.Count = 1;
                            TicketActiveUser.Add(newUser);
                        }
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
        }

        /// <summary>
        /// Refills the session knowledge-base list with articles whose status equals the publish
        /// value. Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so the id, category and
        /// RowAddDateTime columns must be filled.
        /// </summary>
        public static void LoadKnowledgeBaseList(CNativeProjectAdapter ProjectAdapter) {
            TicketKnowledgeBaseList.Clear();
            List<CZalraDorKnowledgeBase> result = new List<CZalraDorKnowledgeBase>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["KbArticle"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["KbArticle"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo KbStatusItem = CConditionItemInfo.Create(Filter, RootGroup, Table["KbArticleStatus"], CCompareOperator.Equal, (int)CZalraDorKnowledgeBaseStatus.publish);
                DataTable kbArticleDataTable = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (kbArticleDataTable.Rows.Count > 0) {
                    foreach (DataRow kbArticleItemDataRow in kbArticleDataTable.Rows) {
                        var item = new CZalraDorKnowledgeBase();
                        item.ArticleId = Convert.ToInt32(kbArticleItemDataRow["KbArticleId"]);
                        item.ArticleSubject = Convert.ToString(kbArticleItemDataRow["KbArticleSubject"]);
                        item.CategoryId = Convert.ToInt32(kbArticleItemDataRow["KbCategoryId"]);
                        item.CategoryTitle = Convert.ToString(kbArticleItemDataRow["KbCategoryTitle"]);
                        item.Content = Convert.ToString(kbArticleItemDataRow["Content"]);
                        item.AddedDate = Convert.ToDateTime(kbArticleItemDataRow["RowAddDateTime"]);
                        TicketKnowledgeBaseList.Add(item);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
        }
        /// <summary>
        /// Refills the session news list with published items whose ReleaseDate is on or before
        /// today.
        /// </summary>
        public static void LoadNewsList(CNativeProjectAdapter ProjectAdapter) {
            TicketNewsList.Clear();
            List<CZalraDorNews> result = new List<CZalraDorNews>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["News"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["News"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo NewsStatusItem = CConditionItemInfo.Create(Filter, RootGroup, Table["NewsStatus"], CCompareOperator.Equal, (int)CZalraDorNewsStatus.publish);
                // DateTime.Now.Date is midnight of the server's local date. If ReleaseDate stores
                // a time of day, an item released today at 15:00 compares greater and stays hidden
                // until the next day.
                CConditionItemInfo NewsReleaseDateItem = CConditionItemInfo.Create(Filter, RootGroup, Table["ReleaseDate"], CCompareOperator.LessEqual, DateTime.Now.Date);
                DataTable newsDs = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (newsDs.Rows.Count > 0) {
                    foreach (DataRow newsRow in newsDs.Rows) {
                        var item = new CZalraDorNews();
                        item.NewsId = Convert.ToInt32(newsRow["NewsId"]);
                        item.NewsSubject = Convert.ToString(newsRow["NewsSubject"]);
                        item.Content = Convert.ToString(newsRow["Content"]);
                        item.AddedDate = Convert.ToDateTime(newsRow["RowAddDateTime"]);
                        TicketNewsList.Add(item);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
        }
        /// <summary>
        /// Refills the session download list with rows whose DwnStatus equals the publish value,
        /// copying file and category details from each row.
        /// </summary>
        public static void LoadDownloadList(CNativeProjectAdapter ProjectAdapter) {
            TicketDownloadList.Clear();
            List<CZalraDorDwnAttachments> result = new List<CZalraDorDwnAttachments>();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["DwnAttachments"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["DwnAttachments"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo DwnStatusItem = CConditionItemInfo.Create(Filter, RootGroup, Table["DwnStatus"], CCompareOperator.Equal, (int)CZalraDorDownloadStatus.publish);
                DataTable dwnDs = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (dwnDs.Rows.Count > 0) {
                    foreach (DataRow dwnRow in dwnDs.Rows) {
                        var item = new CZalraDorDwnAttachments();
                        item.RowId = Convert.ToInt32(dwnRow["RowID"]);
                        item.DwnId = Convert.ToInt32(dwnRow["DwnId"]);
                        item.DwnTitle = Convert.ToString(dwnRow["DwnTitle"]);
                        item.DwnCategoryId = Convert.ToInt32(dwnRow["DwnCategoryId"]);
                        item.DwnCategoryTitle = Convert.ToString(dwnRow["DwnCategoryTitle"]);
                        item.FileName = Convert.ToString(dwnRow["FileName"]);
                        item.FileSizeForDislay = Convert.ToString(dwnRow["FileSizeForDisplay"]);
                        item.FileType = Convert.ToString(dwnRow["FileType"]);
                        item.AddedDate = Convert.ToDateTime(dwnRow["RowAddDateTime"]);
                        TicketDownloadList.Add(item);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
        }
        /// <summary>
        /// Reads the unmanaged view named by vw_MaxTicketIntId and returns TicketIntId from its
        /// first row, or 1 when the view returns no row. A row whose TicketIntId is DBNull makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public static int GetMaxTicketIntId(CNativeProjectAdapter ProjectAdapter) {
            int result = 1;
            ProjectAdapter.OpenConnection();
            try {
                // The view name comes from a public, mutable static string, so reassigning
                // vw_MaxTicketIntId redirects this query.
                var Table = ProjectAdapter.ProjectInfo.UnManagedViews[vw_MaxTicketIntId];
                var Fields = ProjectAdapter.ProjectInfo.UnManagedViews[vw_MaxTicketIntId].Fields;
                var dtbMax = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (dtbMax.DefaultView.Count > 0)
                    result = Convert.ToInt32(dtbMax.Rows[0]["TicketIntId"]);
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Same pattern as GetMaxTicketIntId, using the view named by vw_MaxTicketProcessId and its
        /// ProcessID column; it also defaults to 1.
        /// </summary>
        public static int GetMaxTicketProcessID(CNativeProjectAdapter ProjectAdapter) {
            int result = 1;
            ProjectAdapter.OpenConnection();
            try {
                var Table = ProjectAdapter.ProjectInfo.UnManagedViews[vw_MaxTicketProcessId];
                var Fields = ProjectAdapter.ProjectInfo.UnManagedViews[vw_MaxTicketProcessId].Fields;
                var dtbMax = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (dtbMax.DefaultView.Count > 0)
                    result = Convert.ToInt32(dtbMax.Rows[0]["ProcessID"]);
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Reports the IsLocked value of the first ParserLock row, or false when the table is
        /// empty.
        /// </summary>
        public static bool IsParserWorking(CNativeProjectAdapter ProjectAdapter) {
            bool result = false;
            ProjectAdapter.OpenConnection();
            try {
                var Table = ProjectAdapter.ProjectInfo.Tables["ParserLock"];
                var Fields = ProjectAdapter.ProjectInfo.Tables["ParserLock"].Fields;
                var dtbParser = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (dtbParser.DefaultView.Count > 0)
                    result = Convert.ToBoolean(dtbParser.Rows[0]["IsLocked"]);
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Sets the single ParserLock flag to 1 for AddLock true or 0 for false (Convert.ToInt32 on
        /// a bool). It edits the first existing row, or adds one when the table is empty, and
        /// returns the result of SaveRecord.
        /// </summary>
        public static bool ParserChangeLock(CNativeProjectAdapter ProjectAdapter, bool AddLock = true) {
            bool result = false;
            ProjectAdapter.OpenConnection();
            try {
                var Part = CZalraDorCommon.ProjectAdapter.ProjectInfo.Parts["ParserLock"];
                var Form = CServerPart.Create(CZalraDorCommon.ProjectAdapter, Part, null);
                Form.LoadRecords();
                int count = Form.MainTable.ActiveCount;
                if (count != 0) {
                    // MoveFirst makes ActiveRowView the first loaded row, so only that row is
                    // changed when several exist.
                    Form.MainTable.MoveFirst();
                    var NewRow = Form.MainTable.ActiveRowView;
                    NewRow["IsLocked"] = Convert.ToInt32(AddLock);
                    // EndEdit commits the pending change into the row before SaveRecord writes the
                    // form back.
                    NewRow.EndEdit();
                } else {
                    var NewRow = Form.MainTable.AddNewRowView();
                    NewRow["IsLocked"] = Convert.ToInt32(AddLock);
                    NewRow.EndEdit();
                }
                result = Form.SaveRecord();
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Refills the session EmailQueueList with every EMailQueues row, converting each column.
        /// ProtocolType is cast from its stored integer to the mail protocol enum without a range
        /// check.
        /// </summary>
        public static void LoadEMailQueue(CNativeProjectAdapter ProjectAdapter) {
            EmailQueueList.Clear();
            ProjectAdapter.OpenConnection();
            try {
                var Table = ProjectAdapter.ProjectInfo.Tables["EMailQueues"];
                var Fields = ProjectAdapter.ProjectInfo.Tables["EMailQueues"].Fields;
                DataTable queueDt = ProjectAdapter.LoadDataObject(Table, Fields, null);
                if (queueDt.Rows.Count > 0) {
                    foreach (DataRow qDr in queueDt.Rows) {
                        var queueItem = new CZalraDorEMailQueue();
                        queueItem.DepartmentID = Convert.ToInt32(qDr["DepartmentID"]);
                        queueItem.EMailAddress = Convert.ToString(qDr["EMailAddress"]);
                        queueItem.EMailAddressID = Convert.ToInt32(qDr["EMailAddressID"]);
                        queueItem.MailServer = Convert.ToString(qDr["MailServer"]);
                        queueItem.UserName = Convert.ToString(qDr["UserName"]);
                        queueItem.Password = Convert.ToString(qDr["Password"]);
                        queueItem.PortNumber = Convert.ToInt32(qDr["PortNumber"]);
                        queueItem.PriorityId = Convert.ToInt32(qDr["PriorityId"]);
                        queueItem.ProtocolType = (Staff.MailParser.Library.CMailProtocolType)Convert.ToInt32(qDr["ProtocolType"]);
                        queueItem.StatusId = Convert.ToInt32(qDr["StatusId"]);
                        queueItem.TypeId = Convert.ToInt32(qDr["TypeId"]);
                        EmailQueueList.Add(queueItem);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
        }
        /// <summary>
        /// Searches the in-memory EmailQueueList only, so it finds nothing until LoadEMailQueue has
        /// filled the list for this session. object.Equals on strings is ordinal and
        /// case-sensitive, and it treats two nulls as equal. It returns the first match, or null.
        /// </summary>
        public static CZalraDorEMailQueue GetMailQueueItem(string EMailAddress) {
            CZalraDorEMailQueue result = null;
            foreach (CZalraDorEMailQueue queueItem in EmailQueueList) {
                if (object.Equals(queueItem.EMailAddress, EMailAddress)) { result = queueItem; break; }
            }
            return result;
        }

        /// <summary>
        /// Updates the caller's dictionary in place. The filter ORs one Like item per key, and
        /// every MessageID returned is set to true. Keys with no matching row keep the value they
        /// came in with.
        /// </summary>
        public static void ExistMessageIDs(CNativeProjectAdapter ProjectAdapter, Dictionary<string, bool> MessageIDs) {
            ProjectAdapter.OpenConnection();
            try {
                var Table = ProjectAdapter.ProjectInfo.Tables["TicketMessageIDs"];
                var Fields = ProjectAdapter.ProjectInfo.Tables["TicketMessageIDs"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                foreach (var MsgID in MessageIDs) {
                    // This Create overload takes no group, so the items are attached directly to
                    // the Or filter.
                    CConditionItemInfo.Create(Filter, Table["MessageID"], CCompareOperator.Like, MsgID.Key);
                }
                DataTable Tbl = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (Tbl.DefaultView.Count > 0) {
                    foreach (DataRowView RowView in Tbl.DefaultView) {
                        // The indexer is keyed by the database value, not by the search key. If
                        // Like matches a string that differs from the key (for example by case or
                        // a wildcard), a new key is added and the original key stays unchanged.
                        MessageIDs[Convert.ToString(RowView["MessageID"])] = true;
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
        }

        /// <summary>
        /// Joins TicketMessageIDs to TicketResponses on both ticket and response ids, so a message
        /// id counts only when it belongs to an existing response. A null id is treated as empty.
        /// </summary>
        public static bool IsExistMessageId(CNativeProjectAdapter ProjectAdapter, string MessageId) {
            bool IsExist = false;
            ProjectAdapter.OpenConnection();
            try {
                // Single quotes are doubled before the value is embedded in the literal. For
                // example, a'b becomes 'a''b'.
                string sql = @" SELECT TicketMessageIDs.*
                        FROM TicketMessageIDs AS TicketMessageIDs,
        TicketResponses AS TicketResponses
    WHERE TicketMessageIDs.TicketIntId = TicketResponses.TicketIntId
        AND TicketMessageIDs.TicketResponseId = TicketResponses.TicketResponseId
        AND TicketMessageIDs.MessageID = '" + (MessageId ?? "").Replace("'", "''") + "' ";
                var Tbl = ProjectAdapter.ExecuteTable(sql);
                if (Tbl.DefaultView.Count > 0)
                    IsExist = true;
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return IsExist;
        }
        /// <summary>
        /// Same query as the overload above, but it also returns the ticket and response ids from
        /// the first joined row. Both ids stay 0 when nothing matches.
        /// </summary>
        public static bool IsExistMessageId(CNativeProjectAdapter ProjectAdapter, string MessageId, out int TicketIntId, out int TicketResponseId) {
            bool IsExist = false;
            TicketIntId = 0; TicketResponseId = 0;
            ProjectAdapter.OpenConnection();
            try {
                string sql = @" SELECT TicketMessageIDs.*
                        FROM TicketMessageIDs AS TicketMessageIDs,
        TicketResponses AS TicketResponses
    WHERE TicketMessageIDs.TicketIntId = TicketResponses.TicketIntId
        AND TicketMessageIDs.TicketResponseId = TicketResponses.TicketResponseId
        AND TicketMessageIDs.MessageID = '" + (MessageId ?? "").Replace("'", "''") + "' ";
                var Tbl = ProjectAdapter.ExecuteTable(sql);
                if (Tbl.DefaultView.Count > 0) {
                    TicketIntId = Convert.ToInt32(Tbl.Rows[0]["TicketIntId"]);
                    TicketResponseId = Convert.ToInt32(Tbl.Rows[0]["TicketResponseId"]);
                    IsExist = true;
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return IsExist;
        }
        /// <summary>
        /// Searches the vw_MessagesExistTicket view with a Like test on ThreadIndexID and returns
        /// the first row's ticket and response ids. Both stay 0 when nothing matches.
        /// </summary>
        public static bool IsExistThreadIndex(CNativeProjectAdapter ProjectAdapter, string ThreadIndexId, out int TicketIntId, out int TicketResponseId) {
            bool IsExist = false;
            TicketIntId = 0; TicketResponseId = 0;
            ProjectAdapter.OpenConnection();
            try {
                var Table = ProjectAdapter.ProjectInfo.UnManagedViews["vw_MessagesExistTicket"];
                var Fields = ProjectAdapter.ProjectInfo.UnManagedViews["vw_MessagesExistTicket"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.Or);
                CConditionItemInfo ThreadItem = CConditionItemInfo.Create(Filter, Table["ThreadIndexID"], CCompareOperator.Like, ThreadIndexId);
                DataTable Tbl = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (Tbl.DefaultView.Count > 0) {
                    TicketIntId = Convert.ToInt32(Tbl.Rows[0]["TicketIntId"]);
                    TicketResponseId = Convert.ToInt32(Tbl.Rows[0]["TicketResponseId"]);
                    IsExist = true;
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return IsExist;
        }
        /// <summary>
        /// True when a TicketResponses row has both this TicketIntId and this TicketResponseId (And
        /// operator).
        /// </summary>
        public static bool IsExistTicketResponse(CNativeProjectAdapter ProjectAdapter, int TicketIntId, int TicketResponseId) {
            bool IsExist = false;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketResponses"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["TicketResponses"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo TicketIntIdItem = CConditionItemInfo.Create(Filter, RootGroup, Table["TicketIntId"], CCompareOperator.Equal, TicketIntId);
                CConditionItemInfo TicketResIdItem = CConditionItemInfo.Create(Filter, RootGroup, Table["TicketResponseId"], CCompareOperator.Equal, TicketResponseId);
                DataTable ticketResponses = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (ticketResponses.DefaultView.Count > 0) IsExist = true;
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return IsExist;
        }
        /// <summary>
        /// Matches responses on subject hash, content hash and e-mail together (And operator). It
        /// returns the ids of the first row in load order, with no sorting, or zeros when nothing
        /// matches.
        /// </summary>
        public static bool IsExistContentAndSubjectHashCode(CNativeProjectAdapter ProjectAdapter, string MailAddress, int ContentHashCode, int SubjectHashCode, out int TicketIntId, out int TicketResponseId) {
            bool IsExist = false;
            TicketIntId = 0; TicketResponseId = 0;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketResponses"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["TicketResponses"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo TicketIntIdItem = CConditionItemInfo.Create(Filter, RootGroup, Table["SubjectHashCode"], CCompareOperator.Equal, SubjectHashCode);
                CConditionItemInfo TicketResIdItem = CConditionItemInfo.Create(Filter, RootGroup, Table["ContentHashCode"], CCompareOperator.Equal, ContentHashCode);
                CConditionItemInfo MailAddrItem = CConditionItemInfo.Create(Filter, RootGroup, Table["EMail"], CCompareOperator.Equal, MailAddress);
                DataTable ticketResponses = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (ticketResponses.DefaultView.Count > 0) {
                    TicketIntId = Convert.ToInt32(ticketResponses.Rows[0]["TicketIntId"]);
                    TicketResponseId = Convert.ToInt32(ticketResponses.Rows[0]["TicketResponseId"]);
                    IsExist = true;
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return IsExist;
        }
        /// <summary>
        /// Matches responses on subject hash and e-mail only and picks the most recently added one.
        /// </summary>
        public static bool IsExistSubjectHashCodeAndMailAddress(CNativeProjectAdapter ProjectAdapter, string MailAddress, int SubjectHashCode, out int TicketIntId, out int TicketResponseId) {
            bool IsExist = false;
            TicketIntId = 0; TicketResponseId = 0;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketResponses"];
                CFieldInfoList Fields = ProjectAdapter.ProjectInfo.Tables["TicketResponses"].Fields;
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo TicketIntIdItem = CConditionItemInfo.Create(Filter, RootGroup, Table["SubjectHashCode"], CCompareOperator.Equal, SubjectHashCode);
                CConditionItemInfo MailAddrItem = CConditionItemInfo.Create(Filter, RootGroup, Table["EMail"], CCompareOperator.Equal, MailAddress);
                DataTable ticketResponses = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (ticketResponses.DefaultView.Count > 0) {
                    // Sorting the DefaultView does not reorder the table's Rows collection, so
                    // ToTable materialises the sorted order before Rows[0] is read. For example,
                    // with two matches, the one with the later RowAddDateTime supplies the ids.
                    ticketResponses.DefaultView.Sort = "RowAddDateTime DESC";
                    var DT = ticketResponses.DefaultView.ToTable();
                    TicketIntId = Convert.ToInt32(DT.Rows[0]["TicketIntId"]);
                    TicketResponseId = Convert.ToInt32(DT.Rows[0]["TicketResponseId"]);
                    IsExist = true;
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return IsExist;
        }
        /// <summary>
        /// True when the TicketReceipents table already links this user to this ticket, matching
        /// both ids (And operator).
        /// </summary>
        public static bool IsExistTicketRecipientList(CNativeProjectAdapter ProjectAdapter, int TicketIntId, int UserId) {
            bool IsExist = false;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketReceipents"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["TicketIntId"]);
                Fields.AddIfNotContains(Table["UserId"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo TicketIntIdItem = CConditionItemInfo.Create(Filter, RootGroup, Table["TicketIntId"], CCompareOperator.Equal, TicketIntId);
                CConditionItemInfo UserIdItem = CConditionItemInfo.Create(Filter, RootGroup, Table["UserId"], CCompareOperator.Equal, UserId);
                DataTable ticketResponses = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (ticketResponses.DefaultView.Count > 0) IsExist = true;
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return IsExist;
        }
        /// <summary>
        /// Uses the class-level ProjectAdapter, since there is no adapter parameter. Returns the
        /// FileContent bytes of the attachment, or null when no row matches.
        /// </summary>
        public static byte[] GetAttachmentFileContent(int AttachmentId) {
            byte[] result = null;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables["TicketAttachmentFiles"];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["AttachmentId"]);
                Fields.AddIfNotContains(Table["FileContent"]);
                CConditionInfo Filter = new CConditionInfo(Fields, CLogicOperator.And);
                CConditionGroupInfo RootGroup = CConditionGroupInfo.Create(Filter);
                CConditionItemInfo TicketIntIdItem = CConditionItemInfo.Create(Filter, RootGroup, Table["AttachmentId"], CCompareOperator.Equal, AttachmentId);
                DataTable AttachFiles = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                // The "as" cast yields null for DBNull or any non-byte-array value instead of
                // throwing.
                if (AttachFiles.DefaultView.Count > 0)
                    result = AttachFiles.DefaultView.Table.Rows[0]["FileContent"] as byte[];
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        #region Langauge Info
        /// <summary>
        /// Returns the language flagged both usable and active, read from the first such row. When
        /// none exists, an empty object is returned.
        /// </summary>
        public static CZalraDorActiveLanguage LoadActiveLanguageInfo() {
            CZalraDorActiveLanguage result = new CZalraDorActiveLanguage();
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables[CProjectInfoHelper.LanguageTableName];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["LanguageId"]);
                Fields.AddIfNotContains(Table["LanguageTitle"]);
                Fields.AddIfNotContains(Table["IsActive"]);
                Fields.AddIfNotContains(Table["IsUsable"]);
                Fields.AddIfNotContains(Table["CultureCode"]);
                CFieldInfoList additionalFields = Table.Fields;
                var Filter = new CConditionInfo(additionalFields,
                   new CConditionItemInfo(Table["IsUsable"], 1),
                   new CConditionItemInfo(Table["IsActive"], 1));
                DataTable languages = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (languages.DefaultView.Count > 0) {
                    // These are direct casts, so LanguageTitle and CultureCode must be non-null
                    // strings and LanguageId must unbox as a byte; anything else throws
                    // InvalidCastException.
                    result.LanguageTitle = (string)languages.DefaultView[0]["LanguageTitle"];
                    result.LanguageId = (byte)languages.DefaultView[0]["LanguageId"];
                    result.CultureCode = (string)languages.DefaultView[0]["CultureCode"];
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// Builds a select element named "language" with one option per usable language; each
        /// option's value and text are the LanguageTitle. While doing so it picks the selected
        /// language and pushes it into the session defaults and the application culture. It returns
        /// null when no usable language exists.
        /// </summary>
        public static SelectElement LoadLanguagesToComboBox() {
            SelectElement selectB = null;
            var s = Application;
            ProjectAdapter.OpenConnection();
            try {
                CTableInfo Table = ProjectAdapter.ProjectInfo.Tables[CProjectInfoHelper.LanguageTableName];
                CFieldInfoList Fields = new CFieldInfoList();
                Fields.AddIfNotContains(Table["LanguageId"]);
                Fields.AddIfNotContains(Table["LanguageTitle"]);
                Fields.AddIfNotContains(Table["IsActive"]);
                Fields.AddIfNotContains(Table["IsUsable"]);
                Fields.AddIfNotContains(Table["CultureCode"]);
                CFieldInfoList additionalFields = Table.Fields;
                var Filter = new CConditionInfo(additionalFields,
                   new CConditionItemInfo(Table["IsUsable"], 1));
                DataTable languages = ProjectAdapter.LoadDataObject(Table, Fields, Filter);
                if (languages.DefaultView.Count > 0) {
                    selectB = new SelectElement();
                    selectB.AddOrChangeAttributes("name", "language");
                    bool Active = false;
                    // The cookie is read once before the loop, so any cookie set inside the loop
                    // does not affect the cookie-match test on later options.
                    string LangTitle = CPageBase.GetLanguageFromCookie();
                    for (int i = 0; i < languages.DefaultView.Count; i++) {
                        var option = new OptionElement();
                        option.AddOrChangeAttributes("value", (string)languages.DefaultView[i]["LanguageTitle"]);
                        option.AddOrChangeAttributes("multilngdisabled", "multilngdisabled");
                        option.elementValue = (string)languages.DefaultView[i]["LanguageTitle"];
                        // A cookie naming this language marks it selected. The comparison is exact
                        // and case-sensitive.
                        if (!string.IsNullOrEmpty(LangTitle) && LangTitle == (string)languages.DefaultView[i]["LanguageTitle"]) {
                            option.AddOrChangeAttributes("selected", "selected");
                            Active = true;
                        }
                        // Applies only when no cookie exists. IsActive is unboxed as short here,
                        // so the column must come back as Int16. If several languages are active,
                        // each one is selected and the cookie and session defaults end with the
                        // last of them.
                        if ((short)languages.DefaultView[i]["IsActive"] == 1 && string.IsNullOrEmpty(LangTitle)) {
                            option.AddOrChangeAttributes("selected", "selected");
                            CPageBase.SetLanguageCookie((string)languages.DefaultView[i]["LanguageTitle"]);
                            Active = true;
                        }
                        // Active is set by either branch above and applies only to the current
                        // option, so the session defaults follow the language just selected.
                        if (Active) {
                            s.SessionVariables.DefaultLanguageName = (string)languages.DefaultView[i]["LanguageTitle"];
                            s.SessionVariables.DefaultLanguageId = (byte)languages.DefaultView[i]["LanguageId"];
                            var newCulture = (string)languages.DefaultView[i]["CultureCode"];
                            // The culture objects are replaced only when the name differs. For
                            // example, with the current culture "en-US" and CultureCode "de-DE",
                            // both Culture and UICulture become de-DE.
                            if (!newCulture.Equals(s.Culture.Name)) {
                                s.Culture = new System.Globalization.CultureInfo(newCulture);
                                s.UICulture = new System.Globalization.CultureInfo(newCulture);
                            }
                            // Resetting Active stops the next option from inheriting this option's
                            // selection state.
                            Active = false;
                        }
                        selectB.AddElements(option);
                    }
                }
            } finally {
                ProjectAdapter.CloseConnection();
            }
            return selectB;
        }
        #endregion
        /// <summary>
        /// View names resolved by GetMaxTicketIntId and GetMaxTicketProcessId on each call.
        /// </summary>
        public static string vw_MaxTicketIntId = "vw_GetMaxTicketIntId";
        public static string vw_MaxTicketProcessId = "vw_GetMaxTicketProcessId";
        public static bool CompanyUsageEnabled = false;
        public static bool PeriodUsageEnabled = false;
        public static bool NotLoadAllProjects = true;
        public static bool IsFreeVersion = false;
        public static bool CachingEnabled = true;
        public static string MultiLanguageKeyword = "Common";
    }
}
