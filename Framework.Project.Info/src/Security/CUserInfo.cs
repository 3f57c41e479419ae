/*
 * Holds one user's account, password policy, access defaults, default company and period, groups,
 * roles and special rights, and fills them from a data row through LoadFromRow. LoadFromRow clears
 * the instance, reads the row's columns and resolves the manager, the default company, the default
 * period and the special rights against the attached DynamicProjectInfo. A reference that cannot
 * be found throws a CProjectException unless the project state is Default, in which case it is
 * skipped. Groups and roles are held in lists created on first use, each given a handler that
 * queries DynamicLoader by project number and by No, so Load belongs after LoadFromRow. HasRole
 * combines the user's direct roles, HasAllRoles and the roles of the user's groups.
 */
using System;
using System.Data;

using Framework.Utils;

namespace Framework.Project.Info.Security
{
    public class CUserInfo : CExplanationedObject, ILoadableObject
    {
        /// <summary>
        /// Supplies the loader, the project, the companies and the user groups. When null,
        /// LoadFromRow skips the manager, the default company and period and the special-right
        /// definitions, and both list handlers return without loading.
        /// </summary>
        protected CDynamicProjectInfo FDynamicProjectInfo = null;

        protected string FPassword = "";
        protected string FFirstName = "";
        protected string FSurname = "";
        protected string FTitle = "";
        protected string FDepartment = "";
        protected string FEMail = "";
        protected CUserInfo FManagerUserInfo = null;
        protected bool FMustChangePasswordAtFirstLogon = false;
        protected bool FCanNotChangePassword = false;
        protected bool FPasswordNeverExpires = false;
        /// <summary>
        /// Starts as the construction time. Clear replaces it with DateTime.MinValue and
        /// LoadFromRow replaces it with the row's value.
        /// </summary>
        protected DateTime FPasswordExpireDateTime = DateTime.Now;
        protected Int16 FRenewedPasswordValidityDuration = 0;
        protected Int16 FUnrepeatedPasswordCount = 0;
        protected byte FMinimumPasswordLength = 0;
        protected CPasswordStrength FPasswordStrength = CPasswordStrength.None;
        protected bool FAccountDisabled = false;
        protected bool FAccountNeverExpires = false;
        protected DateTime FAccountExpireDateTime = DateTime.Now;
        protected bool FSingleSignOn = false;

        protected CDefaultYesNo FOnlyTheseRoles = CDefaultYesNo.Default;
        protected CDefaultYesNo FHasAllRoles = CDefaultYesNo.Default;
        protected CAuthorityPriority FAuthorityPriority = CAuthorityPriority.LowAuthority;
        protected CListAccessLevel FDefaultListAccessLevel = CListAccessLevel.ViewAddEditDelete;
        protected CFieldAccessLevel FDefaultFieldAccessLevel = CFieldAccessLevel.ViewEdit;
        protected CObjectAccessible FDefaultObjectAccessible = CObjectAccessible.Accessible;
        protected CDefaultYesNo FDefaultOnlyOwnCreatedObjectsAccessible = CDefaultYesNo.No;
        protected CCompanyInfo FDefaultCompanyInfo = null;
        protected CPeriodInfo FDefaultPeriodInfo = null;
        /// <summary>
        /// These three lists are created on first access by their properties, so code inside the
        /// class reaches them through the properties and not through the fields.
        /// </summary>
        protected CUserGroupRightInfoList FGroups = null;
        protected CRoleInfoList FRoles = null;
        protected CParameterItemValueList FSpecialRights = null;
        // The user whose LoadFromRow created this instance as its manager. Clear leaves it as it is.
        private CUserInfo FLoadingUserInfo = null;

        public CUserInfo()
            : base()
        {
        }

        public CUserInfo(CDynamicProjectInfo DynamicProjectInfo)
            : this()
        {
            this.DynamicProjectInfo = DynamicProjectInfo;
        }


