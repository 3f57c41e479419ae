/*
 * Holds one user group's rights over one part and fills them on demand from the group's dynamic
 * loader. Table, form and command rights live in lazily created lists wired to this class's load
 * methods. Each load method clears its list, queries CDynamicProjectLoaderBase by project, group
 * and part number, resolves every row's number against PartInfo and adds a right object. Field and
 * button rights sit under table and form rights, and one query fills them for all of them. Report
 * rights are containers built on first read from the same group, company, period and part.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Framework.Utils;

namespace Framework.Project.Info.Security
{
    /// <summary>
    /// Kullanıcı grubunun bölüm hakkı bilgilerini barındırır.
    /// </summary>
    public class CPartRightInfo : CCompanyPeriodRightInfo, ILoadableObject
    {
        #region Field'lar

        /// <summary>
        /// GroupInfo supplies the loader and the project and group numbers used in every query.
        /// PartInfo supplies the part number and the tables, forms and commands that row numbers
        /// are resolved against.
        /// </summary>
        protected CUserGroupInfo FGroupInfo= null;
        protected CPartInfo FPartInfo= null;
        /// <summary>
        /// Part-wide access settings, each starting at its Default member until a caller sets it.
        /// The per-table, per-form and per-command rights below are stored separately from these.
        /// </summary>
        protected CListAccessLevel FAccessLevel= CListAccessLevel.Default;
        protected CFieldAccessLevel FFieldsAccessLevel= CFieldAccessLevel.Default;
        protected CDefaultYesNo FOnlyOwnCreatedRecordsAccessible= CDefaultYesNo.Default;
        protected CObjectAccessible FFormsAccessible= CObjectAccessible.Default;
        protected CObjectAccessible FFormButtonsAccessible= CObjectAccessible.Default;
        protected CObjectAccessible FCommandsAccessible= CObjectAccessible.Default;
        protected CListAccessLevel FFiltersAccessLevel= CListAccessLevel.Default;
        protected CConditionInfo FFilter= null;
        protected CParameterItemValueList FSpecialRights= null;

        /// <summary>
        /// Each list is created on first use by its property, and that is where it is hooked to its
        /// load method.
        /// </summary>
        protected CPartTableRightInfoList FTableRights= null;
        protected CPartFormRightInfoList FFormRights= null;
        protected CAutoLoadList<CPartCommandRightInfo> FCommandRights= null;

        /// <summary>
        /// These are also created on first use. The getters copy GroupInfo, CompanyInfo, PeriodInfo
        /// and PartInfo into the container at that moment, so values set later are not seen by a
        /// container that already exists.
        /// </summary>
        protected CDataObjectReportRightContainer FSingleRecordReportRights= null;
        protected CDataObjectReportRightContainer FReportRights= null;

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Filter is built here rather than lazily and has no setter, so it is never null on an
        /// instance created through this constructor.
        /// </summary>
        public CPartRightInfo() : base()
        {
            FFilter= new CConditionInfo();
        }

        #endregion

        #region Metodlar

        /// <summary>
        /// Returns null when no group is attached. Each load method checks this and returns without
        /// touching its list, so the rights stay as they were.
        /// </summary>
        public CDynamicProjectLoaderBase DynamicLoader
        {
            get
            {
                if (GroupInfo != null)
                    return GroupInfo.DynamicLoader;
                else
                    return null;
            }
        }

        #endregion
		
		#region Properties

        /// <summary>
        /// Changing GroupInfo after the report containers exist does not update them, since they
        /// copied the old value.
        /// </summary>
        public CUserGroupInfo GroupInfo
        {
            get { return FGroupInfo; }
            set { FGroupInfo= value; }
        }

        public CPartInfo PartInfo
        {
            get { return FPartInfo; }
            set { FPartInfo= value; }
        }

        public CListAccessLevel AccessLevel
        {
            get { return FAccessLevel; }
            set { FAccessLevel= value; }
        }

        public CFieldAccessLevel FieldsAccessLevel
        {
            get { return FFieldsAccessLevel; }
            set { FFieldsAccessLevel= value; }
        }

        public CDefaultYesNo OnlyOwnCreatedRecordsAccessible
        {
            get { return FOnlyOwnCreatedRecordsAccessible; }
            set { FOnlyOwnCreatedRecordsAccessible= value; }
        }

        public CObjectAccessible FormsAccessible
        {
            get { return FFormsAccessible; }
            set { FFormsAccessible= value; }
        }

        public CObjectAccessible FormButtonsAccessible
        {
            get { return FFormButtonsAccessible; }
            set { FFormButtonsAccessible= value; }
        }

        public CObjectAccessible CommandsAccessible
        {
            get { return FCommandsAccessible; }
            set { FCommandsAccessible= value; }
        }

        public CListAccessLevel FiltersAccessLevel
        {
            get { return FFiltersAccessLevel; }
            set { FFiltersAccessLevel= value; }
        }

        public CConditionInfo Filter
        {
            get { return FFilter; }
        }

        /// <summary>
        /// Created empty on first read, so the getter never returns null.
        /// </summary>
        public CParameterItemValueList SpecialRights
        {
            get
            {
                if (FSpecialRights == null)
                    FSpecialRights= new CParameterItemValueList();
                return FSpecialRights;
            }
        }

        /// <summary>
        /// The list is constructed with LoadPartTableRights as its load handler, so the first read
        /// of this property fixes which method fills it.
        /// </summary>
        public CPartTableRightInfoList TableRights
        {
            get
            {
                if (FTableRights == null)
                    FTableRights= new CPartTableRightInfoList(new EventHandler(LoadPartTableRights));
                return FTableRights;
            }
        }

        public CPartFormRightInfoList FormRights
        {
            get
            {
                if (FFormRights == null)
                    FFormRights= new CPartFormRightInfoList(new EventHandler(LoadPartFormRights));
                return FFormRights;
            }
        }

        /// <summary>
        /// Unlike the other two lists this is a plain CAutoLoadList&lt;CPartCommandRightInfo&gt;;
        /// its handler is LoadPartCommandRights.
        /// </summary>
        public CAutoLoadList<CPartCommandRightInfo> CommandRights
        {
            get
            {
                if (FCommandRights == null)
                    FCommandRights= new CAutoLoadList<CPartCommandRightInfo>(new EventHandler(LoadPartCommandRights));
                return FCommandRights;
            }
        }

        /// <summary>
        /// The first read dereferences PartInfo and GroupInfo.DynamicProjectInfo, so it throws
        /// NullReferenceException if either is unset. User reports come from the project's
        /// DataObjectReports through GetOrCreate, keyed by the part's SingleRecordReports
        /// collection.
        /// </summary>
        public CDataObjectReportRightContainer SingleRecordReportRights
        {
            get
            {
                if (FSingleRecordReportRights == null)
                {
                    FSingleRecordReportRights= new CDataObjectReportRightContainer(CReportableObjectType.SingleRecordPart);
                    FSingleRecordReportRights.GroupInfo= GroupInfo;
                    FSingleRecordReportRights.CompanyInfo= CompanyInfo;
                    FSingleRecordReportRights.PeriodInfo= PeriodInfo;
                    FSingleRecordReportRights.ObjectInfo= PartInfo;
                    FSingleRecordReportRights.Reports= PartInfo.SingleRecordReports;
                    FSingleRecordReportRights.UserReports= GroupInfo.DynamicProjectInfo.DataObjectReports.GetOrCreate(PartInfo.SingleRecordReports);
                }
                return FSingleRecordReportRights;
            }
        }

        /// <summary>
        /// Built the same way as SingleRecordReportRights, but with CReportableObjectType.Part and
        /// the part's Reports collection. The two containers are independent and each holds its own
        /// rights.
        /// </summary>
        public CDataObjectReportRightContainer ReportRights
        {
            get
            {
                if (FReportRights == null)
                {
                    FReportRights= new CDataObjectReportRightContainer(CReportableObjectType.Part);
                    FReportRights.GroupInfo= GroupInfo;
                    FReportRights.CompanyInfo= CompanyInfo;
                    FReportRights.PeriodInfo= PeriodInfo;
                    FReportRights.ObjectInfo= PartInfo;
                    FReportRights.Reports= PartInfo.Reports;
                    FReportRights.UserReports= GroupInfo.DynamicProjectInfo.DataObjectReports.GetOrCreate(PartInfo.Reports);
                }
                return FReportRights;
            }
        }

        #endregion

        #region Methodlar

        /// <summary>
        /// Loads table, form and command rights, then both report containers, in that order. Field
        /// and button rights are not loaded here; they are left to their own lists' handlers.
        /// </summary>
        public void Load()
        {
            TableRights.Load();
            FormRights.Load();
            CommandRights.Load();

            SingleRecordReportRights.Load();
            ReportRights.Load();
        }

        protected void LoadPartTableRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                // Clearing first, field rights included, makes a reload replace the list rather
                // than append to it.
                ClearTableRights();

                // Remembers the first table right added so that later ones can be chained to it.
                CPartTableRightInfo PreviousTableRightInfo= null;

                using (DataTable TempData= DynamicLoader.LoadPartTableRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    PartInfo.No))
                {
                    CPartTableRightInfo TableRightInfo;
                    foreach (DataRowView Row in TempData.DefaultView)
                    {
                        TableRightInfo= new CPartTableRightInfo();

                        TableRightInfo.TableInfo=
                            PartInfo.Tables.GetByNo((int)Row["PartTableNo"]);
                        // A PartTableNo with no matching table throws only when the project
                        // collection's State is not Default. In the Default state the row is
                        // skipped silently and no right is added.
                        if (TableRightInfo.TableInfo == null)
                        {
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(string.Concat("Bölüm tablo hakkına ait tablo bulunamadı !",
                                    Environment.NewLine, GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "GroupName = ", GroupInfo.Name,
                                    Environment.NewLine, PartInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "TableNo = ", Row["TableNo"]));
                        }
                        else
                        {
                            // The columns are unboxed as byte and then cast to the enum. A column
                            // of any other storage type raises InvalidCastException, and the catch
                            // below then clears the list.
                            TableRightInfo.AccessLevel= (CListAccessLevel)(byte)Row["AccessLevel"];
                            TableRightInfo.FieldsAccessLevel= (CFieldAccessLevel)(byte)Row["FieldsAccessLevel"];
 
                            TableRights.Add(TableRightInfo);
 
                            // Only the first table's FieldRights gets LoadPartFieldRights as its
                            // OnLoadItems. Each later table's list points its OwnerCallOnLoadItems
                            // at the first list's CallOnLoadItems. Because LoadPartFieldRights
                            // fills field rights for every table in one query, a load requested
                            // from any table is routed to that single handler. For example, with
                            // tables 3, 5 and 8, table 3 owns the handler and tables 5 and 8
                            // delegate to it.
                            if (PreviousTableRightInfo == null)
                            {
                                PreviousTableRightInfo= TableRightInfo;
 
                                TableRightInfo.FieldRights.OnLoadItems=
                                    new EventHandler(LoadPartFieldRights);
                            }
                            else
                                TableRightInfo.FieldRights.OwnerCallOnLoadItems= PreviousTableRightInfo.FieldRights.CallOnLoadItems;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the partly filled list is emptied before the exception is
                // rethrown, so callers are not left with half a load.
                ClearTableRights();

                throw ex;
            }
        }

        protected virtual void LoadPartFieldRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                // Empties the field rights of every current table right, then refills them all
                // from one query for the whole part.
                ClearFieldRights();

                using (DataTable TempData= DynamicLoader.LoadPartFieldRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    PartInfo.No))
                {
                    CPartTableRightInfo TableRightInfo;
                    CFieldRightInfo FieldRightInfo;
                    foreach (DataRowView Row in TempData.DefaultView)
                    {
                        // Rows are matched to table rights by PartTableNo, so TableRights must
                        // already be loaded. A field row whose table has no right is skipped or
                        // throws under the same State rule as above.
                        TableRightInfo= TableRights.GetByNo((int)Row["PartTableNo"]);
                        if (TableRightInfo == null)
                        {
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(string.Concat("Bölüm alan hakkının ait olduğu bölüm tablo hakkı bulunamadı !",
                                    Environment.NewLine, GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "GroupName = ", GroupInfo.Name,
                                    Environment.NewLine, PartInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "PartTableNo = ", Row["PartTableNo"]));
                        }
                        else
                        {
                            FieldRightInfo= new CFieldRightInfo();

                            FieldRightInfo.FieldInfo=
                                TableRightInfo.TableInfo.Fields.GetByNo((int)Row["FieldNo"]);
                            if (FieldRightInfo.FieldInfo == null)
                            {
                                if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                    throw new CProjectException(string.Concat("Bölüm alan hakkına ait alan bulunamadı !",
                                        Environment.NewLine, GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage(),
                                        Environment.NewLine, "GroupName = ", GroupInfo.Name,
                                        Environment.NewLine, PartInfo.GetIdentifierMessage(),
                                        Environment.NewLine, "PartTableName = ", TableRightInfo.TableInfo.Name,
                                        Environment.NewLine, "FieldNo = ", Row["FieldNo"]));
                            }
                            else
                            {
                                FieldRightInfo.AccessLevel= (CFieldAccessLevel)(byte)Row["AccessLevel"];
 
                                TableRightInfo.FieldRights.Add(FieldRightInfo);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Clears only field rights and leaves the table rights list loaded.
                ClearFieldRights();

                throw ex;
            }
        }

        protected void LoadPartFormRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                ClearFormRights();

                CPartFormRightInfo PreviousFormRightInfo= null;

                using (DataTable TempData= DynamicLoader.LoadPartFormRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    PartInfo.No))
                {
                    CPartFormRightInfo FormRightInfo;
                    foreach (DataRowView Row in TempData.DefaultView)
                    {
                        FormRightInfo= new CPartFormRightInfo();

                        FormRightInfo.FormInfo=
                            PartInfo.Forms.GetByNo((int)Row["FormNo"]);
                        if (FormRightInfo.FormInfo == null)
                        {
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(string.Concat("Bölüm komut hakkına ait komut bulunamadı !",
                                    Environment.NewLine, GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "GroupName = ", GroupInfo.Name,
                                    Environment.NewLine, PartInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "FormNo = ", Row["FormNo"]));
                        }
                        else
                        {
                            // Accessible and ButtonsAccessible must be byte columns, as with the
                            // table rights.
                            FormRightInfo.Accessible= (CObjectAccessible)(byte)Row["Accessible"];
                            FormRightInfo.ButtonsAccessible= (CObjectAccessible)(byte)Row["ButtonsAccessible"];
 
                            FormRights.Add(FormRightInfo);
 
                            // Button rights use the same chaining as field rights. The first form
                            // right's ButtonRights holds LoadPartFormButtonRights, and later forms
                            // delegate to it through OwnerCallOnLoadItems.
                            if (PreviousFormRightInfo == null)
                            {
                                PreviousFormRightInfo= FormRightInfo;
 
                                FormRightInfo.ButtonRights.OnLoadItems=
                                    new EventHandler(LoadPartFormButtonRights);
                            }
                            else
                                FormRightInfo.ButtonRights.OwnerCallOnLoadItems= PreviousFormRightInfo.ButtonRights.CallOnLoadItems;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed load leaves FormRights and every form's button rights empty.
                ClearFormRights();

                throw ex;
            }
        }

        protected virtual void LoadPartFormButtonRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                ClearFormButtonRights();

                using (DataTable TempData= DynamicLoader.LoadPartFormButtonRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    PartInfo.No))
                {
                    CPartFormRightInfo FormRightInfo;
                    CPartFormButtonRightInfo ButtonRightInfo;
                    foreach (DataRowView Row in TempData.DefaultView)
                    {
                        // Rows are matched by FormNo via GetByFormNo, so FormRights must be loaded
                        // first. Buttons are then resolved by ButtonNo inside that form's own
                        // Buttons collection.
                        FormRightInfo= FormRights.GetByFormNo((int)Row["FormNo"]);
                        if (FormRightInfo == null)
                        {
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(string.Concat("Bölüm pencere düğme hakkının ait olduğu bölüm pencere hakkı bulunamadı !",
                                    Environment.NewLine, GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "GroupName = ", GroupInfo.Name,
                                    Environment.NewLine, PartInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "FormNo = ", Row["FormNo"]));
                        }
                        else
                        {
                            ButtonRightInfo= new CPartFormButtonRightInfo();

                            ButtonRightInfo.ButtonInfo=
                                FormRightInfo.FormInfo.Buttons.GetByNo((int)Row["ButtonNo"]);
                            if (ButtonRightInfo.ButtonInfo == null)
                            {
                                if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                    throw new CProjectException(string.Concat("Bölüm penceresi düğme hakkına ait düğme bulunamadı !",
                                        Environment.NewLine, GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage(),
                                        Environment.NewLine, "GroupName = ", GroupInfo.Name,
                                        Environment.NewLine, PartInfo.GetIdentifierMessage(),
                                        Environment.NewLine, "FormName = ", FormRightInfo.FormInfo.Name,
                                        Environment.NewLine, "ButtonNo = ", Row["ButtonNo"]));
                            }
                            else
                            {
                                ButtonRightInfo.Accessible= (CObjectAccessible)(byte)Row["Accessible"];
 
                                FormRightInfo.ButtonRights.Add(ButtonRightInfo);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ClearFormButtonRights();

                throw ex;
            }
        }

        protected void LoadPartCommandRights(object Sender, EventArgs e)
        {
            if (DynamicLoader == null)
                return;

            try
            {
                // Command rights have no nested lists, so clearing and refilling CommandRights is
                // the whole reload.
                ClearCommandRights();

                using (DataTable TempData= DynamicLoader.LoadPartCommandRights(
                    GroupInfo.DynamicProjectInfo.ProjectInfo.No,
                    GroupInfo.No,
                    PartInfo.No))
                {
                    CPartCommandRightInfo CommandRightInfo;
                    foreach (DataRowView Row in TempData.DefaultView)
                    {
                        CommandRightInfo= new CPartCommandRightInfo();

                        CommandRightInfo.CommandInfo=
                            PartInfo.Commands.GetByNo((int)Row["CommandNo"]);
                        // Unmatched CommandNo values follow the same rule: throw unless State is
                        // Default, otherwise skip the row.
                        if (CommandRightInfo.CommandInfo == null)
                        {
                            if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default)
                                throw new CProjectException(string.Concat("Bölüm komut hakkına ait komut bulunamadı !",
                                    Environment.NewLine, GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "GroupName = ", GroupInfo.Name,
                                    Environment.NewLine, PartInfo.GetIdentifierMessage(),
                                    Environment.NewLine, "CommandNo = ", Row["CommandNo"]));
                        }
                        else
                        {
                            CommandRightInfo.Accessible= (CObjectAccessible)(byte)Row["Accessible"];

                            CommandRights.Add(CommandRightInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ClearCommandRights();

                throw ex;
            }
        }

        /// <summary>
        /// Goes through the lazy getters, so calling Clear on a fresh object creates the lists and
        /// both report containers. The container getters need GroupInfo and PartInfo to be set.
        /// </summary>
        public void Clear()
        {
            ClearTableRights();
            ClearFormRights();
            ClearCommandRights();

            SingleRecordReportRights.Clear();
            ReportRights.Clear();
        }

        public void ClearTableRights()
        {
            // Child field rights are cleared while the table rights that own them are still in the
            // list; clearing TableRights first would leave nothing to walk.
            ClearFieldRights();

            TableRights.Clear();
        }

        public void ClearFieldRights()
        {
            // Walks the items currently held in TableRights, so only field rights of loaded tables
            // are cleared.
            foreach (CPartTableRightInfo TableRightInfo in TableRights.List)
                TableRightInfo.FieldRights.Clear();
        }

        public void ClearFormRights()
        {
            // Same order as ClearTableRights: button rights are cleared before the form rights
            // that hold them.
            ClearFormButtonRights();

            FormRights.Clear();
        }

        public void ClearFormButtonRights()
        {
            foreach (CPartFormRightInfo FormRightInfo in FormRights.List)
                FormRightInfo.ButtonRights.Clear();
        }

        public void ClearCommandRights()
        {
            CommandRights.Clear();
        }

        #endregion
    }
}
