/*
 * Signs a user in against the designer project's Users table and keeps per-user grid and layout
 * settings rows, all as extension methods on CNativeProjectAdapter. Authenticate_v2 loads the user
 * row, checks the hashed password and the wrong-entry counter, and reloads the user into
 * adapter.UserInfo. It then picks a result code and, for a full sign-in that succeeded, registers
 * the session through AddOrSetToActiveUsers_v2. IsUserActive_v2 feeds its single-sign-on check.
 * The settings methods take the user number from adapter.UserInfo.No, so they act for whichever
 * user is currently loaded. Authenticate_v2 and the settings methods open the connection
 * themselves and close it in finally, while the two active-user helpers open none and are called
 * from inside Authenticate_v2.
 */
using Framework.Project.Info;
using Framework.Project.Info.Security;
using Framework.Project.Adapter.Native;
using Framework.Utils;
using Framework.Project.Common;
using Framework.Project.Data;
using System.Data;
using Framework.Data;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Holds no state of its own; every method reads and writes the adapter it extends, so calls on
    /// one adapter share its connection, UserInfo and flags.
    /// </summary>
    public static class CNativeProjectAdapterExtension
    {
        /// <summary>
        /// Returns a result whose Result, UserNo and counters describe the outcome. With
        /// AuthenticateOnly set, it verifies without writing counters, timestamps or the
        /// active-user table, and Result stays Successfull once the user loads. With CheckPassword
        /// false, any existing, enabled user name is accepted without comparing a password.
        /// </summary>
        public static CAuthenticateResult Authenticate_v2(this CNativeProjectAdapter adapter, string UserName, string Password, bool AuthenticateOnly, bool CheckPassword)
        {
            // Starts as UnSuccessfull, so a path that finds no user, or a wrong password with
            // AuthenticateOnly set, returns this value unchanged.
            CAuthenticateResult result = new(CAuthenticationResult.UnSuccessfull);
            adapter.OpenConnection();
            // AllAccessible stays raised for the whole method. The finally block lowers it, clears
            // the shared command's transaction and closes the connection on every exit, including
            // the early AccountDisabled return and the load-failure exception.
            adapter.AllAccessible = true;
            try
            {
                adapter.SetLoaderCredentials(UserName, Password);
                Project.Info.CTableInfo usersTable = adapter.DesignerProjectInfo.Tables["Users"];
                // Starts from the table's unique indexed fields and adds only the columns read or
                // written below. AddIfNotContains keeps a column that already belongs to a unique
                // index from being listed twice.
                Project.Info.CFieldInfoList fields = new(usersTable.Indexes.UniqueIndexedFields.Fields);
                fields.AddIfNotContains(usersTable["UserNo"]);
                fields.AddIfNotContains(usersTable["LastAuthenticationDateTime"]);
                fields.AddIfNotContains(usersTable["WrongPasswordEntryCount"]);
                fields.AddIfNotContains(usersTable["AccountDisabled"]);
                // Password is loaded only when it will be compared, which is why the comparison
                // below reads that column only behind the CheckPassword short-circuit.
                if (CheckPassword) fields.AddIfNotContains(usersTable["Password"]);
                // Finds the user row by the adapter's project number together with the given user
                // name.
                Project.Info.CConditionInfo condition = new(usersTable.Fields, [
                    new Project.Info.CConditionItemInfo(usersTable["ProjectNo"], adapter.ProjectInfo.No),
                    new Project.Info.CConditionItemInfo(usersTable["UserName"], UserName)
                ]);
                System.Data.DataTable userTable = adapter.LoadDataObject(usersTable, fields, condition);
                // An unknown user name falls through with UserNo 0. It then skips the session work
                // below and returns UnSuccessfull.
                if (userTable.DefaultView.Count > 0)
                {
                    // A disabled account returns at once, before any password check. Its
                    // wrong-entry counter is not raised, and no earlier session is logged out.
                    if ((bool)userTable.DefaultView[0]["AccountDisabled"])
                    {
                        result.Result = CAuthenticationResult.AccountDisabled;
                        return result;
                    }
                    // The stored value is compared with adapter.GetHashedPassword(Password), so
                    // the column holds the hashed form. The && keeps the Password column from
                    // being read when it was not loaded.
                    bool passwordChecked = CheckPassword && (string)userTable.DefaultView[0]["Password"] == adapter.GetHashedPassword(Password);
                    // With CheckPassword false this branch runs for any found, enabled user, so
                    // UserNo is set without a password.
                    if (!CheckPassword || passwordChecked)
                    {
                        result.UserNo = (int)userTable.DefaultView[0]["UserNo"];
                        if (!AuthenticateOnly && !(bool)userTable.DefaultView[0]["AccountDisabled"])
                        {
                            // A full sign-in that got this far stamps the server time and clears
                            // the wrong-entry counter. EndEdit commits the row edit before
                            // UpdateTable writes the table back.
                            userTable.DefaultView[0]["LastAuthenticationDateTime"] = adapter.GetTime();
                            userTable.DefaultView[0]["WrongPasswordEntryCount"] = 0;
                            userTable.DefaultView[0].EndEdit();
                            adapter.UpdateTable(usersTable, userTable);
                        }
                    }
                    else if (CheckPassword && !passwordChecked && !AuthenticateOnly)
                    {
                        // The stored counter is a short and is bumped by one before comparing.
                        // With AllowedWrongPasswordEntryCount = 3, a stored count of 2 becomes 3,
                        // which is not above 3, so it is saved as 3 and WrongPassword is
                        // returned. A stored count of 3 becomes 4, which is above 3, so the
                        // account is disabled instead.
                        int wrongPasswordEntryCount = (short)userTable.DefaultView[0]["WrongPasswordEntryCount"] + 1;
                        if (wrongPasswordEntryCount > adapter.ProjectInfo.AllowedWrongPasswordEntryCount)
                        {
                            // Going past the limit disables the account without storing a higher
                            // counter. UserNo stays 0, so the session work below is skipped and
                            // AccountDisabled is returned.
                            userTable.DefaultView[0]["AccountDisabled"] = true;
                            result.Result = CAuthenticationResult.AccountDisabled;
                        }
                        else
                        {
                            // Stores the same incremented value and returns it with the limit. For
                            // example, a stored 1 with a limit of 3 gives WrongPasswordEntryCount
                            // 2 and AllowedWrongPasswordEntryCount 3.
                            userTable.DefaultView[0]["WrongPasswordEntryCount"] = (short)userTable.DefaultView[0]["WrongPasswordEntryCount"] + 1;
                            result.WrongPasswordEntryCount = (short)userTable.DefaultView[0]["WrongPasswordEntryCount"];
                            result.AllowedWrongPasswordEntryCount = adapter.ProjectInfo.AllowedWrongPasswordEntryCount;
                            result.Result = CAuthenticationResult.WrongPassword;
                        }
                        // Both branches are saved through the same EndEdit and UpdateTable pair.
                        userTable.DefaultView[0].EndEdit();
                        adapter.UpdateTable(usersTable, userTable);
                    }
                }
                // For a full sign-in, an adapter that is already authenticated is logged out here
                // whatever the outcome above, so a failed attempt also ends the current session.
                if (adapter.IsAuthenticated && !AuthenticateOnly)
                    adapter.LogOut(AuthenticateOnly);
                // Reached only by a user who passed or skipped the password check; its number
                // comes from the Users row loaded above.
                if (result.UserNo != 0)
                {
                    // Reloads the user row by number through DynamicProjectLoader instead of
                    // reusing the narrow field list above. A null or empty result throws
                    // CProjectException naming the project and user number, and the finally block
                    // still closes the connection.
                    userTable = adapter.DynamicProjectLoader.LoadUser(adapter.ProjectInfo.No, result.UserNo);
                    if (userTable == null || userTable.DefaultView.Count == 0)
                        throw new CProjectException("Kullanıcı yüklenemedi !" + System.Environment.NewLine + "ProjectName = " + adapter.ProjectInfo.Name + System.Environment.NewLine + "UserNo = " + result.UserNo);
                    // In verify-only mode, the earlier session is logged out only after the user
                    // is known to exist and match, unlike the full sign-in case above.
                    if (adapter.IsAuthenticated && AuthenticateOnly)
                        adapter.LogOut(AuthenticateOnly);
                    // From here adapter.UserInfo describes the new user. Password keeps the
                    // argument as passed in, not the hash compared above.
                    adapter.UserInfo.LoadFromRow(userTable.DefaultView[0]);
                    adapter.UserInfo.Password = Password;
                    result.Result = CAuthenticationResult.Successfull;
                    // The checks are tried in order and the first match wins. Disabled goes before
                    // expired account, then expired password, then first-logon change, then single
                    // sign-on. With AuthenticateOnly the result stays Successfull.
                    if (!AuthenticateOnly)
                        if (adapter.UserInfo.AccountDisabled)
                            result.Result = CAuthenticationResult.AccountDisabled;
                        else if (!adapter.UserInfo.AccountNeverExpires && adapter.UserInfo.AccountExpireDateTime < adapter.GetTime())
                            result.Result = CAuthenticationResult.AccountExpired;
                        else if (!adapter.UserInfo.PasswordNeverExpires && adapter.UserInfo.PasswordExpireDateTime < adapter.GetTime())
                            result.Result = CAuthenticationResult.PasswordExpired;
                        else if (adapter.UserInfo.MustChangePasswordAtFirstLogon)
                            result.Result = CAuthenticationResult.MustChangePassword;
                        else if (adapter.CheckActiveUsersEnabled() && adapter.IsUserActive_v2() && adapter.UserInfo.SingleSignOn)
                            result.Result = CAuthenticationResult.AuthenticatedBefore;
                    // Recorded on the adapter in both modes, whichever code the checks above
                    // chose.
                    adapter.AuthenticationResult = result.Result;
                    // The active-user row is only written for a full sign-in that ended as
                    // Successfull. No other outcome registers a session.
                    if (!AuthenticateOnly && result.Result == CAuthenticationResult.Successfull)
                    {
                        // This runs only after the result is settled, so the IsUserActive_v2 check
                        // above read the table before this session's row was written.
                        if (adapter.CheckActiveUsersEnabled())
                            adapter.AddOrSetToActiveUsers_v2();
                    }
                }
                // Returned from inside try, so the cleanup in finally runs after the result is
                // fixed.
                return result;
            }
            finally
            {
                // Sets the shared command's transaction to null before closing, so the next use of
                // CommonCommand on this adapter starts without one.
                adapter.CommonCommand.Transaction = null;
                adapter.AllAccessible = false;
                adapter.CloseConnection();
            }
        }

        /// <summary>
        /// Tells whether another session holds this user in the active-user table for the same
        /// project and virtual path. It returns false when no user is loaded (No 0), when no row
        /// matches, and when the row belongs to this same session.
        /// </summary>
        public static bool IsUserActive_v2(this CNativeProjectAdapter adapter)
        {
            if (adapter.UserInfo.No == 0)
                return false;
            else
            {
                Project.Info.CFieldInfoList fields = new(adapter.Projects.ActiveUsersTable.Fields);
                Project.Info.CConditionInfo condition = new(fields, [
                    new Project.Info.CConditionItemInfo(adapter.Projects.ActiveUsersTable["ProjectNo"], adapter.ProjectInfo.No),
                    new Project.Info.CConditionItemInfo(adapter.Projects.ActiveUsersTable["UserNo"], adapter.UserInfo.No),
                    new Project.Info.CConditionItemInfo(adapter.Projects.ActiveUsersTable["VirtualPath"], adapter.VirtualPath)
                ]);
                // Selects just SessionID under the three-part condition, although the condition is
                // built over the table's full field list.
                object activeSessionID = adapter.ExecuteScalar(adapter.SqlBuilder.GetSelectSql(adapter.Projects.ActiveUsersTable, new Project.Info.CFieldInfoList(new Project.Info.CFieldInfo[] { adapter.Projects.ActiveUsersTable["SessionID"] }), condition));
                // True only when a session ID is stored and object.Equals finds it different from
                // adapter.ID. For example, a stored ID equal to adapter.ID gives false, and any
                // other stored ID gives true.
                return !CUtils.IsNull(activeSessionID) && !object.Equals(activeSessionID, adapter.ID);
            }
        }

        /// <summary>
        /// Writes this adapter's machine, address, path and time details into the user's
        /// active-user row and returns what SaveRecord reports. Returns false without touching the
        /// table when no user is loaded.
        /// </summary>
        public static bool AddOrSetToActiveUsers_v2(this CNativeProjectAdapter adapter)
        {
            if (adapter.UserInfo.No == 0)
                return false;
            else
                using (CServerPart activeUsersPart = adapter.CreateAndLoadActiveUsersPart())
                {
                    // Object relations are suspended only while the columns are filled and are
                    // restored in finally before SaveRecord, so a failing SetData cannot leave the
                    // part suspended.
                    activeUsersPart.ObjectRelationsSuspended = true;
                    try
                    {
                        // An empty main table gets a new record. Otherwise the loaded row is
                        // overwritten, which also resets SessionStartDateTime to the current time.
                        if (activeUsersPart.MainTable.IsEmpty)
                            activeUsersPart.NewRecord();
                        // One timestamp feeds both SessionStartDateTime and LastAccessDateTime, so
                        // the two are equal right after this call.
                        System.DateTime time = adapter.GetTime();
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "ComputerName", adapter.ComputerName, true);
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "ComputerUserName", adapter.ComputerUserName, true);
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "LocalIPAddress", adapter.LocalIPAddress, true);
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "RemoteIPAddress", adapter.RemoteIPAddress, true);
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "MACAddress", adapter.MACAddress, true);
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "SessionStartDateTime", time, true);
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "LastAccessDateTime", time, true);
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "VirtualPath", adapter.VirtualPath, true);
                        CDataHelper.SetData(activeUsersPart.ActiveRowView, "UserAgent", adapter.UserAgent, true);
                    }
                    finally
                    {
                        activeUsersPart.ObjectRelationsSuspended = false;
                    }
                    // SaveRecord runs through RunWithAllAccessible, and its boxed result is
                    // unboxed to bool. When called from Authenticate_v2, AllAccessible is already
                    // raised.
                    return (bool)adapter.RunWithAllAccessible(new CNoParamBoolDelegate(activeUsersPart.SaveRecord));
                }
        }

        /// <summary>
        /// Returns the stored settings string for the loaded user, the configured project number
        /// and url, or an empty string when no row matches. Convert.ToString also turns a null or
        /// DBNull Settings value into an empty string.
        /// </summary>
        public static string LoadGridSettingsFromDb(this CNativeProjectAdapter localAdapter, string url)
        {
            string settings = "";

            localAdapter.OpenConnection();
            try
            {
                Project.Info.CTableInfo gridSettingsTable = localAdapter.DesignerProjectInfo.Tables["GridSettings"];
                Project.Info.CFieldInfoList fields = localAdapter.DesignerProjectInfo.Tables["GridSettings"].Fields;
                Project.Info.CConditionInfo condition = new(fields);
                // All three condition items are added to one group created on this condition.
                Project.Info.CConditionGroupInfo mainGroup = Project.Info.CConditionGroupInfo.Create(condition);
                // The project number comes from Configuration.ProjectNo, not from ProjectInfo.No
                // as in Authenticate_v2.
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["ProjectNo"], Project.Info.CCompareOperator.Equal, localAdapter.Configuration.ProjectNo);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["UserNo"], Project.Info.CCompareOperator.Equal, localAdapter.UserInfo.No);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["Url"], Project.Info.CCompareOperator.Equal, url);

                System.Data.DataTable form = localAdapter.LoadDataObject(gridSettingsTable, fields, condition);
                if (form.DefaultView.Count > 0)
                    settings = System.Convert.ToString(form.Rows[0]["Settings"]);
            }
            finally
            {
                localAdapter.CloseConnection();
            }
            return settings;
        }

        /// <summary>
        /// Updates or inserts the settings for one user, project and url. An existing row gets only
        /// its Settings replaced; otherwise a new row is filled with the three key values and the
        /// settings. A single SaveRecord writes either case.
        /// </summary>
        public static void SaveGridSettingsToDb(this CNativeProjectAdapter localAdapter, string url, string gridSettings)
        {
            localAdapter.OpenConnection();
            try
            {
                Project.Info.CPartInfo gridSettingPartInfo = localAdapter.DesignerProjectInfo.Parts["GridSettings"];
                Project.Info.CTableInfo gridSettingsTable = localAdapter.DesignerProjectInfo.Tables["GridSettings"];
                Project.Info.CFieldInfoList fields = localAdapter.DesignerProjectInfo.Tables["GridSettings"].Fields;
                Project.Info.CConditionInfo condition = new(fields);
                Project.Info.CConditionGroupInfo mainGroup = Project.Info.CConditionGroupInfo.Create(condition);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["ProjectNo"], Project.Info.CCompareOperator.Equal, localAdapter.Configuration.ProjectNo);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["UserNo"], Project.Info.CCompareOperator.Equal, localAdapter.UserInfo.No);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["Url"], Project.Info.CCompareOperator.Equal, url);

                // The part loads the rows matching the same three keys, so ActiveCount tells
                // whether a row already exists.
                CServerPart gridSettingsPart = CServerPart.Create(localAdapter, gridSettingPartInfo, condition);
                gridSettingsPart.LoadRecords();
                DataRowView gridSettingsRow;
                // When rows exist, only the active row is written.
                if (gridSettingsPart.MainTable.ActiveCount > 0)
                {
                    gridSettingsRow = gridSettingsPart.MainTable.ActiveRowView;
                    gridSettingsRow["Settings"] = gridSettings;
                }
                else
                {
                    gridSettingsRow = gridSettingsPart.MainTable.AddNewRowView();
                    gridSettingsRow["ProjectNo"] = localAdapter.Configuration.ProjectNo;
                    gridSettingsRow["UserNo"] = localAdapter.UserInfo.No;
                    gridSettingsRow["Url"] = url;
                    gridSettingsRow["Settings"] = gridSettings;
                }
                gridSettingsPart.SaveRecord();
            }
            finally
            {
                localAdapter.CloseConnection();
            }
        }

        /// <summary>
        /// Loads the rows matching the loaded user, the configured project number and url, then
        /// clears them with DeleteTableRows and writes the change with SaveRecord.
        /// </summary>
        public static void DeleteGridSettingsFromDb(this CNativeProjectAdapter localAdapter, string url)
        {
            localAdapter.OpenConnection();
            try
            {

                Project.Info.CPartInfo gridSettingPartInfo = localAdapter.DesignerProjectInfo.Parts["GridSettings"];
                Project.Info.CTableInfo gridSettingsTable = localAdapter.DesignerProjectInfo.Tables["GridSettings"];
                Project.Info.CFieldInfoList fields = localAdapter.DesignerProjectInfo.Tables["GridSettings"].Fields;
                Project.Info.CConditionInfo condition = new(fields);
                Project.Info.CConditionGroupInfo mainGroup = Project.Info.CConditionGroupInfo.Create(condition);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["ProjectNo"], Project.Info.CCompareOperator.Equal, localAdapter.Configuration.ProjectNo);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["UserNo"], Project.Info.CCompareOperator.Equal, localAdapter.UserInfo.No);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, gridSettingsTable["Url"], Project.Info.CCompareOperator.Equal, url);

                CServerPart gridSettingsPart = CServerPart.Create(localAdapter, gridSettingPartInfo, condition);
                gridSettingsPart.LoadRecords();
                gridSettingsPart.DeleteTableRows();
                gridSettingsPart.SaveRecord();

            }
            finally
            {
                localAdapter.CloseConnection();
            }
        }

        /// <summary>
        /// Reads the first layout row keyed by configured project number and user number. IsFind
        /// stays false and the string fields are left unset when no row matches; null columns of a
        /// found row come back as empty strings.
        /// </summary>
        public static UserProjectLayoutSettings LoadUserProjectLayoutSettingsFromDb(this CNativeProjectAdapter localAdapter)
        {
            UserProjectLayoutSettings settings = new()
            {
                IsFind = false
            };

            localAdapter.OpenConnection();
            try
            {
                Project.Info.CTableInfo userProjectLayoutSettingsTable = localAdapter.DesignerProjectInfo.Tables["UserProjectLayoutSettings"];
                Project.Info.CFieldInfoList Fields = localAdapter.DesignerProjectInfo.Tables["UserProjectLayoutSettings"].Fields;
                Project.Info.CConditionInfo condition = new(Fields);
                Project.Info.CConditionGroupInfo mainGroup = Project.Info.CConditionGroupInfo.Create(condition);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, userProjectLayoutSettingsTable["ProjectNo"], Project.Info.CCompareOperator.Equal, localAdapter.Configuration.ProjectNo);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, userProjectLayoutSettingsTable["UserNo"], Project.Info.CCompareOperator.Equal, localAdapter.UserInfo.No);

                System.Data.DataTable form = localAdapter.LoadDataObject(userProjectLayoutSettingsTable, Fields, condition);
                if (form.DefaultView.Count > 0)
                {
                    settings.IsFind = true;
                    // LastUrl and the ribbon columns share this one row, which the two save
                    // methods below write separately.
                    settings.LastUrl = System.Convert.ToString(form.Rows[0]["LastUrl"]);
                    settings.Ribbon_LastArea = System.Convert.ToString(form.Rows[0]["Ribbon_LastArea"]);
                    settings.Ribbon_LastItem = System.Convert.ToString(form.Rows[0]["Ribbon_LastItem"]);
                    settings.Ribbon_LastTab = System.Convert.ToString(form.Rows[0]["Ribbon_LastTab"]);
                }
            }
            finally
            {
                localAdapter.CloseConnection();
            }
            return settings;
        }

        /// <summary>
        /// Updates or inserts the ribbon columns of the user's layout row. An update leaves LastUrl
        /// as stored, and a new row gets no LastUrl here.
        /// </summary>
        public static void SaveUserProjectLayoutRibbonSettingsToDb(this CNativeProjectAdapter localAdapter, string ribbon_LastArea, string ribbon_LastItem, string ribbon_LastTab)
        {
            localAdapter.OpenConnection();
            try
            {
                Project.Info.CPartInfo gridSettingPartInfo = localAdapter.DesignerProjectInfo.Parts["UserProjectLayoutSettings"];
                Project.Info.CTableInfo userProjectLayoutSettingsTable = localAdapter.DesignerProjectInfo.Tables["UserProjectLayoutSettings"];
                Project.Info.CFieldInfoList fields = localAdapter.DesignerProjectInfo.Tables["UserProjectLayoutSettings"].Fields;
                Project.Info.CConditionInfo condition = new(fields);
                Project.Info.CConditionGroupInfo mainGroup = Project.Info.CConditionGroupInfo.Create(condition);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, userProjectLayoutSettingsTable["ProjectNo"], Project.Info.CCompareOperator.Equal, localAdapter.Configuration.ProjectNo);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, userProjectLayoutSettingsTable["UserNo"], Project.Info.CCompareOperator.Equal, localAdapter.UserInfo.No);

                // Keyed by project and user only, so this save and
                // SaveUserProjectLayoutSettingsUrlToDb both write the same active row.
                CServerPart userProjectLayoutSettingsPart = CServerPart.Create(localAdapter, gridSettingPartInfo, condition);
                userProjectLayoutSettingsPart.LoadRecords();
                DataRowView gridSettingsRow;
                if (userProjectLayoutSettingsPart.MainTable.ActiveCount > 0)
                {
                    gridSettingsRow = userProjectLayoutSettingsPart.MainTable.ActiveRowView;
                    gridSettingsRow["Ribbon_LastArea"] = ribbon_LastArea;
                    gridSettingsRow["Ribbon_LastItem"] = ribbon_LastItem;
                    gridSettingsRow["Ribbon_LastTab"] = ribbon_LastTab;
                }
                else
                {
                    gridSettingsRow = userProjectLayoutSettingsPart.MainTable.AddNewRowView();
                    gridSettingsRow["ProjectNo"] = localAdapter.Configuration.ProjectNo;
                    gridSettingsRow["UserNo"] = localAdapter.UserInfo.No;
                    gridSettingsRow["Ribbon_LastArea"] = ribbon_LastArea;
                    gridSettingsRow["Ribbon_LastItem"] = ribbon_LastItem;
                    gridSettingsRow["Ribbon_LastTab"] = ribbon_LastTab;
                }
                // One SaveRecord writes either the changed row or the new row.
                userProjectLayoutSettingsPart.SaveRecord();

            }
            finally
            {
                localAdapter.CloseConnection();
            }
        }
        /// <summary>
        /// Updates or inserts only LastUrl on the user's layout row. The three ribbon columns are
        /// left untouched on an existing row and unset on a new one.
        /// </summary>
        public static void SaveUserProjectLayoutSettingsUrlToDb(this CNativeProjectAdapter localAdapter, string lastUrl)
        {
            localAdapter.OpenConnection();
            try
            {
                Project.Info.CPartInfo gridSettingPartInfo = localAdapter.DesignerProjectInfo.Parts["UserProjectLayoutSettings"];
                Project.Info.CTableInfo userProjectLayoutSettingsTable = localAdapter.DesignerProjectInfo.Tables["UserProjectLayoutSettings"];
                Project.Info.CFieldInfoList fields = localAdapter.DesignerProjectInfo.Tables["UserProjectLayoutSettings"].Fields;
                Project.Info.CConditionInfo condition = new(fields);
                Project.Info.CConditionGroupInfo mainGroup = Project.Info.CConditionGroupInfo.Create(condition);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, userProjectLayoutSettingsTable["ProjectNo"], Project.Info.CCompareOperator.Equal, localAdapter.Configuration.ProjectNo);
                Project.Info.CConditionItemInfo.Create(condition, mainGroup, userProjectLayoutSettingsTable["UserNo"], Project.Info.CCompareOperator.Equal, localAdapter.UserInfo.No);

                // Loads by project and user number, the same keys the ribbon save uses.
                CServerPart gridSettingsPart = CServerPart.Create(localAdapter, gridSettingPartInfo, condition);
                gridSettingsPart.LoadRecords();
                DataRowView gridSettingsRow;
                if (gridSettingsPart.MainTable.ActiveCount > 0)
                {
                    gridSettingsRow = gridSettingsPart.MainTable.ActiveRowView;
                    gridSettingsRow["LastUrl"] = lastUrl;
                }
                else
                {
                    gridSettingsRow = gridSettingsPart.MainTable.AddNewRowView();
                    gridSettingsRow["ProjectNo"] = localAdapter.Configuration.ProjectNo;
                    gridSettingsRow["UserNo"] = localAdapter.UserInfo.No;
                    gridSettingsRow["LastUrl"] = lastUrl;
                }
                // One SaveRecord writes either the changed row or the new row.
                gridSettingsPart.SaveRecord();

            }
            finally
            {
                localAdapter.CloseConnection();
            }
        }
    }
}