        public CDynamicProjectInfo DynamicProjectInfo
        {
            get { return FDynamicProjectInfo; }
            set { FDynamicProjectInfo = value; }
        }

        /// <summary>
        /// Null when no project info is attached. The manager lookup and both list handlers treat a
        /// null loader as having nothing to load.
        /// </summary>
        public CDynamicProjectLoaderBase DynamicLoader
        {
            get
            {
                if (DynamicProjectInfo != null)
                    return DynamicProjectInfo.DynamicLoader;
                else
                    return null;
            }
        }

        public string Password
        {
            get { return FPassword; }
            set { FPassword = value; }
        }

        public string FirstName
        {
            get { return FFirstName; }
            set { FFirstName = value; }
        }

        public string Surname
        {
            get { return FSurname; }
            set { FSurname = value; }
        }

        public string FullName
        {
            // A space is added only when both parts are non-empty: "Ada" and "Lee" give "Ada Lee",
            // while "Ada" and "" give "Ada".
            get { return FirstName + (string.IsNullOrEmpty(FirstName) || string.IsNullOrEmpty(Surname) ? "" : " ") + Surname; }
        }

        public string Title
        {
            get { return FTitle; }
            set { FTitle = value; }
        }

        public string Department
        {
            get { return FDepartment; }
            set { FDepartment = value; }
        }

        public string EMail
        {
            get { return FEMail; }
            set { FEMail = value; }
        }

        public CUserInfo ManagerUserInfo
        {
            get { return FManagerUserInfo; }
            set { FManagerUserInfo = value; }
        }

        public bool MustChangePasswordAtFirstLogon
        {
            get { return FMustChangePasswordAtFirstLogon; }
            set { FMustChangePasswordAtFirstLogon = value; }
        }

        public bool CanNotChangePassword
        {
            get { return FCanNotChangePassword; }
            set { FCanNotChangePassword = value; }
        }

        public bool PasswordNeverExpires
        {
            get { return FPasswordNeverExpires; }
            set { FPasswordNeverExpires = value; }
        }

        public DateTime PasswordExpireDateTime
        {
            get { return FPasswordExpireDateTime; }
            set { FPasswordExpireDateTime = value; }
        }

        public short RenewedPasswordValidityDuration
        {
            get { return FRenewedPasswordValidityDuration; }
            set { FRenewedPasswordValidityDuration = value; }
        }

        public short UnrepeatedPasswordCount
        {
            get { return FUnrepeatedPasswordCount; }
            set { FUnrepeatedPasswordCount = value; }
        }

        public byte MinimumPasswordLength
        {
            get { return FMinimumPasswordLength; }
            set { FMinimumPasswordLength = value; }
        }

        public CPasswordStrength PasswordStrength
        {
            get { return FPasswordStrength; }
            set { FPasswordStrength = value; }
        }

        public bool AccountDisabled
        {
            get { return FAccountDisabled; }
            set { FAccountDisabled = value; }
        }

        public bool AccountNeverExpires
        {
            get { return FAccountNeverExpires; }
            set { FAccountNeverExpires = value; }
        }

        public DateTime AccountExpireDateTime
        {
            get { return FAccountExpireDateTime; }
            set { FAccountExpireDateTime = value; }
        }

        public bool SingleSignOn
        {
            get { return FSingleSignOn; }
            set { FSingleSignOn = value; }
        }

        public CDefaultYesNo OnlyTheseRoles
        {
            get { return FOnlyTheseRoles; }
            set { FOnlyTheseRoles = value; }
        }

        public CDefaultYesNo HasAllRoles
        {
            get { return FHasAllRoles; }
            set { FHasAllRoles = value; }
        }

        public CAuthorityPriority AuthorityPriority
        {
            get { return FAuthorityPriority; }
            set { FAuthorityPriority = value; }
        }

        public CListAccessLevel DefaultListAccessLevel
        {
            get { return FDefaultListAccessLevel; }
            set { FDefaultListAccessLevel = value; }
        }

