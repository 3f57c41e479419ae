/*
 * Holds one user group's security settings and turns the group's database rows into in-memory
 * right objects. LoadFromRow fills the scalar access settings and the group's special rights from
 * a single group row. Each right collection is created lazily around one of the Load handlers
 * here, and Load() asks every collection to load in turn. Each handler clears its list, queries
 * through the project's dynamic loader, resolves project, object, company and period numbers
 * against the loaded project model, and adds only rows that fully resolve. Unresolved rows or
 * unparsable texts are dropped while the project list's State is Default and raise
 * CProjectException otherwise; a failing handler empties its list before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info.Security
{
    /// <summary>
    /// One group record. The scalar settings mirror columns of the group row, while the right lists
    /// come from separate loader queries keyed by the current project's No and this group's No. No,
    /// Name and CulturalExplanations are inherited members that LoadFromRow assigns. The handlers
    /// query with No, so No has to be set before any list loads; LoadFromRow is what sets it here.
    /// </summary>
    public class CUserGroupInfo : CExplanationedObject, ILoadableObject
    {
        /// <summary>
        /// Link to the project-level model. Every lookup of projects, companies, periods, roles and
        /// data objects goes through it, and so does the DynamicLoader used for queries. While it
        /// is null, DynamicLoader is null too, and every Load handler returns without doing
        /// anything.
        /// </summary>
        protected CDynamicProjectInfo FDynamicProjectInfo = null;

        /// <summary>
        /// Role settings read from the group row. HasAllRoles matters in HasRole: only the value
        /// Yes lets a role name match without the group holding that role in Roles. Default, the
        /// starting value, does not.
        /// </summary>
        protected CDefaultYesNo FOnlyTheseRoles = CDefaultYesNo.Default;
        protected CDefaultYesNo FHasAllRoles = CDefaultYesNo.Default;

        /// <summary>
        /// Group-wide accessibility of companies and periods, as read from the row. Per-company
        /// entries live in CompanyRights, and per-period entries live in each company right's
        /// PeriodRights.
        /// </summary>
        protected CObjectAccessible FCompaniesAccessible = CObjectAccessible.Default;
        protected CObjectAccessible FPeriodsAccessible = CObjectAccessible.Default;

        /// <summary>
        /// Group-wide setting for commands; the per-command entries, which may be scoped to a
        /// company and period, are in CommandRights.
        /// </summary>
        protected CObjectAccessible FCommandsAccessible = CObjectAccessible.Default;

        /// <summary>
        /// Report settings from the group row. Per-report entries are in ReportRights and
        /// UserReportRights, which both hold CReportRightInfo items but are filled from two
        /// different loader queries.
        /// </summary>
        protected CObjectAccessible FReportsAccessible = CObjectAccessible.Default;
        protected CObjectAccessible FUserReportsAccessible = CObjectAccessible.Default;
        protected CListAccessLevel FUserReportDesignsAccessLevel = CListAccessLevel.Default;
        protected CDefaultYesNo FOnlyOwnCreatedReportsAccessible = CDefaultYesNo.Default;

        /// <summary>
        /// Part settings from the group row: a list access level, a field access level, three
        /// accessibility flags and the own-created-records flag. Per-part entries in PartRights
        /// carry the same kinds of values plus report and filter settings.
        /// </summary>
        protected CListAccessLevel FPartsAccessLevel = CListAccessLevel.Default;
        protected CFieldAccessLevel FPartFieldsAccessLevel = CFieldAccessLevel.Default;
        protected CObjectAccessible FPartFormsAccessible = CObjectAccessible.Default;
        protected CObjectAccessible FPartFormButtonsAccessible = CObjectAccessible.Default;
        protected CObjectAccessible FPartCommandsAccessible = CObjectAccessible.Default;
        protected CDefaultYesNo FPartOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;

        /// <summary>
        /// Part manager settings from the group row. The entries in PartManagerRights carry the
        /// same kinds of values per manager, plus report and filter settings.
        /// </summary>
        protected CListAccessLevel FPartManagersAccessLevel = CListAccessLevel.Default;
        protected CFieldAccessLevel FPartManagerFieldsAccessLevel = CFieldAccessLevel.Default;
        protected CObjectAccessible FPartManagerCommandsAccessible = CObjectAccessible.Default;
        protected CDefaultYesNo FPartManagerOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;

        /// <summary>
        /// From here down, six data object kinds each get the same three settings: list access
        /// level, field access level and the own-created-records flag. The kinds are tables, views,
        /// managed views, unmanaged views, united views and procedures. Their per-object entries
        /// are in the six CDataObjectRightInfoList fields below, which GetObjectRights selects by
        /// type.
        /// </summary>
        protected CListAccessLevel FTablesAccessLevel = CListAccessLevel.Default;
        protected CFieldAccessLevel FTableFieldsAccessLevel = CFieldAccessLevel.Default;
        protected CDefaultYesNo FTableOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;

        protected CListAccessLevel FViewsAccessLevel = CListAccessLevel.Default;
        protected CFieldAccessLevel FViewFieldsAccessLevel = CFieldAccessLevel.Default;
        protected CDefaultYesNo FViewOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;

        protected CListAccessLevel FManagedViewsAccessLevel = CListAccessLevel.Default;
        protected CFieldAccessLevel FManagedViewFieldsAccessLevel = CFieldAccessLevel.Default;
        protected CDefaultYesNo FManagedViewOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;

        protected CListAccessLevel FUnManagedViewsAccessLevel = CListAccessLevel.Default;
        protected CFieldAccessLevel FUnManagedViewFieldsAccessLevel = CFieldAccessLevel.Default;
        protected CDefaultYesNo FUnManagedViewOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;

        protected CListAccessLevel FUnitedViewsAccessLevel = CListAccessLevel.Default;
        protected CFieldAccessLevel FUnitedViewFieldsAccessLevel = CFieldAccessLevel.Default;
        protected CDefaultYesNo FUnitedViewOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;

        protected CListAccessLevel FProceduresAccessLevel = CListAccessLevel.Default;
        protected CFieldAccessLevel FProcedureFieldsAccessLevel = CFieldAccessLevel.Default;
        protected CDefaultYesNo FProcedureOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;

        /// <summary>
        /// Each right collection stays null until its property is first read. The property then
        /// creates the list around this class's Load handler for that collection. SpecialRights is
        /// the exception: it is created with no handler, and in this class only LoadFromRow fills
        /// it.
        /// </summary>
        protected CRoleInfoList FRoles = null;
        protected CCompanyRightInfoList FCompanyRights = null;
        protected CAutoLoadList<CCommandRightInfo> FCommandRights = null;
        protected CAutoLoadList<CReportRightInfo> FReportRights = null;
        protected CAutoLoadList<CReportRightInfo> FUserReportRights = null;
        protected CPartRightInfoList FPartRights = null;
        protected CPartManagerRightInfoList FPartManagerRights = null;
        protected CDataObjectRightInfoList FTableRights = null;
        protected CDataObjectRightInfoList FViewRights = null;
        protected CDataObjectRightInfoList FManagedViewRights = null;
        protected CDataObjectRightInfoList FUnManagedViewRights = null;
        protected CDataObjectRightInfoList FUnitedViewRights = null;
        protected CDataObjectRightInfoList FProcedureRights = null;
        protected CParameterItemValueList FSpecialRights = null;

        /// <summary>
        /// Leaves DynamicProjectInfo null. Until a project model is assigned, DynamicLoader is null
        /// and the Load handlers return without querying.
        /// </summary>
        public CUserGroupInfo()
            : base()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then attaches the project model through the
        /// property setter.
        /// </summary>
        public CUserGroupInfo(CDynamicProjectInfo DynamicProjectInfo)
            : this()
        {
            this.DynamicProjectInfo = DynamicProjectInfo;
        }

        // Properties
        public CDynamicProjectInfo DynamicProjectInfo
        {
            get { return FDynamicProjectInfo; }
            set { FDynamicProjectInfo = value; }
        }

        /// <summary>
        /// Derived, not stored: it reads the loader from DynamicProjectInfo on every access.
        /// Replacing DynamicProjectInfo therefore changes which loader later queries use. It is
        /// null when no project model is attached.
        /// </summary>
        public CDynamicProjectLoaderBase DynamicLoader
        {
            get { return DynamicProjectInfo == null ? null : DynamicProjectInfo.DynamicLoader; }
        }

        public CDefaultYesNo OnlyTheseRoles
        {
            get { return FOnlyTheseRoles; }
            set { FOnlyTheseRoles = value; }
        }

        /// <summary>
        /// Read by HasRole. Set to Yes, it widens HasRole to any role name that the project's role
        /// list reports as a positive-authority role.
        /// </summary>
        public CDefaultYesNo HasAllRoles
        {
            get { return FHasAllRoles; }
            set { FHasAllRoles = value; }
        }

        public CObjectAccessible CompaniesAccessible
        {
            get { return FCompaniesAccessible; }
            set { FCompaniesAccessible = value; }
        }

        public CObjectAccessible PeriodsAccessible
        {
            get { return FPeriodsAccessible; }
            set { FPeriodsAccessible = value; }
        }

        public CObjectAccessible CommandsAccessible
        {
            get { return FCommandsAccessible; }
            set { FCommandsAccessible = value; }
        }

        public CObjectAccessible ReportsAccessible
        {
            get { return FReportsAccessible; }
            set { FReportsAccessible = value; }
        }

        public CObjectAccessible UserReportsAccessible
        {
            get { return FUserReportsAccessible; }
            set { FUserReportsAccessible = value; }
        }

        public CListAccessLevel UserReportDesignsAccessLevel
        {
            get { return FUserReportDesignsAccessLevel; }
            set { FUserReportDesignsAccessLevel = value; }
        }

        public CDefaultYesNo OnlyOwnCreatedReportsAccessible
        {
            get { return FOnlyOwnCreatedReportsAccessible; }
            set { FOnlyOwnCreatedReportsAccessible = value; }
        }

        public CListAccessLevel PartsAccessLevel
        {
            get { return FPartsAccessLevel; }
            set { FPartsAccessLevel = value; }
        }

        public CFieldAccessLevel PartFieldsAccessLevel
        {
            get { return FPartFieldsAccessLevel; }
            set { FPartFieldsAccessLevel = value; }
        }

        public CObjectAccessible PartFormsAccessible
        {
            get { return FPartFormsAccessible; }
            set { FPartFormsAccessible = value; }
        }

        public CObjectAccessible PartFormButtonsAccessible
        {
            get { return FPartFormButtonsAccessible; }
            set { FPartFormButtonsAccessible = value; }
        }

        public CObjectAccessible PartCommandsAccessible
        {
            get { return FPartCommandsAccessible; }
            set { FPartCommandsAccessible = value; }
        }

        public CDefaultYesNo PartOnlyOwnCreatedRecordsAccessible
        {
            get { return FPartOnlyOwnCreatedRecordsAccessible; }
            set { FPartOnlyOwnCreatedRecordsAccessible = value; }
        }

        public CListAccessLevel PartManagersAccessLevel
        {
            get { return FPartManagersAccessLevel; }
            set { FPartManagersAccessLevel = value; }
        }

        public CFieldAccessLevel PartManagerFieldsAccessLevel
        {
            get { return FPartManagerFieldsAccessLevel; }
            set { FPartManagerFieldsAccessLevel = value; }
        }

        public CObjectAccessible PartManagerCommandsAccessible
        {
            get { return FPartManagerCommandsAccessible; }
            set { FPartManagerCommandsAccessible = value; }
        }

        public CDefaultYesNo PartManagerOnlyOwnCreatedRecordsAccessible
        {
            get { return FPartManagerOnlyOwnCreatedRecordsAccessible; }
            set { FPartManagerOnlyOwnCreatedRecordsAccessible = value; }
        }

        public CListAccessLevel TablesAccessLevel
        {
            get { return FTablesAccessLevel; }
            set { FTablesAccessLevel = value; }
        }

        public CFieldAccessLevel TableFieldsAccessLevel
        {
            get { return FTableFieldsAccessLevel; }
            set { FTableFieldsAccessLevel = value; }
        }

        public CDefaultYesNo TableOnlyOwnCreatedRecordsAccessible
        {
            get { return FTableOnlyOwnCreatedRecordsAccessible; }
            set { FTableOnlyOwnCreatedRecordsAccessible = value; }
        }

        public CListAccessLevel ViewsAccessLevel
        {
            get { return FViewsAccessLevel; }
            set { FViewsAccessLevel = value; }
        }

        public CFieldAccessLevel ViewFieldsAccessLevel
        {
            get { return FViewFieldsAccessLevel; }
            set { FViewFieldsAccessLevel = value; }
        }

        public CDefaultYesNo ViewOnlyOwnCreatedRecordsAccessible
        {
            get { return FViewOnlyOwnCreatedRecordsAccessible; }
            set { FViewOnlyOwnCreatedRecordsAccessible = value; }
        }

        public CListAccessLevel ManagedViewsAccessLevel
        {
            get { return FManagedViewsAccessLevel; }
            set { FManagedViewsAccessLevel = value; }
        }

        public CFieldAccessLevel ManagedViewFieldsAccessLevel
        {
            get { return FManagedViewFieldsAccessLevel; }
            set { FManagedViewFieldsAccessLevel = value; }
        }

        public CDefaultYesNo ManagedViewOnlyOwnCreatedRecordsAccessible
        {
            get { return FManagedViewOnlyOwnCreatedRecordsAccessible; }
            set { FManagedViewOnlyOwnCreatedRecordsAccessible = value; }
        }

        public CListAccessLevel UnManagedViewsAccessLevel
        {
            get { return FUnManagedViewsAccessLevel; }
            set { FUnManagedViewsAccessLevel = value; }
        }

        public CFieldAccessLevel UnManagedViewFieldsAccessLevel
        {
            get { return FUnManagedViewFieldsAccessLevel; }
            set { FUnManagedViewFieldsAccessLevel = value; }
        }

        public CDefaultYesNo UnManagedViewOnlyOwnCreatedRecordsAccessible
        {
            get { return FUnManagedViewOnlyOwnCreatedRecordsAccessible; }
            set { FUnManagedViewOnlyOwnCreatedRecordsAccessible = value; }
        }

        public CListAccessLevel UnitedViewsAccessLevel
        {
            get { return FUnitedViewsAccessLevel; }
            set { FUnitedViewsAccessLevel = value; }
        }

        public CFieldAccessLevel UnitedViewFieldsAccessLevel
        {
            get { return FUnitedViewFieldsAccessLevel; }
            set { FUnitedViewFieldsAccessLevel = value; }
        }

        public CDefaultYesNo UnitedViewOnlyOwnCreatedRecordsAccessible
        {
            get { return FUnitedViewOnlyOwnCreatedRecordsAccessible; }
            set { FUnitedViewOnlyOwnCreatedRecordsAccessible = value; }
        }

        public CListAccessLevel ProceduresAccessLevel
        {
            get { return FProceduresAccessLevel; }
            set { FProceduresAccessLevel = value; }
        }

        public CFieldAccessLevel ProcedureFieldsAccessLevel
        {
            get { return FProcedureFieldsAccessLevel; }
            set { FProcedureFieldsAccessLevel = value; }
        }

        public CDefaultYesNo ProcedureOnlyOwnCreatedRecordsAccessible
        {
            get { return FProcedureOnlyOwnCreatedRecordsAccessible; }
            set { FProcedureOnlyOwnCreatedRecordsAccessible = value; }
        }

        /// <summary>
        /// Created on first read around LoadUserGroupRoles. HasRole and ClearRoles also go through
        /// this property, so either of them may be what first creates the list.
        /// </summary>
        public CRoleInfoList Roles
        {
            get
            {
                // A null check with no locking, so the property assumes single-threaded first
                // access. The same pattern is used by every lazy list below.
                if (FRoles == null)
                    FRoles = new CRoleInfoList(LoadUserGroupRoles);
                return FRoles;
            }
        }

        /// <summary>
        /// Created around LoadCompanyRights. LoadPeriodRights also reads this list to find the
        /// company right that each period row belongs to, so period rights can only attach to
        /// company rights already present here.
        /// </summary>
        public CCompanyRightInfoList CompanyRights
        {
            get
            {
                if (FCompanyRights == null)
                    FCompanyRights = new CCompanyRightInfoList(LoadCompanyRights);
                return FCompanyRights;
            }
        }

        /// <summary>
        /// Command rights list built around LoadCommandRights. ReportRights and UserReportRights
        /// below have the same shape with their own handlers.
        /// </summary>
        public CAutoLoadList<CCommandRightInfo> CommandRights
        {
            get
            {
                if (FCommandRights == null)
                    FCommandRights = new CAutoLoadList<CCommandRightInfo>(LoadCommandRights);
                return FCommandRights;
            }
        }

        public CAutoLoadList<CReportRightInfo> ReportRights
        {
            get
            {
                if (FReportRights == null)
                    FReportRights = new CAutoLoadList<CReportRightInfo>(LoadReportRights);
                return FReportRights;
            }
        }

        public CAutoLoadList<CReportRightInfo> UserReportRights
        {
            get
            {
                if (FUserReportRights == null)
                    FUserReportRights = new CAutoLoadList<CReportRightInfo>(LoadUserReportRights);
                return FUserReportRights;
            }
        }

        /// <summary>
        /// Built around LoadPartRights. Every item it receives carries a back reference to this
        /// group through GroupInfo.
        /// </summary>
        public CPartRightInfoList PartRights
        {
            get
            {
                if (FPartRights == null)
                    FPartRights = new CPartRightInfoList(LoadPartRights);
                return FPartRights;
            }
        }

        /// <summary>
        /// Built around LoadPartManagerRights; its items also refer back to this group through
        /// GroupInfo.
        /// </summary>
        public CPartManagerRightInfoList PartManagerRights
        {
            get
            {
                if (FPartManagerRights == null)
                    FPartManagerRights = new CPartManagerRightInfoList(LoadPartManagerRights);
                return FPartManagerRights;
            }
        }

        /// <summary>
        /// The six data object lists are built the same way. Each one wraps a one-line handler that
        /// forwards to LoadDataObjectRights with its own object type and this same list.
        /// </summary>
        public CDataObjectRightInfoList TableRights
        {
            get
            {
                if (FTableRights == null)
                    FTableRights = new CDataObjectRightInfoList(LoadTableRights);
                return FTableRights;
            }
        }

        public CDataObjectRightInfoList ViewRights
        {
            get
            {
                if (FViewRights == null)
                    FViewRights = new CDataObjectRightInfoList(LoadViewRights);
                return FViewRights;
            }
        }

        public CDataObjectRightInfoList ManagedViewRights
        {
            get
            {
                if (FManagedViewRights == null)
                    FManagedViewRights = new CDataObjectRightInfoList(LoadManagedViewRights);
                return FManagedViewRights;
            }
        }

        public CDataObjectRightInfoList UnManagedViewRights
        {
            get
            {
                if (FUnManagedViewRights == null)
                    FUnManagedViewRights = new CDataObjectRightInfoList(LoadUnManagedViewRights);
                return FUnManagedViewRights;
            }
        }

        public CDataObjectRightInfoList UnitedViewRights
        {
            get
            {
                if (FUnitedViewRights == null)
                    FUnitedViewRights = new CDataObjectRightInfoList(LoadUnitedViewRights);
                return FUnitedViewRights;
            }
        }

        public CDataObjectRightInfoList ProcedureRights
        {
            get
            {
                if (FProcedureRights == null)
                    FProcedureRights = new CDataObjectRightInfoList(LoadProcedureRights);
                return FProcedureRights;
            }
        }

        /// <summary>
        /// Has no load handler, unlike the other collections. LoadFromRow sets its ParameterInfo
        /// from the projects' group special-right definitions and then parses the row's
        /// SpecialRights text into it.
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

        /// <summary>
        /// Builds the context text used in every exception this class raises: the project's own
        /// identifier message, a line break, then the group name. With Name "Sales", for example,
        /// the message ends in the line "GroupName = Sales". It dereferences
        /// DynamicProjectInfo.ProjectInfo, so a project model must be attached.
        /// </summary>
        public string GetIdentifierMessage()
        {
            return DynamicProjectInfo.ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                "GroupName = " + Name;
        }

        /// <summary>
        /// Maps one group row onto this object. Every enum column is unboxed as byte before the
        /// enum cast, so the column must hold a System.Byte; a boxed Int32 or DBNull there raises
        /// InvalidCastException. Likewise, GroupNo and ProjectNo must be Int32 values, and the text
        /// columns must be non-null strings.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            // The base class reads the row first. The assignments below come after it, so they
            // take precedence for any member that both set.
            base.LoadFromRow(RowView);

            // Only when a project model is attached, the current project's group special-right
            // definitions are put into SpecialRights.ParameterInfo. Reading SpecialRights here
            // also creates that collection on first use.
            if (DynamicProjectInfo != null)
                DynamicProjectInfo.ProjectInfo.SpecialRights.GetRights(CSpecialRightType.Group, SpecialRights.ParameterInfo);

            // Identity columns. No is sent to the loader together with the project number by every
            // Load handler, so the lists later query for the group loaded here.
            No = (int)RowView["GroupNo"];
            Name = (string)RowView["GroupName"];
            // The explanation text goes into the inherited cultural explanations rather than a
            // field of this class.
            CulturalExplanations.Value = (string)RowView["Explanation"];

            // Each flag is stored as a byte and cast to its enum with no range check. A stored
            // number outside the enum's defined members is kept as an undefined enum value.
            OnlyTheseRoles = (CDefaultYesNo)(byte)RowView["OnlyTheseRoles"];
            HasAllRoles = (CDefaultYesNo)(byte)RowView["HasAllRoles"];

            CompaniesAccessible = (CObjectAccessible)(byte)RowView["CompaniesAccessible"];
            PeriodsAccessible = (CObjectAccessible)(byte)RowView["PeriodsAccessible"];

            CommandsAccessible = (CObjectAccessible)(byte)RowView["CommandsAccessible"];

            ReportsAccessible = (CObjectAccessible)(byte)RowView["ReportsAccessible"];
            UserReportsAccessible = (CObjectAccessible)(byte)RowView["UserReportsAccessible"];
            UserReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserReportDesignsAccessLevel"];
            OnlyOwnCreatedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedReportsAccessible"];

            // The part, part manager and data object blocks all read the same column pattern: an
            // AccessLevel, a FieldsAccessLevel and an OnlyOwnCreatedRecordsAccessible column per
            // kind, plus extra flags for parts.
            PartsAccessLevel = (CListAccessLevel)(byte)RowView["PartsAccessLevel"];
            PartFieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["PartFieldsAccessLevel"];
            PartFormsAccessible = (CObjectAccessible)(byte)RowView["PartFormsAccessible"];
            PartFormButtonsAccessible = (CObjectAccessible)(byte)RowView["PartFormButtonsAccessible"];
            PartCommandsAccessible = (CObjectAccessible)(byte)RowView["PartCommandsAccessible"];
            PartOnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["PartOnlyOwnCreatedRecordsAccessible"];

            PartManagersAccessLevel = (CListAccessLevel)(byte)RowView["PartManagersAccessLevel"];
            PartManagerFieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["PartManagerFieldsAccessLevel"];
            PartManagerCommandsAccessible = (CObjectAccessible)(byte)RowView["PartManagerCommandsAccessible"];
            PartManagerOnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["PartManagerOnlyOwnCreatedRecordsAccessible"];

            TablesAccessLevel = (CListAccessLevel)(byte)RowView["TablesAccessLevel"];
            TableFieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["TableFieldsAccessLevel"];
            TableOnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["TableOnlyOwnCreatedRecordsAccessible"];

            ViewsAccessLevel = (CListAccessLevel)(byte)RowView["ViewsAccessLevel"];
            ViewFieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["ViewFieldsAccessLevel"];
            ViewOnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["ViewOnlyOwnCreatedRecordsAccessible"];

            ManagedViewsAccessLevel = (CListAccessLevel)(byte)RowView["ManagedViewsAccessLevel"];
            ManagedViewFieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["ManagedViewFieldsAccessLevel"];
            ManagedViewOnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["ManagedViewOnlyOwnCreatedRecordsAccessible"];

            UnManagedViewsAccessLevel = (CListAccessLevel)(byte)RowView["UnManagedViewsAccessLevel"];
            UnManagedViewFieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["UnManagedViewFieldsAccessLevel"];
            UnManagedViewOnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["UnManagedViewOnlyOwnCreatedRecordsAccessible"];

            UnitedViewsAccessLevel = (CListAccessLevel)(byte)RowView["UnitedViewsAccessLevel"];
            UnitedViewFieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["UnitedViewFieldsAccessLevel"];
            UnitedViewOnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["UnitedViewOnlyOwnCreatedRecordsAccessible"];

            ProceduresAccessLevel = (CListAccessLevel)(byte)RowView["ProceduresAccessLevel"];
            ProcedureFieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["ProcedureFieldsAccessLevel"];
            ProcedureOnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["ProcedureOnlyOwnCreatedRecordsAccessible"];

            // Group special-right definitions are fetched again, this time from the project
            // matched by the row's ProjectNo, right before the stored text is parsed into
            // SpecialRights.
            DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ProjectNo"]).SpecialRights.GetRights(CSpecialRightType.Group, SpecialRights.ParameterInfo);
            Exception Ex2 = null;
            // TryParse reports failure through its return value and hands the cause out in Ex2.
            // While the project list's State is Default, the failure is ignored and the group
            // still loads. In any other state the row is rejected with CProjectException, which
            // carries Ex2 as inner exception and the raw text for diagnosis.
            if (!SpecialRights.TryParse((string)RowView["SpecialRights"], ref Ex2))
                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                { }
                else
                    throw new CProjectException("Grup özel hakları parse edilemedi !" + Environment.NewLine
                        + GetIdentifierMessage() + Environment.NewLine
                        + RowView["SpecialRights"], Ex2);
        }

        /// <summary>
        /// Loads every lazily built collection in a fixed order: roles, company rights, command
        /// rights, the two report lists, part and part manager rights, then the six data object
        /// lists. Period rights are not listed because they hang off each company right's
        /// PeriodRights. SpecialRights is absent because LoadFromRow fills it. An exception from
        /// any list propagates at once, so the lists after it stay unloaded.
        /// </summary>
        public void Load()
        {
            Roles.Load();

            // Company rights load before the rest of the rights. Period rights attach to these
            // company rights later, but command and report scoping looks companies up in
            // DynamicProjectInfo.Companies, not here.
            CompanyRights.Load();
            CommandRights.Load();

            ReportRights.Load();
            UserReportRights.Load();

            PartRights.Load();
            PartManagerRights.Load();

            TableRights.Load();
            ViewRights.Load();
            ManagedViewRights.Load();
            UnManagedViewRights.Load();
            UnitedViewRights.Load();
            ProcedureRights.Load();
        }

        /// <summary>
        /// Rebuilds Roles from the loader's rows for this project and group. Each RoleNo is looked
        /// up in the project's role list instead of creating a new role object, so Roles holds the
        /// project's own CRoleInfo instances.
        /// </summary>
        protected void LoadUserGroupRoles(Object Sender, EventArgs e)
        {
            // Without a loader the list is left exactly as it was, not cleared. Every handler
            // below shares this early return.
            if (DynamicLoader == null)
                return;

            try
            {
                // Cleared first so that a reload replaces the list rather than appending to it.
                // The catch clears it again, so a failure midway leaves no partial list.
                ClearRoles();

                // The DataTable is disposed when the loop finishes or throws. Rows are visited in
                // the order of its DefaultView.
                using (DataTable J = DynamicLoader.LoadUserGroupRoles(DynamicProjectInfo.ProjectInfo.No, No))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        // RoleNo must be an Int32 column. GetByNo returning null is the only case
                        // treated as a missing role.
                        CRoleInfo RoleInfo = DynamicProjectInfo.ProjectInfo.Roles.GetByNo((int)RowView["RoleNo"]);

                        // A RoleNo the project doesn't know is skipped silently in the Default
                        // state and raises an error otherwise. The same Default-state rule applies
                        // to every lookup in the handlers below.
                        if (RoleInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Gruba ait rol bulunamadı !" + Environment.NewLine
                                    + GetIdentifierMessage() + Environment.NewLine
                                    + "RoleNo = " + RowView["RoleNo"]);
                        }
                        else
                            Roles.Add(RoleInfo);
                    }
            }
            catch (Exception Ex)
            {
                // Empties the list on any failure, including the CProjectException thrown above,
                // then rethrows the same exception object to the caller.
                ClearRoles(); throw Ex;
            }
        }

        /// <summary>
        /// Builds one CCompanyRightInfo per row whose CompanyNo resolves in
        /// DynamicProjectInfo.Companies. The right gets the row's two accessibility columns, and
        /// its special rights are parsed with the Company definitions. A right is added only if
        /// both the company lookup and the parse succeed. The handler also wires up how period
        /// rights load; see the first-right logic below.
        /// </summary>
        protected void LoadCompanyRights(Object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                ClearCompanyRights();

                // Tracks the first company right actually added, not the first row. Rows dropped
                // for a missing company or unparsable special rights do not count.
                CCompanyRightInfo FirstCompanyRightInfo = null;

                using (DataTable J = DynamicLoader.LoadCompanyRights(DynamicProjectInfo.ProjectInfo.No, No))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        // A fresh right object per row; when the row is dropped, the object is
                        // simply discarded and never reaches the list.
                        CCompanyRightInfo CompanyRightInfo = new CCompanyRightInfo();
                        CompanyRightInfo.CompanyInfo = DynamicProjectInfo.Companies.GetByNo((int)RowView["CompanyNo"]);
                        if (CompanyRightInfo.CompanyInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Firma hakkına ait firma bulunamadı !" + Environment.NewLine
                                    + GetIdentifierMessage() + Environment.NewLine
                                    + "CompanyNo = " + RowView["CompanyNo"]);
                        }
                        else
                        {
                            // Accessibility values are read only after the company has resolved.
                            CompanyRightInfo.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];
                            CompanyRightInfo.PeriodsAccessible = (CObjectAccessible)(byte)RowView["PeriodsAccessible"];

                            // The Company-type definitions come from the project matched by the
                            // row's ProjectNo and are put in place before the row's SpecialRights
                            // text is parsed.
                            DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ProjectNo"]).SpecialRights.GetRights(CSpecialRightType.Company, CompanyRightInfo.SpecialRights.ParameterInfo);
                            Exception Ex2 = null;
                            // A parse failure drops this company right in the Default state. A
                            // dropped right is never added, so no period rights can attach to that
                            // company later.
                            if (!CompanyRightInfo.SpecialRights.TryParse((string)RowView["SpecialRights"], ref Ex2))
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                { }
                                else
                                    throw new CProjectException("Firma özel hakları parse edilemedi !" + Environment.NewLine
                                        + GetIdentifierMessage() + Environment.NewLine
                                        + "CompanyName = " + CompanyRightInfo.CompanyInfo.Name + Environment.NewLine
                                        + RowView["SpecialRights"], Ex2);
                            }
                            else
                            {
                                CompanyRights.Add(CompanyRightInfo);

                                // Period loading is shared between company rights. The first
                                // company right gets LoadPeriodRights as its period list's loader,
                                // and each later one gets the first list's CallOnLoadItems as its
                                // owner callback. LoadPeriodRights reads every period row of the
                                // group in one query and routes the rows by CompanyNo. For
                                // example, if rights for companies 3 and 7 are added in that
                                // order, company 3's list holds the handler and company 7's list
                                // points at company 3's call.
                                if (FirstCompanyRightInfo == null)
                                {
                                    FirstCompanyRightInfo = CompanyRightInfo;
                                    CompanyRightInfo.PeriodRights.OnLoadItems = LoadPeriodRights;
                                }
                                else
                                    CompanyRightInfo.PeriodRights.OwnerCallOnLoadItems = FirstCompanyRightInfo.PeriodRights.CallOnLoadItems;
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                ClearCompanyRights(); throw Ex;
            }
        }

        /// <summary>
        /// Fills the PeriodRights lists of all company rights at once. Each row is routed by
        /// CompanyNo through CompanyRights.GetByCompanyNo. Its PeriodNo is then resolved among that
        /// company's Periods, and its special rights are parsed with the Period definitions. Rows
        /// whose company has no right here, whose period is unknown, or whose text fails to parse
        /// are dropped in the Default state and raise CProjectException otherwise.
        /// </summary>
        protected void LoadPeriodRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                // Empties every company right's period list before reloading, because the rows for
                // all companies are read again. The catch does the same on failure, so no company
                // keeps half of its periods.
                ClearPeriodRights();

                // One query for the whole group; it is not split by company.
                using (DataTable J = DynamicLoader.LoadPeriodRights(DynamicProjectInfo.ProjectInfo.No, No))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        // Only company rights already in the list can receive period rows. A
                        // period row for a company with no company right here counts as an error
                        // outside the Default state.
                        CCompanyRightInfo CompanyRightInfo = CompanyRights.GetByCompanyNo((int)RowView["CompanyNo"]);
                        if (CompanyRightInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Dönem hakkının ait olduğu firma hakkı bulunamadı !" + Environment.NewLine
                                    + GetIdentifierMessage() + Environment.NewLine
                                    + "CompanyNo = " + RowView["CompanyNo"] + Environment.NewLine
                                    + "PeriodNo = " + RowView["PeriodNo"]);
                        }
                        else
                        {
                            CPeriodRightInfo PeriodRightInfo = new CPeriodRightInfo();
                            // PeriodNo is resolved within the Periods collection of the company
                            // that the right belongs to, not in a project-wide list.
                            PeriodRightInfo.PeriodInfo = CompanyRightInfo.CompanyInfo.Periods.GetByNo((int)RowView["PeriodNo"]);
                            if (PeriodRightInfo.PeriodInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                { }
                                else
                                    throw new CProjectException("Dönem hakkına ait dönem bulunamadı !" + Environment.NewLine
                                        + GetIdentifierMessage() + Environment.NewLine
                                        + "CompanyName = " + CompanyRightInfo.CompanyInfo.Name + Environment.NewLine
                                        + "PeriodNo = " + RowView["PeriodNo"]);
                            }
                            else
                            {
                                // Only a resolved period gets its Accessible value and special
                                // rights.
                                PeriodRightInfo.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];

                                // Uses the Period right type, with definitions from the project
                                // matched by the row's ProjectNo, before this period's
                                // SpecialRights text is parsed.
                                DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ProjectNo"]).SpecialRights.GetRights(CSpecialRightType.Period, PeriodRightInfo.SpecialRights.ParameterInfo);
                                Exception Ex2 = null;
                                // The error message names both the company and the period, which
                                // are both resolved at this point.
                                if (!PeriodRightInfo.SpecialRights.TryParse((string)RowView["SpecialRights"], ref Ex2))
                                {
                                    if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                    { }
                                    else
                                        throw new CProjectException("Dönem özel hakları parse edilemedi !" + Environment.NewLine
                                            + GetIdentifierMessage() + Environment.NewLine
                                            + "CompanyName = " + CompanyRightInfo.CompanyInfo.Name + Environment.NewLine
                                            + "Period = " + PeriodRightInfo.PeriodInfo.Name + Environment.NewLine
                                            + RowView["SpecialRights"], Ex2);
                                }
                                else
                                    CompanyRightInfo.PeriodRights.Add(PeriodRightInfo);
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                ClearPeriodRights(); throw Ex;
            }
        }

        /// <summary>
        /// Rebuilds CommandRights. Each row names the project owning the command, the command
        /// number, optionally a company and a period, and an Accessible value. Rows pointing at an
        /// unknown project, command, company or period are dropped in the Default state and raise
        /// CProjectException otherwise.
        /// </summary>
        protected void LoadCommandRights(Object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                ClearCommandRights();

                using (DataTable J = DynamicLoader.LoadCommandRights(DynamicProjectInfo.ProjectInfo.No, No))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        CProjectInfo CommandProjectInfo = null;
                        // Commands may belong to another project. When CommandProjectNo equals the
                        // current project's No, the current ProjectInfo is used directly;
                        // otherwise the project is looked up in ProjectInfo.Projects. For example,
                        // with current No 1 and a row value of 4, the command is resolved among
                        // project 4's Commands.
                        if (DynamicProjectInfo.ProjectInfo.No == (int)RowView["CommandProjectNo"])
                            CommandProjectInfo = DynamicProjectInfo.ProjectInfo;
                        else
                            CommandProjectInfo = DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["CommandProjectNo"]);

                        // When the owning project cannot be found, the whole row is skipped before
                        // any right object is created.
                        if (CommandProjectInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Komut hakkına ait proje bulunamadı !" + Environment.NewLine
                                + GetIdentifierMessage() + Environment.NewLine
                                + "CommandProjectNo = " + RowView["CommandProjectNo"]);
                        }
                        else
                        {
                            CCommandRightInfo CommandRightInfo = new CCommandRightInfo();
                            // The command number is resolved only within the owning project chosen
                            // above.
                            CommandRightInfo.ObjectInfo = CommandProjectInfo.Commands.GetByNo((int)RowView["CommandNo"]);
                            if (CommandRightInfo.ObjectInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                { }
                                else
                                    throw new CProjectException("Komut hakkına ait rapor bulunamadı !" + Environment.NewLine
                                        + GetIdentifierMessage() + Environment.NewLine
                                        + "CommandNo = " + RowView["CommandNo"]);
                            }
                            else
                            {
                                // A CompanyNo of 0 leaves CompanyInfo unset, and then PeriodNo is
                                // not examined at all. With a non-zero CompanyNo the company must
                                // resolve, and a non-zero PeriodNo is then resolved within that
                                // company's Periods. For example, CompanyNo 2 with PeriodNo 0
                                // gives company 2 and no PeriodInfo, while CompanyNo 0 with
                                // PeriodNo 5 ignores the 5.
                                if ((int)RowView["CompanyNo"] != 0)
                                {
                                    CommandRightInfo.CompanyInfo = DynamicProjectInfo.Companies.GetByNo((int)RowView["CompanyNo"]);
                                    if (CommandRightInfo.CompanyInfo == null)
                                    {
                                        if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                        { }
                                        else
                                            throw new CProjectException("Komut hakkına ait firma bulunamadı !" + Environment.NewLine
                                                + GetIdentifierMessage() + Environment.NewLine
                                                + "CompanyNo = " + RowView["CompanyNo"]);
                                        // This continue drops the row after a missing company. In
                                        // the Default state it is the only thing that keeps the
                                        // right out of the list, because the empty block before it
                                        // does not leave the branch.
                                        continue;
                                    }
                                    else if ((int)RowView["PeriodNo"] != 0)
                                    {
                                        // PeriodNo is resolved in the companies list of the
                                        // project model, through the right's own resolved company.
                                        CommandRightInfo.PeriodInfo = CommandRightInfo.CompanyInfo.Periods.GetByNo((int)RowView["PeriodNo"]);
                                        if (CommandRightInfo.PeriodInfo == null)
                                        {
                                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                            { }
                                            else
                                                throw new CProjectException("Komut hakkına ait dönem bulunamadı !" + Environment.NewLine
                                                    + GetIdentifierMessage() + Environment.NewLine
                                                    + "PeriodNo = " + RowView["PeriodNo"]);
                                            // Same rule for a missing period: without this
                                            // continue, the right would be added with a null
                                            // PeriodInfo.
                                            continue;
                                        }
                                    }
                                }

                                // Accessible is read only once the command and any company or
                                // period have resolved, right before the add.
                                CommandRightInfo.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];

                                CommandRights.Add(CommandRightInfo);
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                ClearCommandRights(); throw Ex;
            }
        }

        /// <summary>
        /// Same flow as LoadCommandRights, but the object is resolved in the owning project's
        /// Reports collection and the result goes into ReportRights. Rows with an unknown project,
        /// report, company or period are dropped or rejected by the same Default-state rule.
        /// </summary>
        protected void LoadReportRights(Object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                ClearReportRights();

                using (DataTable J = DynamicLoader.LoadReportRights(DynamicProjectInfo.ProjectInfo.No, No))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        CProjectInfo ReportProjectInfo = null;
                        // Same project resolution as for commands, keyed by ReportProjectNo: the
                        // current project is used directly, and any other number is looked up in
                        // ProjectInfo.Projects.
                        if (DynamicProjectInfo.ProjectInfo.No == (int)RowView["ReportProjectNo"])
                            ReportProjectInfo = DynamicProjectInfo.ProjectInfo;
                        else
                            ReportProjectInfo = DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ReportProjectNo"]);

                        if (ReportProjectInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Rapor hakkına ait proje bulunamadı !" + Environment.NewLine
                                + GetIdentifierMessage() + Environment.NewLine
                                + "ReportProjectNo = " + RowView["ReportProjectNo"]);
                        }
                        else
                        {
                            CReportRightInfo ReportRightInfo = new CReportRightInfo();
                            // Report numbers are resolved in the Reports collection of the project
                            // chosen above.
                            ReportRightInfo.ObjectInfo = ReportProjectInfo.Reports.GetByNo((int)RowView["ReportNo"]);
                            if (ReportRightInfo.ObjectInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                { }
                                else
                                    throw new CProjectException("Rapor hakkına ait rapor bulunamadı !" + Environment.NewLine
                                        + GetIdentifierMessage() + Environment.NewLine
                                        + "ReportNo = " + RowView["ReportNo"]);
                            }
                            else
                            {
                                // Company and period scoping follows the command rules: 0 means
                                // unscoped, and a period is read only under a resolved company.
                                if ((int)RowView["CompanyNo"] != 0)
                                {
                                    ReportRightInfo.CompanyInfo = DynamicProjectInfo.Companies.GetByNo((int)RowView["CompanyNo"]);
                                    if (ReportRightInfo.CompanyInfo == null)
                                    {
                                        if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                        { }
                                        else
                                            throw new CProjectException("Rapor hakkına ait firma bulunamadı !" + Environment.NewLine
                                                + GetIdentifierMessage() + Environment.NewLine
                                                + "CompanyNo = " + RowView["CompanyNo"]);
                                        // Drops the row when the company is missing, in the
                                        // Default state as well.
                                        continue;
                                    }
                                    else if ((int)RowView["PeriodNo"] != 0)
                                    {
                                        ReportRightInfo.PeriodInfo = ReportRightInfo.CompanyInfo.Periods.GetByNo((int)RowView["PeriodNo"]);
                                        if (ReportRightInfo.PeriodInfo == null)
                                        {
                                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                            { }
                                            else
                                                throw new CProjectException("Rapor hakkına ait dönem bulunamadı !" + Environment.NewLine
                                                    + GetIdentifierMessage() + Environment.NewLine
                                                    + "PeriodNo = " + RowView["PeriodNo"]);
                                            // Drops the row when the period is missing, so that no
                                            // right is added with a null PeriodInfo.
                                            continue;
                                        }
                                    }
                                }

                                // The value is taken from the Accessible column of this row.
                                ReportRightInfo.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];

                                ReportRights.Add(ReportRightInfo);
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                ClearReportRights(); throw Ex;
            }
        }

        /// <summary>
        /// Mirror of LoadReportRights over the loader's user-report rows. The items are the same
        /// CReportRightInfo type, report numbers are resolved in the same Reports collection of the
        /// owning project, and the results go into UserReportRights.
        /// </summary>
        protected void LoadUserReportRights(Object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                ClearUserReportRights();

                using (DataTable J = DynamicLoader.LoadUserReportRights(DynamicProjectInfo.ProjectInfo.No, No))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        CProjectInfo ReportProjectInfo = null;
                        // Same project choice as the other report list: the current project when
                        // the numbers match, otherwise a lookup in Projects.
                        if (DynamicProjectInfo.ProjectInfo.No == (int)RowView["ReportProjectNo"])
                            ReportProjectInfo = DynamicProjectInfo.ProjectInfo;
                        else
                            ReportProjectInfo = DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ReportProjectNo"]);

                        if (ReportProjectInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Kullanıcı rapor hakkına ait proje bulunamadı !" + Environment.NewLine
                                + GetIdentifierMessage() + Environment.NewLine
                                + "ReportProjectNo = " + RowView["ReportProjectNo"]);
                        }
                        else
                        {
                            CReportRightInfo ReportRightInfo = new CReportRightInfo();
                            ReportRightInfo.ObjectInfo = ReportProjectInfo.Reports.GetByNo((int)RowView["ReportNo"]);
                            if (ReportRightInfo.ObjectInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                { }
                                else
                                    throw new CProjectException("Kullanıcı rapor hakkına ait rapor bulunamadı !" + Environment.NewLine
                                    + GetIdentifierMessage() + Environment.NewLine
                                    + "ReportNo = " + RowView["ReportNo"]);
                            }
                            else
                            {
                                // Same company and period scoping as in LoadReportRights; 0 in
                                // CompanyNo leaves the right unscoped.
                                if ((int)RowView["CompanyNo"] != 0)
                                {
                                    ReportRightInfo.CompanyInfo = DynamicProjectInfo.Companies.GetByNo((int)RowView["CompanyNo"]);
                                    if (ReportRightInfo.CompanyInfo == null)
                                    {
                                        if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                        { }
                                        else
                                            throw new CProjectException("Kullanıcı rapor hakkına ait firma bulunamadı !" + Environment.NewLine
                                            + GetIdentifierMessage() + Environment.NewLine
                                            + "CompanyNo = " + RowView["CompanyNo"]);
                                        // Skips the row once the company is missing.
                                        continue;
                                    }
                                    else if ((int)RowView["PeriodNo"] != 0)
                                    {
                                        ReportRightInfo.PeriodInfo = ReportRightInfo.CompanyInfo.Periods.GetByNo((int)RowView["PeriodNo"]);
                                        if (ReportRightInfo.PeriodInfo == null)
                                        {
                                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                            { }
                                            else
                                                throw new CProjectException("Kullanıcı rapor hakkına ait dönem bulunamadı !" + Environment.NewLine
                                                    + GetIdentifierMessage() + Environment.NewLine
                                                    + "PeriodNo = " + RowView["PeriodNo"]);
                                            // Skips the row once the period is missing.
                                            continue;
                                        }
                                    }
                                }

                                // Read after all lookups succeed, just before the right joins
                                // UserReportRights.
                                ReportRightInfo.Accessible = (CObjectAccessible)(byte)RowView["Accessible"];

                                UserReportRights.Add(ReportRightInfo);
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                ClearUserReportRights(); throw Ex;
            }
        }

        /// <summary>
        /// Rebuilds PartRights. Project, part, company and period are resolved as in the handlers
        /// above. Each row also carries many access values, a filter text parsed against the part's
        /// main table fields, and special rights parsed with the Part definitions. A right is added
        /// only if both texts parse, and the first failing parse decides which error is raised.
        /// </summary>
        protected void LoadPartRights(Object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                ClearPartRights();

                using (DataTable J = DynamicLoader.LoadPartRights(DynamicProjectInfo.ProjectInfo.No, No))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        CProjectInfo PartProjectInfo = null;
                        // The owning project is chosen by PartProjectNo, using the current project
                        // directly when the numbers match.
                        if (DynamicProjectInfo.ProjectInfo.No == (int)RowView["PartProjectNo"])
                            PartProjectInfo = DynamicProjectInfo.ProjectInfo;
                        else
                            PartProjectInfo = DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["PartProjectNo"]);

                        if (PartProjectInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Bölüm hakkına ait proje bulunamadı !" + Environment.NewLine
                                + GetIdentifierMessage() + Environment.NewLine
                                + "PartProjectNo = " + RowView["PartProjectNo"]);
                        }
                        else
                        {
                            CPartRightInfo PartRightInfo = new CPartRightInfo();
                            // Each part right keeps a back reference to this group.
                            PartRightInfo.GroupInfo = this;
                            // The part number is resolved in the Parts collection of the owning
                            // project.
                            PartRightInfo.PartInfo = PartProjectInfo.Parts.GetByNo((int)RowView["PartNo"]);
                            if (PartRightInfo.PartInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                { }
                                else
                                    throw new CProjectException("Bölüm hakkına ait bölüm bulunamadı !" + Environment.NewLine
                                        + GetIdentifierMessage() + Environment.NewLine
                                        + "PartNo = " + RowView["PartNo"]);
                            }
                            else
                            {
                                // Here the period check is a separate if after the company
                                // branch's continue. It behaves the same as the else-if form in
                                // the command and report handlers, since a missing company has
                                // already left the iteration.
                                if ((int)RowView["CompanyNo"] != 0)
                                {
                                    PartRightInfo.CompanyInfo = DynamicProjectInfo.Companies.GetByNo((int)RowView["CompanyNo"]);
                                    if (PartRightInfo.CompanyInfo == null)
                                    {
                                        if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                        { }
                                        else
                                            throw new CProjectException("Bölüm hakkına ait firma bulunamadı !" + Environment.NewLine
                                                + GetIdentifierMessage() + Environment.NewLine
                                                + "CompanyNo = " + RowView["CompanyNo"]);
                                        // Drops the row when the company is missing, in the
                                        // Default state as well.
                                        continue;
                                    }
                                    if ((int)RowView["PeriodNo"] != 0)
                                    {
                                        PartRightInfo.PeriodInfo = PartRightInfo.CompanyInfo.Periods.GetByNo((int)RowView["PeriodNo"]);
                                        if (PartRightInfo.PeriodInfo == null)
                                        {
                                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                            { }
                                            else
                                                throw new CProjectException("Bölüm hakkına ait dönem bulunamadı !" + Environment.NewLine
                                                    + GetIdentifierMessage() + Environment.NewLine
                                                    + "PeriodNo = " + RowView["PeriodNo"]);
                                            // Drops the row when the period is missing, so that no
                                            // part right is added with a null PeriodInfo.
                                            continue;
                                        }
                                    }
                                }

                                // The part's own access values are read straight from the row; all
                                // of them are byte columns cast to their enums.
                                PartRightInfo.AccessLevel = (CListAccessLevel)(byte)RowView["AccessLevel"];
                                PartRightInfo.FieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["FieldsAccessLevel"];
                                PartRightInfo.OnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedRecordsAccessible"];
                                PartRightInfo.FormsAccessible = (CObjectAccessible)(byte)RowView["FormsAccessible"];
                                PartRightInfo.FormButtonsAccessible = (CObjectAccessible)(byte)RowView["FormButtonsAccessible"];
                                PartRightInfo.CommandsAccessible = (CObjectAccessible)(byte)RowView["CommandsAccessible"];
                                // Report settings go into two nested objects: ReportRights takes
                                // the plain report columns, and SingleRecordReportRights takes the
                                // SingleRecord columns. Their column names don't follow one
                                // pattern. For example, UserSingleRecordReportsAccessible feeds
                                // SingleRecordReportRights.UserReportsAccessible, while
                                // OnlyOwnCreatedSingleRecordReportsAccessible feeds its
                                // OnlyOwnCreatedReportsAccessible. Check each name when adding a
                                // column.
                                PartRightInfo.ReportRights.ReportsAccessible = (CObjectAccessible)(byte)RowView["ReportsAccessible"];
                                PartRightInfo.ReportRights.RelationedReportsAccessible = (CObjectAccessible)(byte)RowView["RelationedReportsAccessible"];
                                PartRightInfo.ReportRights.UserReportsAccessible = (CObjectAccessible)(byte)RowView["UserReportsAccessible"];
                                PartRightInfo.ReportRights.UserReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserReportDesignsAccessLevel"];
                                PartRightInfo.ReportRights.OnlyOwnCreatedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedReportsAccessible"];
                                PartRightInfo.ReportRights.UserRelationedReportsAccessible = (CObjectAccessible)(byte)RowView["UserRelationedReportsAccessible"];
                                PartRightInfo.ReportRights.UserRelationedReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserRelationedReportDesignsAccessLevel"];
                                PartRightInfo.ReportRights.OnlyOwnCreatedRelationedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedRelationedReportsAccessible"];
                                PartRightInfo.SingleRecordReportRights.ReportsAccessible = (CObjectAccessible)(byte)RowView["SingleRecordReportsAccessible"];
                                PartRightInfo.SingleRecordReportRights.RelationedReportsAccessible = (CObjectAccessible)(byte)RowView["SingleRecordRelationedReportsAccessible"];
                                PartRightInfo.SingleRecordReportRights.UserReportsAccessible = (CObjectAccessible)(byte)RowView["UserSingleRecordReportsAccessible"];
                                PartRightInfo.SingleRecordReportRights.UserReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserSingleRecordReportDesignsAccessLevel"];
                                PartRightInfo.SingleRecordReportRights.OnlyOwnCreatedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedSingleRecordReportsAccessible"];
                                PartRightInfo.SingleRecordReportRights.UserRelationedReportsAccessible = (CObjectAccessible)(byte)RowView["UserSingleRecordRelationedReportsAccessible"];
                                PartRightInfo.SingleRecordReportRights.UserRelationedReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserSingleRecordRelationedReportDesignsAccessLevel"];
                                PartRightInfo.SingleRecordReportRights.OnlyOwnCreatedRelationedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedSingleRecordRelationedReportsAccessible"];
                                // This filter access level is read from the row before the filter
                                // itself is parsed.
                                PartRightInfo.FiltersAccessLevel = (CListAccessLevel)(byte)RowView["FiltersAccessLevel"];
                                // Fields must be assigned before TryParse so that the filter text
                                // is parsed against the part's main table fields. PartInfo is
                                // non-null here because unresolved parts left the branch earlier.
                                PartRightInfo.Filter.Fields = PartRightInfo.PartInfo.MainTableInfo.Fields;
                                // One Ex2 variable serves both the filter parse and the
                                // special-rights parse below.
                                Exception Ex2 = null;
                                if (!PartRightInfo.Filter.TryParse((string)RowView["Filter"], ref Ex2))
                                {
                                    if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                    { }
                                    else
                                        throw new CProjectException("Bölüm hakkı filtresi parse edilemedi !" + Environment.NewLine
                                            + GetIdentifierMessage() + Environment.NewLine
                                            + PartRightInfo.PartInfo.GetIdentifierMessage() + Environment.NewLine
                                            + RowView["Filter"], Ex2);
                                }
                                else
                                {
                                    // Special rights are parsed only after the filter parse
                                    // succeeded, with Part definitions from the project matched by
                                    // the row's ProjectNo.
                                    DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ProjectNo"]).SpecialRights.GetRights(CSpecialRightType.Part, PartRightInfo.SpecialRights.ParameterInfo);
                                    if (!PartRightInfo.SpecialRights.TryParse((string)RowView["SpecialRights"], ref Ex2))
                                    {
                                        if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                        { }
                                        else
                                            throw new CProjectException("Bölüm özel hakları parse edilemedi !" + Environment.NewLine
                                                + GetIdentifierMessage() + Environment.NewLine
                                                + PartRightInfo.PartInfo.GetIdentifierMessage() + Environment.NewLine
                                                + RowView["SpecialRights"], Ex2);
                                    }
                                    else
                                        PartRights.Add(PartRightInfo);
                                }
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                ClearPartRights(); throw Ex;
            }
        }

        /// <summary>
        /// Rebuilds PartManagerRights with the same resolution rules as part rights, using
        /// ManagerProjectNo and ManagerNo to find the manager in the owning project's PartManagers.
        /// These rows carry a single set of report settings and a filter parsed against the
        /// manager's own Fields. They have no special rights.
        /// </summary>
        protected void LoadPartManagerRights(Object Sender, EventArgs e)
        {

            if (DynamicLoader == null)
                return;

            try
            {
                ClearPartManagerRights();

                using (DataTable J = DynamicLoader.LoadPartManagerRights(DynamicProjectInfo.ProjectInfo.No, No))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        CProjectInfo ManagerProjectInfo = null;
                        // The owning project is chosen by ManagerProjectNo, with the same
                        // current-project shortcut as the other handlers.
                        if (DynamicProjectInfo.ProjectInfo.No == (int)RowView["ManagerProjectNo"])
                            ManagerProjectInfo = DynamicProjectInfo.ProjectInfo;
                        else
                            ManagerProjectInfo = DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ManagerProjectNo"]);

                        if (ManagerProjectInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Bölüm yönetici hakkına ait proje bulunamadı !" + Environment.NewLine
                                + GetIdentifierMessage() + Environment.NewLine
                                + "ManagerProjectNo = " + RowView["ManagerProjectNo"]);
                        }
                        else
                        {
                            CPartManagerRightInfo PartManagerRightInfo = new CPartManagerRightInfo();
                            // The object type is fixed to PartManager for every item this handler
                            // builds.
                            PartManagerRightInfo.ObjectType = CReportableObjectType.PartManager;
                            PartManagerRightInfo.GroupInfo = this;
                            // The manager number is resolved only within the owning project's
                            // PartManagers.
                            PartManagerRightInfo.ManagerInfo = ManagerProjectInfo.PartManagers.GetByNo((int)RowView["ManagerNo"]);
                            if (PartManagerRightInfo.ManagerInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                { }
                                else
                                    throw new CProjectException("Bölüm yönetici hakkına ait bölüm yönetici bulunamadı !" + Environment.NewLine
                                        + GetIdentifierMessage() + Environment.NewLine
                                        + "ManagerNo = " + RowView["ManagerNo"]);
                            }
                            else
                            {
                                // Company and period scoping as for parts: CompanyNo 0 skips both
                                // lookups, and a failed lookup drops the row through continue.
                                if ((int)RowView["CompanyNo"] != 0)
                                {
                                    PartManagerRightInfo.CompanyInfo = DynamicProjectInfo.Companies.GetByNo((int)RowView["CompanyNo"]);
                                    if (PartManagerRightInfo.CompanyInfo == null)
                                    {
                                        if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                        { }
                                        else
                                            throw new CProjectException("Bölüm yönetici hakkına ait firma bulunamadı !" + Environment.NewLine
                                                + GetIdentifierMessage() + Environment.NewLine
                                                + "CompanyNo = " + RowView["CompanyNo"]);
                                        // Skips the row when the company is missing.
                                        continue;
                                    }
                                    if ((int)RowView["PeriodNo"] != 0)
                                    {
                                        PartManagerRightInfo.PeriodInfo = PartManagerRightInfo.CompanyInfo.Periods.GetByNo((int)RowView["PeriodNo"]);
                                        if (PartManagerRightInfo.PeriodInfo == null)
                                        {
                                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                            { }
                                            else
                                                throw new CProjectException("Bölüm yönetici hakkına ait dönem bulunamadı !" + Environment.NewLine
                                                    + GetIdentifierMessage() + Environment.NewLine
                                                    + "PeriodNo = " + RowView["PeriodNo"]);
                                            // Skips the row when the period is missing.
                                            continue;
                                        }
                                    }
                                }

                                // Access values are read once the manager and any scope have
                                // resolved.
                                PartManagerRightInfo.AccessLevel = (CListAccessLevel)(byte)RowView["AccessLevel"];
                                PartManagerRightInfo.FieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["FieldsAccessLevel"];
                                PartManagerRightInfo.OnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedRecordsAccessible"];
                                PartManagerRightInfo.CommandsAccessible = (CObjectAccessible)(byte)RowView["CommandsAccessible"];
                                PartManagerRightInfo.ReportRights.ReportsAccessible = (CObjectAccessible)(byte)RowView["ReportsAccessible"];
                                PartManagerRightInfo.ReportRights.RelationedReportsAccessible = (CObjectAccessible)(byte)RowView["RelationedReportsAccessible"];
                                PartManagerRightInfo.ReportRights.UserReportsAccessible = (CObjectAccessible)(byte)RowView["UserReportsAccessible"];
                                PartManagerRightInfo.ReportRights.UserReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserReportDesignsAccessLevel"];
                                PartManagerRightInfo.ReportRights.OnlyOwnCreatedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedReportsAccessible"];
                                PartManagerRightInfo.ReportRights.UserRelationedReportsAccessible = (CObjectAccessible)(byte)RowView["UserRelationedReportsAccessible"];
                                PartManagerRightInfo.ReportRights.UserRelationedReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserRelationedReportDesignsAccessLevel"];
                                PartManagerRightInfo.ReportRights.OnlyOwnCreatedRelationedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedRelationedReportsAccessible"];
                                PartManagerRightInfo.FiltersAccessLevel = (CListAccessLevel)(byte)RowView["FiltersAccessLevel"];
                                // As with parts, Fields must be set before the filter text is
                                // parsed. ManagerInfo is known to be non-null at this point.
                                PartManagerRightInfo.Filter.Fields = PartManagerRightInfo.ManagerInfo.Fields;
                                Exception Ex2 = null;
                                // A failed filter parse is the only text check for manager rights;
                                // a successful parse adds the right directly.
                                if (!PartManagerRightInfo.Filter.TryParse((string)RowView["Filter"], ref Ex2))
                                {
                                    if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                    { }
                                    else
                                        throw new CProjectException("Bölüm yönetici hakkı filtresi parse edilemedi !" + Environment.NewLine
                                            + GetIdentifierMessage() + Environment.NewLine
                                            + PartManagerRightInfo.ManagerInfo.GetIdentifierMessage() + Environment.NewLine
                                            + RowView["Filter"], Ex2);
                                }
                                else
                                    PartManagerRights.Add(PartManagerRightInfo);
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                ClearPartManagerRights(); throw Ex;
            }
        }

        /// <summary>
        /// Maps a data object type to its list. Table, View, ManagedView, UnManagedView, UnitedView
        /// and Procedure each return their property, which creates the list on first use. Any other
        /// value, such as PartManager, returns null, so callers must check the result before using
        /// it.
        /// </summary>
        public CDataObjectRightInfoList GetObjectRights(CReportableObjectType ObjectType)
        {
            switch (ObjectType)
            {
                case CReportableObjectType.Table: return TableRights;
                case CReportableObjectType.View: return ViewRights;
                case CReportableObjectType.ManagedView: return ManagedViewRights;
                case CReportableObjectType.UnManagedView: return UnManagedViewRights;
                case CReportableObjectType.UnitedView: return UnitedViewRights;
                case CReportableObjectType.Procedure: return ProcedureRights;
                default: return null;
            }
        }

        /// <summary>
        /// Shared loader for the six data object lists. The loader query takes the object type as
        /// well as the project and group numbers. Each row resolves an owning project, then an
        /// object by type and number through GetObjectInfo, then optional company and period; it
        /// then reads access and report settings and parses a filter against the object's Fields.
        /// Clearing uses the ObjectRights argument but adding goes through
        /// GetObjectRights(ObjectType), so the two must name the same list, as each wrapper below
        /// ensures.
        /// </summary>
        private void LoadDataObjectRights(CReportableObjectType ObjectType, CDataObjectRightInfoList ObjectRights)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                // Clears the list that was passed in; the per-item Clear runs first, then the list
                // itself is emptied.
                ClearDataObjectRights(ObjectRights);

                // Only rows of the requested object type are expected back, because ObjectType is
                // part of the query.
                using (DataTable J = DynamicLoader.LoadDataObjectRights(DynamicProjectInfo.ProjectInfo.No, No, ObjectType))
                    foreach (DataRowView RowView in J.DefaultView)
                    {
                        CProjectInfo ObjectProjectInfo = null;
                        // The owning project is picked by ObjectProjectNo, with the same
                        // current-project shortcut used throughout.
                        if (DynamicProjectInfo.ProjectInfo.No == (int)RowView["ObjectProjectNo"])
                            ObjectProjectInfo = DynamicProjectInfo.ProjectInfo;
                        else
                            ObjectProjectInfo = DynamicProjectInfo.ProjectInfo.Projects.GetByNo((int)RowView["ObjectProjectNo"]);

                        if (ObjectProjectInfo == null)
                        {
                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                            { }
                            else
                                throw new CProjectException("Veri nesne hakkına ait proje bulunamadı !" + Environment.NewLine
                                + GetIdentifierMessage() + Environment.NewLine
                                + "ObjectType = " + ObjectType + Environment.NewLine
                                + "ObjectProjectNo = " + RowView["ObjectProjectNo"]);
                        }
                        else
                        {
                            // A new right per row, tagged with this group as its owner.
                            CDataObjectRightInfo ObjectRightInfo = new CDataObjectRightInfo();
                            ObjectRightInfo.GroupInfo = this;
                            // The type is stored on the right before the object lookup, so each
                            // item records which of the six kinds it belongs to.
                            ObjectRightInfo.ObjectType = ObjectType;
                            ObjectRightInfo.ObjectInfo = ObjectProjectInfo.GetObjectInfo(ObjectType, (int)RowView["ObjectNo"]);
                            if (ObjectRightInfo.ObjectInfo == null)
                            {
                                if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                { }
                                else
                                    throw new CProjectException("Veri nesne hakkına ait nesne bulunamadı !" + Environment.NewLine
                                        + GetIdentifierMessage() + Environment.NewLine
                                        + "ObjectType = " + ObjectType + Environment.NewLine
                                        + "ObjectNo = " + RowView["ObjectNo"]);
                            }
                            else
                            {
                                // Same company and period scoping as the handlers above. The error
                                // texts here also name the object, which has resolved at this
                                // point.
                                if ((int)RowView["CompanyNo"] != 0)
                                {
                                    ObjectRightInfo.CompanyInfo = DynamicProjectInfo.Companies.GetByNo((int)RowView["CompanyNo"]);
                                    if (ObjectRightInfo.CompanyInfo == null)
                                    {
                                        if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                        { }
                                        else
                                            throw new CProjectException("Veri nesne hakkına ait firma bulunamadı !" + Environment.NewLine
                                                + GetIdentifierMessage() + Environment.NewLine
                                                + "ObjectType = " + ObjectType + Environment.NewLine
                                                + "ObjectName = " + ObjectRightInfo.ObjectInfo.Name + Environment.NewLine
                                                + "CompanyNo = " + RowView["CompanyNo"]);
                                        // Skips the row once the company is missing.
                                        continue;
                                    }
                                    if ((int)RowView["PeriodNo"] != 0)
                                    {
                                        ObjectRightInfo.PeriodInfo = ObjectRightInfo.CompanyInfo.Periods.GetByNo((int)RowView["PeriodNo"]);
                                        if (ObjectRightInfo.PeriodInfo == null)
                                        {
                                            if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                            { }
                                            else
                                                throw new CProjectException("Veri nesne hakkına ait dönem bulunamadı !" + Environment.NewLine
                                                + GetIdentifierMessage() + Environment.NewLine
                                                + "ObjectType = " + ObjectType + Environment.NewLine
                                                + "ObjectName = " + ObjectRightInfo.ObjectInfo.Name + Environment.NewLine
                                                + "PeriodNo = " + RowView["PeriodNo"]);
                                            // Skips the row once the period is missing.
                                            continue;
                                        }
                                    }
                                }

                                // These are the same access and report columns as in the part
                                // handlers, without the SingleRecord set and without special
                                // rights.
                                ObjectRightInfo.AccessLevel = (CListAccessLevel)(byte)RowView["AccessLevel"];
                                ObjectRightInfo.FieldsAccessLevel = (CFieldAccessLevel)(byte)RowView["FieldsAccessLevel"];
                                ObjectRightInfo.OnlyOwnCreatedRecordsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedRecordsAccessible"];
                                ObjectRightInfo.ReportRights.ReportsAccessible = (CObjectAccessible)(byte)RowView["ReportsAccessible"];
                                ObjectRightInfo.ReportRights.RelationedReportsAccessible = (CObjectAccessible)(byte)RowView["RelationedReportsAccessible"];
                                ObjectRightInfo.ReportRights.UserReportsAccessible = (CObjectAccessible)(byte)RowView["UserReportsAccessible"];
                                ObjectRightInfo.ReportRights.UserReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserReportDesignsAccessLevel"];
                                ObjectRightInfo.ReportRights.OnlyOwnCreatedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedReportsAccessible"];
                                ObjectRightInfo.ReportRights.UserRelationedReportsAccessible = (CObjectAccessible)(byte)RowView["UserRelationedReportsAccessible"];
                                ObjectRightInfo.ReportRights.UserRelationedReportDesignsAccessLevel = (CListAccessLevel)(byte)RowView["UserRelationedReportDesignsAccessLevel"];
                                ObjectRightInfo.ReportRights.OnlyOwnCreatedRelationedReportsAccessible = (CDefaultYesNo)(byte)RowView["OnlyOwnCreatedRelationedReportsAccessible"];
                                ObjectRightInfo.FiltersAccessLevel = (CListAccessLevel)(byte)RowView["FiltersAccessLevel"];
                                // Filter fields come from the resolved data object, so the filter
                                // text is parsed against that object's Fields.
                                ObjectRightInfo.Filter.Fields = ObjectRightInfo.ObjectInfo.Fields;
                                Exception Ex2 = null;
                                if (!ObjectRightInfo.Filter.TryParse((string)RowView["Filter"], ref Ex2))
                                {
                                    if (DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)
                                    { }
                                    else
                                        throw new CProjectException("Veri nesne hakkı filtresi parse edilemedi !" + Environment.NewLine
                                            + GetIdentifierMessage() + Environment.NewLine
                                            + ObjectRightInfo.ObjectInfo.GetIdentifierMessage() + Environment.NewLine
                                            + RowView["Filter"], Ex2);
                                }
                                else
                                    GetObjectRights(ObjectType).Add(ObjectRightInfo);
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                // Clears the argument list on failure. That is the same list the additions went
                // to, as long as the caller paired type and list correctly.
                ClearDataObjectRights(ObjectRights); throw Ex;
            }
        }

        /// <summary>
        /// Handler given to TableRights. Reading TableRights inside it returns the list that
        /// already exists, so no second list is created.
        /// </summary>
        protected void LoadTableRights(Object Sender, EventArgs e)
        {
            LoadDataObjectRights(CReportableObjectType.Table, TableRights);
        }

        /// <summary>
        /// Handler for ViewRights, pairing the View type with its own list.
        /// </summary>
        protected void LoadViewRights(Object Sender, EventArgs e)
        {
            LoadDataObjectRights(CReportableObjectType.View, ViewRights);
        }

        /// <summary>
        /// Handler for ManagedViewRights, pairing the ManagedView type with its own list.
        /// </summary>
        protected void LoadManagedViewRights(Object Sender, EventArgs e)
        {
            LoadDataObjectRights(CReportableObjectType.ManagedView, ManagedViewRights);
        }

        /// <summary>
        /// Handler for UnManagedViewRights, pairing the UnManagedView type with its own list.
        /// </summary>
        protected void LoadUnManagedViewRights(Object Sender, EventArgs e)
        {
            LoadDataObjectRights(CReportableObjectType.UnManagedView, UnManagedViewRights);
        }

        /// <summary>
        /// Handler for UnitedViewRights, pairing the UnitedView type with its own list.
        /// </summary>
        protected void LoadUnitedViewRights(Object Sender, EventArgs e)
        {
            LoadDataObjectRights(CReportableObjectType.UnitedView, UnitedViewRights);
        }

        /// <summary>
        /// Handler for ProcedureRights, pairing the Procedure type with its own list.
        /// </summary>
        protected void LoadProcedureRights(Object Sender, EventArgs e)
        {
            LoadDataObjectRights(CReportableObjectType.Procedure, ProcedureRights);
        }

        /// <summary>
        /// Empties every right collection in the same order that Load fills them. ClearPeriodRights
        /// is not called, because emptying CompanyRights drops the company rights that hold the
        /// period lists. A collection not yet created is created empty by its property first.
        /// SpecialRights is left as it is.
        /// </summary>
        public void Clear()
        {
            ClearRoles();

            ClearCompanyRights();
            ClearCommandRights();

            ClearReportRights();
            ClearUserReportRights();

            ClearPartRights();
            ClearPartManagerRights();

            ClearTableRights();
            ClearViewRights();
            ClearManagedViewRights();
            ClearUnManagedViewRights();
            ClearUnitedViewRights();
            ClearProcedureRights();
        }

        /// <summary>
        /// Goes through the property, so on a fresh object it first creates the list and then
        /// clears it.
        /// </summary>
        public void ClearRoles()
        {
            Roles.Clear();
        }

        public void ClearCompanyRights()
        {
            CompanyRights.Clear();
        }

        /// <summary>
        /// Empties the period list of each company right currently in CompanyRights while keeping
        /// the company rights themselves. LoadPeriodRights calls it before reloading and after a
        /// failure.
        /// </summary>
        public void ClearPeriodRights()
        {
            // Visits only company rights already present. Period lists of company rights dropped
            // earlier are not reachable from here.
            foreach (CCompanyRightInfo J in CompanyRights.List)
                J.PeriodRights.Clear();
        }

        public void ClearCommandRights()
        {
            CommandRights.Clear();
        }

        public void ClearReportRights()
        {
            ReportRights.Clear();
        }

        public void ClearUserReportRights()
        {
            UserReportRights.Clear();
        }

        /// <summary>
        /// Clears each part right's own contents first, then the list. Reversing the order would
        /// leave no items to visit, since the loop walks PartRights.List.
        /// </summary>
        public void ClearPartRights()
        {
            foreach (CPartRightInfo J in PartRights.List)
                J.Clear();
            PartRights.Clear();
        }

        /// <summary>
        /// Same two-step clearing for manager rights: item contents first, then the list.
        /// </summary>
        public void ClearPartManagerRights()
        {
            foreach (CPartManagerRightInfo J in PartManagerRights.List)
                J.Clear();
            PartManagerRights.Clear();
        }

        /// <summary>
        /// Used by LoadDataObjectRights with whichever of the six lists it was given. Each item is
        /// cleared, then the list.
        /// </summary>
        private void ClearDataObjectRights(CDataObjectRightInfoList ObjectRights)
        {
            foreach (CDataObjectRightInfo J in ObjectRights.List)
                J.Clear();
            ObjectRights.Clear();
        }

        /// <summary>
        /// Empties TableRights through the list's own Clear only. The per-item Clear that
        /// ClearDataObjectRights performs is not done here; the five methods below work the same
        /// way.
        /// </summary>
        public void ClearTableRights()
        {
            TableRights.Clear();
        }

        public void ClearViewRights()
        {
            ViewRights.Clear();
        }

        public void ClearManagedViewRights()
        {
            ManagedViewRights.Clear();
        }

        public void ClearUnManagedViewRights()
        {
            UnManagedViewRights.Clear();
        }

        public void ClearUnitedViewRights()
        {
            UnitedViewRights.Clear();
        }

        public void ClearProcedureRights()
        {
            ProcedureRights.Clear();
        }

        /// <summary>
        /// True when Roles has an entry under RoleName, or when HasAllRoles is exactly Yes and the
        /// project's role list reports RoleName as a positive-authority role. For example, with
        /// HasAllRoles at Default and no matching entry, the answer is false even if the project
        /// role would qualify. The project-level check runs only when there is no direct entry and
        /// HasAllRoles is Yes.
        /// </summary>
        public Boolean HasRole(String RoleName)
        {
            if ((Roles[RoleName] != null) || ((HasAllRoles == CDefaultYesNo.Yes) && DynamicProjectInfo.ProjectInfo.Roles.HasPositiveAuthorityRole(RoleName)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Decided by name only, using an ordinal, case-insensitive comparison with Administrators.
        /// "ADMINISTRATORS" matches and "Administrator" does not. A null Name gives false, because
        /// the static String.Equals accepts nulls.
        /// </summary>
        public Boolean IsAdministrator()
        {
            return String.Equals(Name, "Administrators", StringComparison.OrdinalIgnoreCase);
        }
    }
}