        public CFieldAccessLevel DefaultFieldAccessLevel
        {
            get { return FDefaultFieldAccessLevel; }
            set { FDefaultFieldAccessLevel = value; }
        }

        public CObjectAccessible DefaultObjectAccessible
        {
            get { return FDefaultObjectAccessible; }
            set { FDefaultObjectAccessible = value; }
        }

        public CDefaultYesNo DefaultOnlyOwnCreatedObjectsAccessible
        {
            get { return FDefaultOnlyOwnCreatedObjectsAccessible; }
            set { FDefaultOnlyOwnCreatedObjectsAccessible = value; }
        }

        public CCompanyInfo DefaultCompanyInfo
        {
            get { return FDefaultCompanyInfo; }
            set { FDefaultCompanyInfo = value; }
        }

        public CPeriodInfo DefaultPeriodInfo
        {
            get { return FDefaultPeriodInfo; }
            set { FDefaultPeriodInfo = value; }
        }

        public CUserGroupRightInfoList Groups
        {
            get
            {
                // The list receives LoadUserGroupUsers, a handler with an event signature, when it
                // is constructed. It therefore keeps a reference back to this user, whose No
                // drives the query.
                if (FGroups == null)
                    FGroups = new CUserGroupRightInfoList(LoadUserGroupUsers);
                return FGroups;
            }
        }

        public CRoleInfoList Roles
        {
            get
            {
                if (FRoles == null)
                    FRoles = new CRoleInfoList(LoadUserRoles);
                return FRoles;
            }
        }

        /// <summary>
        /// Created empty. LoadFromRow fills its ParameterInfo with the project's user special-right
        /// definitions before parsing text into it.
        /// </summary>
        public CParameterItemValueList SpecialRights
        {
            get
            {
                if (FSpecialRights == null)
                    FSpecialRights = new CParameterItemValueList();
                return FSpecialRights;
            }
        }

        public string GetIdentifierMessage()
        {
            // Used as the context line in every exception this class throws. It dereferences
            // DynamicProjectInfo, so a project must be attached.
            return DynamicProjectInfo.ProjectInfo.GetIdentifierMessage() + Environment.NewLine + "UserName = " + Name;
        }

        /// <summary>
        /// Calling Clear first drops groups, roles and special rights left from an earlier load
        /// before the base class reads the row. Fields that Clear does not reset are overwritten
        /// from the row further down.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            Clear();

            base.LoadFromRow(RowView);

            // Reads the user special-right definitions of the attached project into the parameter
            // info of the special rights, which Clear has just emptied.
            if (DynamicProjectInfo != null)
                DynamicProjectInfo.ProjectInfo.SpecialRights.GetRights(CSpecialRightType.User, SpecialRights.ParameterInfo);

            // The columns are unboxed to their exact types, so a DBNull or a differently typed
            // value throws InvalidCastException.
            No = (Int32)RowView["UserNo"];
            Name = (String)RowView["UserName"];
            CulturalExplanations.Value = (String)RowView["Explanation"];
            FirstName = (String)RowView["Name"];
            Surname = (String)RowView["Surname"];
            Title = (String)RowView["Title"];
            Department = (String)RowView["Department"];
            EMail = (String)RowView["EMail"];
            // A ManagerUserNo of 0 means the user has no manager. Otherwise the manager is loaded
            // through LoadFromRow, so the manager's own manager is loaded as well, one level at a
            // time, until a manager is this user or a user whose loading led here: that instance
            // is taken as it is, so users managing themselves or each other load. Without a loader
            // no manager is loaded, as with the groups and roles.
            if ((Int32)RowView["ManagerUserNo"] != 0 && DynamicLoader != null)
            {
                // Fetches the manager's row by project number and manager number. An empty result
                // goes to the branch further down.
                DataTable ManagerUserTable = DynamicLoader.LoadUser(DynamicProjectInfo.ProjectInfo.No, (Int32)RowView["ManagerUserNo"]);
                if (ManagerUserTable.DefaultView.Count > 0)
                {
                    // The walk starts at this instance and follows FLoadingUserInfo back along the
                    // chain of users being loaded. Example: A loads manager B, so
                    // B.FLoadingUserInfo is A. If B's row names A as manager, the walk from B
                    // moves to A, finds a match, and B reuses A instead of loading it again.
                    ManagerUserInfo = this;
                    while (ManagerUserInfo != null && ManagerUserInfo.No != (Int32)RowView["ManagerUserNo"])
                        ManagerUserInfo = ManagerUserInfo.FLoadingUserInfo;
                    if (ManagerUserInfo == null)
                    {
                        ManagerUserInfo = new CUserInfo(DynamicProjectInfo);
                        // The back-link must be set before the nested LoadFromRow call. Otherwise
                        // its walk could not see this user, and a loop of managers would recurse
                        // without end.
                        ManagerUserInfo.FLoadingUserInfo = this;
                        ManagerUserInfo.LoadFromRow(ManagerUserTable.DefaultView[0]);
                    }
                }
                else if (DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                    throw new CProjectException("Kullanıcıya ait yönetici kullanıcı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerUserNo = " + RowView["ManagerUserNo"]);
            }
            Surname = (String)RowView["Surname"];
            MustChangePasswordAtFirstLogon = (Boolean)RowView["MustChangePasswordAtFirstLogon"];
            CanNotChangePassword = (Boolean)RowView["CanNotChangePassword"];
            PasswordNeverExpires = (Boolean)RowView["PasswordNeverExpires"];
            PasswordExpireDateTime = (DateTime)RowView["PasswordExpireDateTime"];
            RenewedPasswordValidityDuration = (Int16)RowView["RenewedPasswordValidityDuration"];
            UnrepeatedPasswordCount = (Int16)RowView["UnrepeatedPasswordCount"];
            MinimumPasswordLength = (Byte)RowView["MinimumPasswordLength"];
            // The stored byte is cast straight to the enum, so a byte of n becomes enum value n.
            PasswordStrength = (CPasswordStrength)(Byte)RowView["PasswordStrength"];
            AccountDisabled = (Boolean)RowView["AccountDisabled"];
            AccountNeverExpires = (Boolean)RowView["AccountNeverExpires"];
            AccountExpireDateTime = (DateTime)RowView["AccountExpireDateTime"];
            SingleSignOn = (Boolean)RowView["SingleSignOn"];

            OnlyTheseRoles = (CDefaultYesNo)(Byte)RowView["OnlyTheseRoles"];
            HasAllRoles = (CDefaultYesNo)(Byte)RowView["HasAllRoles"];
            AuthorityPriority = (CAuthorityPriority)(Byte)RowView["AuthorityPriority"];
            // These four columns are stored one lower than their enum values. A stored 0 becomes
            // (CListAccessLevel)1, and a stored 2 becomes value 3.
            DefaultListAccessLevel = (CListAccessLevel)((Byte)RowView["DefaultListAccessLevel"] + 1);
            DefaultFieldAccessLevel = (CFieldAccessLevel)((Byte)RowView["DefaultFieldAccessLevel"] + 1);
            DefaultObjectAccessible = (CObjectAccessible)((Byte)RowView["DefaultObjectAccessible"] + 1);
            DefaultOnlyOwnCreatedObjectsAccessible = (CDefaultYesNo)((Byte)RowView["DefaultOnlyOwnCreatedObjectsAccessible"] + 1);

            // A default company number of 0 means none. The period is looked up only inside the
            // company that was found, in that company's Periods list, and only when its own number
            // is not 0.
            if (DynamicProjectInfo != null)
                if ((Int32)RowView["DefaultCompanyNo"] != 0)
                {
                    DefaultCompanyInfo = DynamicProjectInfo.Companies.GetByNo((int)RowView["DefaultCompanyNo"]);
                    if (DefaultCompanyInfo == null)
                    {
                        // A company that is not found is skipped in Default state. In that case no
                        // period lookup follows, because the period branch hangs off the else.
                        if (DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                            throw new CProjectException("Kullanıcıya ait varsayılan firma bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "DefaultCompanyNo = " + RowView["DefaultCompanyNo"]);
                    }
                    else
                        if ((Int32)RowView["DefaultPeriodNo"] != 0)
                        {
                            DefaultPeriodInfo = DefaultCompanyInfo.Periods.GetByNo((int)RowView["DefaultPeriodNo"]);
                            if (DefaultPeriodInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                    throw new CProjectException("Kullanıcıya ait varsayılan dönem bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "DefaultCompanyName = " + DefaultCompanyInfo.Name + Environment.NewLine + "DefaultPeriodNo = " + RowView["DefaultPeriodNo"]);
                            }
                        }
                }

            // The user special-right definitions of the row's project, when one is attached, are
            // read into the parameter info before parsing, so TryParse can resolve the names in the
            // SpecialRights column.
            if (DynamicProjectInfo != null)
                DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ProjectNo"]).SpecialRights.GetRights(CSpecialRightType.User, SpecialRights.ParameterInfo);
            // TryParse fills Error on failure, and Error is then passed on as the inner exception.
            Exception Error = null;
            if (!SpecialRights.TryParse((String)RowView["SpecialRights"], ref Error))
                if (DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                    throw new CProjectException("Kullanıcı özel hakkı parse edilemedi !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + RowView["SpecialRights"], Error);
        }

        public void Load()
        {
            // Groups load before roles. Both handlers query by No, so this is meaningful only
            // after LoadFromRow has set it.
            Groups.Load();
            Roles.Load();
        }

        /// <summary>
        /// Returns without changing the list when there is no loader. Otherwise the list is rebuilt
        /// from scratch: existing entries are cleared and each row's GroupNo is resolved against
        /// DynamicProjectInfo.UserGroups.
        /// </summary>
        protected void LoadUserGroupUsers(object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
            {
                return;
            }
            else
            {
                try
                {
                    ClearGroups();
                    // The using block disposes the table once the rows have been copied into the
                    // list.
                    using (DataTable Table = DynamicLoader.LoadUserGroupUsers(DynamicProjectInfo.ProjectInfo.No, No))
                    {

                        foreach (DataRowView Row in Table.DefaultView)
                        {
                            CUserGroupRightInfo UserGroupInfo = new CUserGroupRightInfo();
                            UserGroupInfo.GroupInfo = DynamicProjectInfo.UserGroups.GetByNo((int)Row["GroupNo"]);
                            // An unknown group is left out in Default state. In any other state it
                            // throws, and the catch below empties the list.
                            if (UserGroupInfo.GroupInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                    throw new CProjectException("Kullanıcıya ait grup bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "GroupNo = " + Row["GroupNo"]);
                            }
                            else
                            {
                                UserGroupInfo.Preferred = (Boolean)Row["Preferred"];
                                // Only entries with a resolved GroupInfo are added, so later code
                                // can dereference GroupInfo on every entry this handler adds.
                                Groups.Add(UserGroupInfo);
                            }
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Clearing before rethrowing keeps a half-built list from staying behind after
                    // a failure.
                    ClearGroups();
                    throw Ex;
                }
            }
        }

        /// <summary>
        /// Works like LoadUserGroupUsers, but role numbers are resolved against the project's
        /// Roles. The RoleInfo objects are added as they are, with no wrapper.
        /// </summary>
        protected void LoadUserRoles(object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
            {
                return;
            }
            else
            {
                try
                {
                    ClearRoles();
                    using (DataTable Table = DynamicLoader.LoadUserRoles(DynamicProjectInfo.ProjectInfo.No, No))
                    {
                        foreach (DataRowView Row in Table.DefaultView)
                        {
                            CRoleInfo RoleInfo = DynamicProjectInfo.ProjectInfo.Roles.GetByNo((Int32)Row["RoleNo"]);
                            if (RoleInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                    throw new CProjectException("Kullanıcıya ait rol bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "RoleNo = " + Row["RoleNo"]);
                            }
                            else
                                Roles.Add(RoleInfo);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    ClearRoles();
                    throw Ex;
                }
            }
        }

        /// <summary>
        /// Resets identity, password and account settings, the default company and period, the
        /// special rights, the groups and the roles. Title, Department, EMail, ManagerUserInfo and
        /// the role and access-level enums keep their values.
        /// </summary>
        public void Clear()
        {
            No = 0;
            Name = "";
            CulturalExplanations.Value = "";
            Password = "";
            FirstName = "";
            Surname = "";
            MustChangePasswordAtFirstLogon = false;
            CanNotChangePassword = false;
            PasswordNeverExpires = false;
            PasswordExpireDateTime = DateTime.MinValue;
            RenewedPasswordValidityDuration = 0;
            AccountDisabled = false;
            AccountNeverExpires = false;
            AccountExpireDateTime = DateTime.MinValue;
            SingleSignOn = false;
            MinimumPasswordLength = 0;
            PasswordStrength = CPasswordStrength.None;
            UnrepeatedPasswordCount = 0;
            DefaultCompanyInfo = null;
            DefaultPeriodInfo = null;
            // Reaching these lists through the properties creates any list that does not yet
            // exist, so Clear also works on a fresh instance.
            SpecialRights.Clear();
            ClearGroups();
            ClearRoles();
        }

        public void ClearGroups()
        {
            Groups.Clear();
        }

        public void ClearRoles()
        {
            Roles.Clear();
        }

        /// <summary>
        /// Returns the first group in list order whose own OnlyTheseRoles is Yes, or null when
        /// there is none or the list is empty.
        /// </summary>
        public CUserGroupRightInfo GetOnlyTheseRolesGroup()
        {
            foreach (CUserGroupRightInfo UserGroupInfo in Groups)
                if (UserGroupInfo.GroupInfo.OnlyTheseRoles == CDefaultYesNo.Yes)
                    return UserGroupInfo;
            return null;
        }

        /// <summary>
        /// If the user's own OnlyTheseRoles is not Yes and some group is marked OnlyTheseRoles,
        /// that group alone decides. Otherwise the user's direct roles count, then every project
        /// role with positive authority when HasAllRoles is Yes, then the roles of every group.
        /// Example: a user with OnlyTheseRoles Yes ignores all groups and is checked only against
        /// its own roles and HasAllRoles.
        /// </summary>
        public bool HasRole(string RoleName)
        {
            CUserGroupRightInfo OnlyTheseRolesGroup = OnlyTheseRoles != CDefaultYesNo.Yes ? GetOnlyTheseRolesGroup() : null;
            if (OnlyTheseRolesGroup != null)
                return OnlyTheseRolesGroup.GroupInfo.HasRole(RoleName);
            else
            {
                // && binds tighter than ||, so HasAllRoles only widens the check. A role found
                // directly returns true before the project's roles are consulted.
                if (Roles[RoleName] != null || HasAllRoles == CDefaultYesNo.Yes && DynamicProjectInfo.ProjectInfo.Roles.HasPositiveAuthorityRole(RoleName))
                    return true;
                else
                {
                    // Group roles are consulted only when the user's own OnlyTheseRoles is not
                    // Yes. Reaching this point also means no group was marked OnlyTheseRoles.
                    if (OnlyTheseRoles != CDefaultYesNo.Yes)
                        foreach (CUserGroupRightInfo UserGroupRightInfo in Groups)
                            if (UserGroupRightInfo.GroupInfo.HasRole(RoleName))
                                return true;
                    return false;
                }
            }
        }

        public bool IsAdministrator()
        {
            // Only group membership makes a user an administrator here; the user's direct roles
            // are not checked. An empty group list returns false.
            foreach (CUserGroupRightInfo UserGroupRightInfo in Groups)
                if (UserGroupRightInfo.GroupInfo.IsAdministrator())
                    return true;
            return false;
        }

    }
}
