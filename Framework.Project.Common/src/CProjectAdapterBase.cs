/*
 * Provides the shared base for project adapters. It holds the loaded project metadata, the current
 * user, company and period context, optional result caching and the rights checks that concrete
 * adapters rely on, while every data service (authentication, loading, saving, parts, commands,
 * reports) stays abstract. A derived adapter first calls one of the Prepare overloads to choose
 * loaders and a project list, then Initialize, which resolves the main and designer projects
 * through SetProjectInfos. An adapter either owns its loaders and project list or borrows them
 * from CommonProjects or from an owner adapter; only an owner initializes, uninitializes or clears
 * them, or passes loader credentials on. Access checks first consult the AllAccessible bypass and
 * rights-independence, then ask each metadata object for its rights against UserInfo, CompanyInfo
 * and PeriodInfo, all read from DynamicProjectInfo, which owned adapters share with their owner.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Caching;
using Framework.Caching;
using Framework.Cryptography;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Project.Info.Loader.Factory;
using Framework.Project.Info.Loader.Wcf;
using Framework.Project.Info.Security;
using Framework.Utils;
namespace Framework.Project.Common
{
    /// <summary>
    /// Abstract root of all adapters; concrete subclasses supply the data and service operations,
    /// and this class supplies setup, context properties, caching helpers and rights checks.
    /// </summary>
    public abstract class CProjectAdapterBase
    {
        #region "Public Const Fields"

        /// <summary>
        /// Authentication result codes: zero for a plain failure and negative values for the
        /// specific failure kinds, so a positive value can be told apart from all of them.
        /// </summary>
        public const int AUTHENTICATION_UNSUCCESS = 0;
        public const int AUTHENTICATION_PASSWORDEXPIRED = -1;
        public const int AUTHENTICATION_SERVERNOTFOUND = -2;
        public const int AUTHENTICATION_ERROR = -3;

        #endregion

        #region "Protected Const/Static Fields"

        /// <summary>
        /// Process-wide lock object exposed through CommonSyncRoot; it is the same instance for
        /// every adapter, unlike SyncRoot, which is per adapter.
        /// </summary>
        protected static readonly object FCommonSyncRoot = new object();

        #endregion

        #region "Public Static Fields"

        /// <summary>
        /// Static settings shared by every adapter in the process. Version feeds CalculateChecksum,
        /// so changing it changes the checksum of every adapter.
        /// </summary>
        public static CProjectPlatform Platform = CProjectPlatform.General;
        public static Version Version = new Version(1, 0);
        /// <summary>
        /// Incremented by each constructor and decremented by each finalizer, so it tracks how many
        /// adapters have been created and not yet finalized.
        /// </summary>
        public static int Counter = 0;
        /// <summary>
        /// When set before Prepare runs, every adapter prepared afterwards reuses this list and its
        /// loaders instead of loading its own, and is then not the projects owner.
        /// </summary>
        public static CProjectInfoList CommonProjects = null;

        #endregion

        #region "Protected Fields"

        /// <summary>
        /// FProjectInfo is the project chosen by Configuration.ProjectNo and FDesignerProjectInfo
        /// is project number 1; both are filled by SetProjectInfos.
        /// </summary>
        protected CProjectApplicationBase FApplication = null;
        protected CProjectAdapterConfigurationBase FConfiguration = null;
        protected CProjectLoaderBase FProjectLoader = null;
        protected CDynamicProjectLoaderBase FDynamicProjectLoader = null;
        protected CProjectInfoList FProjects = null;
        protected CProjectInfo FDesignerProjectInfo = null;
        protected CProjectInfo FProjectInfo = null;
        protected CDynamicProjectInfo FDynamicProjectInfo = null;

        /// <summary>
        /// Set only by the three-argument Prepare. FIsProjectsOwner starts true and is cleared
        /// whenever loaders and projects are borrowed, which limits Initialize, UnInitialize and
        /// SetLoaderCredentials to the owning adapter.
        /// </summary>
        protected CProjectAdapterBase FOwner = null;
        protected bool FIsProjectsOwner = true;

        protected Exception FLastException = null;
        protected bool FInitialized = false;

        /// <summary>
        /// Created only in the two-argument Prepare when caching is enabled, so it stays null
        /// otherwise; LoadDataObjectFromCache requires it to exist.
        /// </summary>
        protected CacheManager FCacheManager = null;
        protected System.Threading.Timer FNotifyTimer = null;

        /// <summary>
        /// When true, every access check on this adapter grants full rights; RunWithAllAccessible
        /// turns it on temporarily.
        /// </summary>
        protected bool FAllAccessible = false;

        #endregion

        #region "Public Events"

        /// <summary>
        /// Per-adapter events that derived adapters raise through the protected Call methods; the
        /// static delegates below are instead shared by every adapter.
        /// </summary>
        public event CProjectAdapterMethodEventHandler BeforeMethod;
        public event CProjectAdapterMethodEventHandler AfterMethod;
        public event EventHandler AfterAuthenticate;
        public event EventHandler AfterLogout;
        public event CGetCustomCommandValueEventHandler OnGetCustomCommandValue;
        /// <summary>
        /// Plain static delegate fields rather than events, so assigning one replaces any handler
        /// that was there before, for all adapters at once.
        /// </summary>
        public static CShowMessageEventHandler OnShowMessage = null;
        public static CExceptionEventHandler OnException = null;
        public static CNotifyEventHandler AfterNotify = null;

        /// <summary>
        /// Invokes the process-wide message handler when one is assigned; otherwise the message is
        /// dropped silently.
        /// </summary>
        public static void CallOnShowMessage(object sender, CShowMessageEventArgs e)
        {
            if (OnShowMessage != null)
                OnShowMessage(sender, e);
        }

        /// <summary>
        /// Handled is set to true only after a handler has run, so with no handler assigned the
        /// caller sees Handled unchanged and can fall back to its own handling.
        /// </summary>
        public static void CallOnException(object sender, CExceptionEventArgs e)
        {
            if (OnException != null)
            {
                OnException(sender, e);

                e.Handled = true;
            }
        }

        /// <summary>
        /// Forwards a notification to the process-wide handler if one is assigned.
        /// </summary>
        public static void CallAfterNotify(object sender, CNotifyEventArgs e)
        {
            if (AfterNotify != null)
                AfterNotify(sender, e);
        }

        #endregion

        #region "Constructors & Destructors"

        /// <summary>
        /// Every adapter starts with its own dynamic context; the three-argument Prepare later
        /// replaces it with the owner's so both see the same login state.
        /// </summary>
        protected CProjectAdapterBase()
        {
            Counter++;

            // The console line reports the live count after incrementing, e.g.
            // "Created-AdapterCount=1" for the first adapter.
            Console.WriteLine("Created-" + GetCounterText());

            FDynamicProjectInfo = new CDynamicProjectInfo();
        }

        /// <summary>
        /// Runs on the garbage collector's finalizer thread; it decrements the shared counter and
        /// disposes the cache manager if Prepare created one.
        /// </summary>
        ~CProjectAdapterBase()
        {
            Counter--;

            Console.WriteLine("Destroyed-" + GetCounterText());

            if (CacheManager != null)
                CacheManager.Dispose();
        }

        #endregion

        #region "Protected Methods"

        /// <summary>
        /// Sets up an independent adapter. With CommonProjects assigned it borrows that list and
        /// its loaders; otherwise it builds loaders from the configuration and loads its own list.
        /// It must run before Initialize, since Initialize and SetProjectInfos read the loaders and
        /// Projects set here.
        /// </summary>
        protected void Prepare(CProjectApplicationBase Application, CProjectAdapterConfigurationBase Configuration)
        {
            System.Diagnostics.Debug.Assert(Configuration != null);

            FApplication = Application;

            FConfiguration = Configuration;

            // The cache manager exists only when caching is enabled, so CacheManager stays null
            // when it is off.
            if (Configuration.CachingEnabled)
                FCacheManager = CCachingHelper.CreateDefaultCacheManager();

            if (CommonProjects != null)
            {
                FProjectLoader = CommonProjects.Loader;

                FDynamicProjectLoader = CommonProjects.DynamicLoader;

                FProjects = CommonProjects;

                // A borrowed list is not this adapter's to initialize or clear, so ownership is
                // dropped.
                FIsProjectsOwner = false;
            }
            else
            {
                FProjectLoader = CProjectLoaderFactory.CreateProjectLoader(FConfiguration.ProjectLoaderConfiguration);

                FDynamicProjectLoader = CProjectLoaderFactory.CreateDynamicProjectLoader(FConfiguration.DynamicProjectLoaderConfiguration);

                // An empty filter loads every project. When NotLoadAllProjects is set only the
                // configured project and project 1 are loaded; for ProjectNo 5 the filter becomes
                // " ProjectNo = 5 OR  ProjectNo = 1 ". Project 1 is always kept because
                // SetProjectInfos throws without the designer project.
                string Filter = "";

                if (Configuration.NotLoadAllProjects)
                {
                    Filter = " ProjectNo = " + FConfiguration.ProjectNo + " OR " +
                             " ProjectNo = 1 ";
                }

                FProjects = new CProjectInfoList(FProjectLoader, FDynamicProjectLoader, Filter);
            }
        }

        /// <summary>
        /// Sets up an adapter that works inside an owner adapter: it shares the owner's dynamic
        /// context, loaders and project list, never owns them and leaves FCacheManager as it was.
        /// Owner must not be null, since its members are read right away.
        /// </summary>
        protected void Prepare(CProjectApplicationBase Application, CProjectAdapterConfigurationBase Configuration, CProjectAdapterBase Owner)
        {
            System.Diagnostics.Debug.Assert(Configuration != null);

            FApplication = Application;

            FConfiguration = Configuration;

            FOwner = Owner;

            FIsProjectsOwner = false;

            FDynamicProjectInfo = Owner.DynamicProjectInfo;

            FProjectLoader = Owner.ProjectLoader;

            FDynamicProjectLoader = Owner.DynamicProjectLoader;

            FProjects = Owner.Projects;
        }

        /// <summary>
        /// Produces the text used by the constructor and finalizer logs, e.g. "AdapterCount=3".
        /// </summary>
        public static string GetCounterText()
        {
            return "AdapterCount=" + Counter;
        }

        #endregion

        #region "Public Properties"

        public static object CommonSyncRoot
        {
            get
            {
				return FCommonSyncRoot;
			}
        }

        /// <summary>
        /// Returns the adapter itself, so locking on it serializes only with code that locks on the
        /// same adapter instance.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        public CProjectApplicationBase Application
        {
            get
            {
                return FApplication;
            }
        }

        public CProjectAdapterConfigurationBase Configuration
        {
            get
            {
                return FConfiguration;
            }
        }

        public CProjectLoaderBase ProjectLoader
        {
            get
            {
                return FProjectLoader;
            }
        }

        public CDynamicProjectLoaderBase DynamicProjectLoader
        {
            get
            {
                return FDynamicProjectLoader;
            }
        }

        public CProjectInfoList Projects
        {
            get
            {
                return FProjects;
            }
        }

        public CProjectInfo ProjectInfo
        {
            get
            {
                return FProjectInfo;
            }
        }

        public CProjectInfo DesignerProjectInfo
        {
            get
            {
                return FDesignerProjectInfo;
            }
        }

        /// <summary>
        /// Looks up the project numbered by Application.DesignerProjectNo in the loaded list, so it
        /// depends on both Application and Projects being set; the result may be null if that
        /// number is not loaded.
        /// </summary>
        public CProjectInfo ActiveDesignerProjectInfo
        {
            get
            {
                return Projects.GetByNo(Application.DesignerProjectNo);
            }
        }

        /// <summary>
        /// Default builder for SQL and row filters; derived adapters override it to match their
        /// database, as GetObjectRelationDataFromCache and GetObjectRelationFirstDataFromCache use
        /// it.
        /// </summary>
        public virtual CSqlBuilder SqlBuilder
        {
            get
            {
                return CSqlBuilder.InvariantSqlBuilder;
            }
        }

        /// <summary>
        /// When this adapter's own project is the designer project, the active designer project is
        /// returned as an independent copy made by the project list rather than the shared
        /// instance; otherwise the shared instance from the list is returned.
        /// </summary>
        public CProjectInfo GetOrCreateActiveDesignerProjectInfo()
        {
            if (ProjectInfo == DesignerProjectInfo)
                return Projects.CreateIndependentProjectInfo(ActiveDesignerProjectInfo.No);
            else
                return ActiveDesignerProjectInfo;
        }

        public CDynamicProjectInfo DynamicProjectInfo
        {
            get
            {
                return FDynamicProjectInfo;
            }
        }

        /// <summary>
        /// Login state is stored in DynamicProjectInfo rather than on the adapter, so adapters that
        /// share it through an owner also share authentication, user, company and period.
        /// </summary>
        public CAuthenticationResult AuthenticationResult
        {
            get
            {
                return DynamicProjectInfo.AuthenticationResult;
            }

            set
            {
                DynamicProjectInfo.AuthenticationResult = value;
            }
        }

        public CUserInfo UserInfo
        {
            get
            {
                return DynamicProjectInfo.UserInfo;
            }
        }

        public CCompanyInfo CompanyInfo
        {
            get
            {
                return DynamicProjectInfo.CompanyInfo;
            }
        }

        public CPeriodInfo PeriodInfo
        {
            get
            {
                return DynamicProjectInfo.PeriodInfo;
            }
        }

        public CProjectAdapterBase Owner
        {
            get
            {
                return FOwner;
            }
        }

        public bool IsProjectsOwner
        {
            get
            {
                return FIsProjectsOwner;
            }
        }

        public Exception LastException
        {
            get
            {
                return FLastException;
            }
        }

        public bool Initialized
        {
            get
            {
                return FInitialized;
            }
        }

        public CacheManager CacheManager
        {
            get
            {
                return FCacheManager;
            }
        }

        public bool CachingEnabled
        {
            get
            {
                return Configuration.CachingEnabled;
            }
        }

        /// <summary>
        /// Only CAuthenticationResult.Successfull counts as authenticated; any other stored result
        /// reads as false.
        /// </summary>
        public bool IsAuthenticated
        {
            get
            {
                return AuthenticationResult == CAuthenticationResult.Successfull;
            }
        }

        /// <summary>
        /// A company or period number of zero or less means none is selected, so these read false
        /// until UseCompany or UsePeriod sets a positive number.
        /// </summary>
        public bool UsingCompany
        {
            get
            {
                return CompanyInfo.No > 0;
            }
        }

        public bool UsingPeriod
        {
            get
            {
                return PeriodInfo.No > 0;
            }
        }

        /// <summary>
        /// Defaults to SQL Server; derived adapters override it for other databases.
        /// </summary>
        public virtual CDatabaseType DatabaseType
        {
            get { return CDatabaseType.MSSqlServer; }
        }

        public System.Threading.Timer NotifyTimer
        {
            get
            {
                return FNotifyTimer;
            }
        }

        public bool AllAccessible
        {
            get
            {
                return FAllAccessible;
            }

            set
            {
                FAllAccessible = value;
            }
        }

        /// <summary>
        /// Exposes the shared dictionary itself, so changes made through it are seen by every
        /// adapter sharing this DynamicProjectInfo.
        /// </summary>
        public Dictionary<string, object> SystemValues
        {
            get
            {
                return DynamicProjectInfo.SystemValues;
            }
        }

        public object GetSystemValue(string Key, object DefaultValue = null)
        {
            return DynamicProjectInfo.GetSystemValue(Key, DefaultValue);
        }

        #endregion

        #region "Protected Call Methods"

        /// <summary>
        /// Raise the instance events with this adapter as sender; derived adapters call them around
        /// their operations, and nothing is raised when no handler is attached.
        /// </summary>
        protected void CallBeforeMethod(CProjectAdapterMethod Method)
        {
            if (BeforeMethod != null)
                BeforeMethod(this, new CProjectAdapterMethodEventArgs(Method));
        }

        protected void CallAfterMethod(CProjectAdapterMethod Method)
        {
            if (AfterMethod != null)
                AfterMethod(this, new CProjectAdapterMethodEventArgs(Method));
        }

        protected void CallAfterAuthenticate()
        {
            if (AfterAuthenticate != null)
                AfterAuthenticate(this, EventArgs.Empty);
        }

        protected void CallAfterLogout()
        {
            if (AfterLogout != null)
                AfterLogout(this, EventArgs.Empty);
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Resolves the configured project and the designer project (number 1) from the loaded
        /// list, throwing CProjectException if either is missing. It records them as the list's
        /// main and designer projects only if none is set yet, so the first adapter to run fixes
        /// them for a shared list. An owning adapter also adapts the designer metadata to whether
        /// the main project uses company and period rights.
        /// </summary>
        public void SetProjectInfos()
        {
            FProjectInfo = Projects.GetByNo(Configuration.ProjectNo);
            if (FProjectInfo == null)
                throw new CProjectException("Proje bulunamadı !" + Environment.NewLine + "ProjectNo = " + Configuration.ProjectNo);

            // Only an independent adapter writes its project into the dynamic context; an owned
            // adapter shares its owner's context and leaves the owner's project in place.
            if (Owner == null)
                DynamicProjectInfo.ProjectInfo = ProjectInfo;

            FDesignerProjectInfo = Projects.GetByNo(1);
            if (FDesignerProjectInfo == null)
                throw new CProjectException("Tasarımcı proje bulunamadı !" + Environment.NewLine + "ProjectNo = 1");

            if (Projects.MainProjectInfo == null)
                Projects.MainProjectInfo = ProjectInfo;

            if (Projects.DesignerProjectInfo == null)
                Projects.DesignerProjectInfo = DesignerProjectInfo;

            // The designer metadata is changed only by the adapter that owns the project list, so
            // adapters borrowing the list do not rewrite shared metadata.
            if (IsProjectsOwner)
            {
                // Company and period columns of the user tables and forms are shown only when the
                // main project enables company or period rights; the same flags are applied to the
                // table and to the main table of the matching part.
                CTableInfo TableInfo = DesignerProjectInfo.Tables["Users"];

                TableInfo["DefaultCompanyName"].Visible = ProjectInfo.CompanyRightsEnabled;
                TableInfo["DefaultPeriodName"].Visible = ProjectInfo.PeriodRightsEnabled;

                CPartInfo PartInfo = DesignerProjectInfo.Parts["Users"];

                PartInfo.MainTableInfo["DefaultCompanyName"].Visible = ProjectInfo.CompanyRightsEnabled;
                PartInfo.MainTableInfo["DefaultPeriodName"].Visible = ProjectInfo.PeriodRightsEnabled;

                TableInfo = DesignerProjectInfo.Tables["ActiveUsers"];

                TableInfo["CompanyName"].Visible = ProjectInfo.CompanyRightsEnabled;
                TableInfo["PeriodName"].Visible = ProjectInfo.PeriodRightsEnabled;

                PartInfo = DesignerProjectInfo.Parts["ActiveUsers"];

                PartInfo.MainTableInfo["CompanyName"].Visible = ProjectInfo.CompanyRightsEnabled;
                PartInfo.MainTableInfo["PeriodName"].Visible = ProjectInfo.PeriodRightsEnabled;

                // Parallel to ListObjectRelationNames: entry i of one pairs with entry i of the
                // other, so both arrays hold 12 entries and must be edited together, e.g.
                // "PartRights" pairs with "PartNo".
                string[] ListTableNames =
                    {
                        "CommandRights",
                        "ReportRights",
                        "UserReportRights",
                        "PartRights",
                        "PartManagerRights",
                        "DataObjectRights",
                        "TableRights",
                        "ViewRights",
                        "ManagedViewRights",
                        "UnManagedViewRights",
                        "UnitedViewRights",
                        "ProcedureRights",
                    };

                string[] ListObjectRelationNames =
                    {
                        "CommandNo",
                        "ReportNo",
                        "ReportNo",
                        "PartNo",
                        "ManagerNo",
                        "ObjectNo",
                        "ObjectNo",
                        "ObjectNo",
                        "ObjectNo",
                        "ObjectNo",
                        "ObjectNo",
                        "ObjectNo"
                    };

                // PartInfo is left pointing at the UserGroups part, whose child tables the loop
                // below reaches through PartInfo.Tables.
                TableInfo = DesignerProjectInfo.Tables["UserGroups"];

                TableInfo["CompaniesAccessible"].Visible = ProjectInfo.CompanyRightsEnabled;
                TableInfo["PeriodsAccessible"].Visible = ProjectInfo.PeriodRightsEnabled;

                PartInfo = DesignerProjectInfo.Parts["UserGroups"];

                PartInfo.MainTableInfo["CompaniesAccessible"].Visible = ProjectInfo.CompanyRightsEnabled;
                PartInfo.MainTableInfo["PeriodsAccessible"].Visible = ProjectInfo.PeriodRightsEnabled;

                // For each rights table, pass j = 0 changes the designer's standalone table and
                // pass j = 1 changes the same-named table inside the UserGroups part. A table
                // missing from either place is skipped.
                for (int i = 0; i < ListTableNames.Length; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (j == 0)
                            TableInfo = DesignerProjectInfo.Tables[ListTableNames[i]];
                        else
                            TableInfo = PartInfo.Tables[ListTableNames[i]];

                        if (TableInfo != null)
                        {
                            // The first relation item on the object-number column allows each
                            // object only once while company rights are off; with company rights
                            // on, the same object may appear on several rows, one per company.
                            TableInfo[ListObjectRelationNames[i]].ObjectRelation.Items[0].UniqueSelection = !ProjectInfo.CompanyRightsEnabled;

                            TableInfo["CompanyName"].Visible = ProjectInfo.CompanyRightsEnabled;
                            TableInfo["PeriodName"].Visible = ProjectInfo.PeriodRightsEnabled;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the owning adapter passes credentials on, and only to loaders of the WCF kinds;
        /// other loader types ignore them.
        /// </summary>
        public void SetLoaderCredentials(string UserName, string Password)
        {
            if (!IsProjectsOwner)
                return;

            if (ProjectLoader is CWcfProjectLoader)
                (ProjectLoader as CWcfProjectLoader).SetCredentials(UserName, Password);
            if (DynamicProjectLoader is CWcfDynamicProjectLoader)
                (DynamicProjectLoader as CWcfDynamicProjectLoader).SetCredentials(UserName, Password);
        }

        /// <summary>
        /// Packs the four Version parts as 32-bit integers in BitConverter's machine byte order,
        /// giving 16 bytes. Version(1, 0) has Build and Revision of -1, so on a little-endian
        /// machine it yields 01 00 00 00, 00 00 00 00, then FF FF FF FF twice.
        /// </summary>
        public byte[] GetVersionBytes(Version Version)
        {
            List<byte> Bytes = new List<byte>();

            Bytes.AddRange(BitConverter.GetBytes(Version.Major));
            Bytes.AddRange(BitConverter.GetBytes(Version.Minor));
            Bytes.AddRange(BitConverter.GetBytes(Version.Build));
            Bytes.AddRange(BitConverter.GetBytes(Version.Revision));

            return Bytes.ToArray();
        }

        /// <summary>
        /// Hashes, in this order, the adapter's static Version, the main project's version and each
        /// dependency's version, so the MD5 digest changes when any of them changes or when the
        /// dependency order changes. The loop variable hides the ProjectInfo property, hence
        /// this.ProjectInfo.
        /// </summary>
        public byte[] CalculateChecksum()
        {
            List<byte> Bytes = new List<byte>();

            Bytes.AddRange(GetVersionBytes(Version));

            Bytes.AddRange(GetVersionBytes(ProjectInfo.Version));

            foreach (CProjectInfo ProjectInfo in this.ProjectInfo.ProjectDependencies)
                Bytes.AddRange(GetVersionBytes(ProjectInfo.Version));

            return CHasher.Hash(CHashAlgorithmType.MD5, Bytes.ToArray());
        }

        /// <summary>
        /// Returns the MD5 digest of the password as Base64; the 16-byte digest always gives a
        /// 24-character string.
        /// </summary>
        public string GetHashedPassword(string Password)
        {
            return Convert.ToBase64String(CHasher.Hash(CHashAlgorithmType.MD5, Password));
        }

        /// <summary>
        /// Compares with string.Compare, which uses the current culture, so the field order in
        /// cache keys follows that culture's ordering.
        /// </summary>
        private int SortFieldsByNameMethod(string Value1, string Value2)
        {
            return string.Compare(Value1, Value2);
        }

        /// <summary>
        /// Builds a cache key from the project name, the runtime type name and name of the object,
        /// and the caching duration. Field names are appended, sorted and comma-separated, only
        /// when a subset of the object's fields is requested. Example: project "P", a CTableInfo
        /// named "Orders", duration 60 and fields Code and Amount give "P.CTableInfo.Orders.60
        /// Amount,Code"; with all fields or a null list it is "P.CTableInfo.Orders.60".
        /// </summary>
        public string GetCacheItemKey(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, int CachingDuration)
        {
            string Result = "";

            if (Fields != null && Fields.Count != ObjectInfo.Fields.Count)
            {
                List<string> List = new List<string>(Fields.FieldNames);
                List.Sort(SortFieldsByNameMethod);

                foreach (string Item in List)
                {
                    if (!string.IsNullOrEmpty(Result))
                        Result += ",";

                    Result += Item;
                }
            }

            string Value = ObjectInfo.ProjectInfo.Name + "." + ObjectInfo.GetType().Name + "." + ObjectInfo.Name + "." + CachingDuration;

            if (!string.IsNullOrEmpty(Result))
                Result = Value + " " + Result;
            else
                Result = Value;

            return Result;
        }

        /// <summary>
        /// Replaces each command found in the expression whose value some source resolves; commands
        /// that no source reports as found are left in the expression as they are.
        /// </summary>
        public string SetCustomCommands(string Expression, List<CCustomCommandInfo> Commands)
        {
            foreach (CCustomCommandInfo Item in Commands)
            {
                CGetCustomCommandValueEventArgs e = new CGetCustomCommandValueEventArgs(Item);
                string Value = GetCustomCommandValue(this, e);

                if (e.Found)
                    Expression = Item.SetValue(Commands, Expression, Value);
            }

            return Expression;
        }

        /// <summary>
        /// Parses the commands out of the expression first, then resolves them with the overload
        /// above.
        /// </summary>
        public string SetCustomCommands(string Expression)
        {
            return SetCustomCommands(Expression, CCustomCommandInfo.GetCommands(Expression));
        }

        /// <summary>
        /// Resolves a command in a fixed order: the built-in GetProjectNo, which takes no
        /// parameters; then the dynamic context; then the active designer project; and last the
        /// OnGetCustomCommandValue event. Each later source is asked only while e.Found is still
        /// false, so an earlier source that finds the command wins.
        /// </summary>
        public virtual string GetCustomCommandValue(object sender, CGetCustomCommandValueEventArgs e)
        {
            CProjectInfo ProjectInfo = ActiveDesignerProjectInfo;

            if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetProjectNo"))
            {
                e.Found = true;

                e.CommandInfo.CheckParameterCount(0);

                return CDefaultInstanceObject<CScriptHelper>.Default.GetProjectNo(this).ToString();
            }
            else
            {
                string Result = DynamicProjectInfo.GetCustomCommandValue(ProjectInfo, e);
                if (!e.Found)
                    Result = ProjectInfo.GetCustomCommandValue(e);
                if (!e.Found && OnGetCustomCommandValue != null)
                    Result = OnGetCustomCommandValue(sender, e);

                return Result;
            }
        }

        /// <summary>
        /// Returns a copy of a possibly cached table. On a miss it calls the supplied loader and
        /// stores the result, with sliding expiration when CachingDuration is positive; with 0 it
        /// adds the result with no expiration given here. Requires CacheManager, which exists only
        /// when caching is enabled.
        /// </summary>
        public DataTable LoadDataObjectFromCache(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, int CachingDuration, CLoadDataObjectEventHandler LoadDataObject)
        {
            string CacheItemKey = GetCacheItemKey(ObjectInfo, Fields, CachingDuration);

            DataTable Result = (CacheManager[CacheItemKey] as DataTable);
            if (Result == null)
            {
                CLoadDataObjectEventArgs e = new CLoadDataObjectEventArgs(ObjectInfo, Fields, Filter, CachingDuration);
                LoadDataObject(this, e);

                Result = e.Result;

                if (CachingDuration > 0)
                    CacheManager.Add(CacheItemKey, Result, Microsoft.Practices.EnterpriseLibrary.Caching.CacheItemPriority.Normal, null, new Microsoft.Practices.EnterpriseLibrary.Caching.Expirations.SlidingTime(TimeSpan.FromSeconds(CachingDuration)));
                else
                    CacheManager.Add(CacheItemKey, Result);
            }

            // The filter is applied to the cached table's own DefaultView; clearing it to "" when
            // there is no usable filter stops an earlier caller's filter from affecting this call.
            if (Filter != null && Filter.IsUsable())
                Result.DefaultView.RowFilter = CSqlBuilder.GetRowFilter(Filter);
            else
                Result.DefaultView.RowFilter = "";

            DataTable TmpResult = null;

            // ToTable copies the filtered rows, so callers never get the cached table itself; a
            // field subset limits the copy to those columns, matching the subset case in
            // GetCacheItemKey.
            if (Fields != null && Fields.Count != ObjectInfo.Fields.Count)
                TmpResult = Result.DefaultView.ToTable(Result.TableName, false, Fields.FieldNames);
            else
                TmpResult = Result.DefaultView.ToTable(Result.TableName);

            // Carries the cached table's extended properties over to the returned copy.
            CDataHelper.CopyExtendedProperties(Result, TmpResult);

            return TmpResult;
        }

        /// <summary>
        /// Builds the relation condition from the given row and loads the related object with the
        /// relation's caching duration through the overloads below, ending in the abstract
        /// LoadDataObject.
        /// </summary>
        public DataTable GetObjectRelationDataFromCache(CObjectRelationItemInfo RelationItemInfo, DataRow Data, bool ByFieldSelection)
        {
            CConditionInfo Filter = SqlBuilder.GetObjectRelationCondition(RelationItemInfo, Data, false, false, ByFieldSelection, false);

            return LoadDataObject(RelationItemInfo.RelationObjectInfo, null, Filter, RelationItemInfo.CachingDuration);
        }

        /// <summary>
        /// Combines the caller's filter with the relation condition. When both exist the relation
        /// condition is joined into the caller's Filter object itself, so the caller's condition is
        /// changed. With FirstSingleValue, any result with more than one visible row is emptied, so
        /// the caller sees no rows unless the match is unique.
        /// </summary>
        public DataTable GetObjectRelationFirstDataFromCache(CObjectRelationItemInfo RelationItemInfo, CConditionInfo Filter, DataRow Data, bool NotCreateRelationFilterItems, bool FirstSingleValue)
        {
            CConditionInfo RelationFilter = SqlBuilder.GetObjectRelationCondition(RelationItemInfo, Data, false, NotCreateRelationFilterItems, false, true);

            if (Filter != null && RelationFilter != null)
                Filter.Join(RelationFilter);
            else if (RelationFilter != null)
                Filter = RelationFilter;

            DataTable Result = LoadDataObject(RelationItemInfo.RelationObjectInfo, null, Filter, RelationItemInfo.CachingDuration);

            if (FirstSingleValue && Result.DefaultView.Count > 1)
                Result.Rows.Clear();

            return Result;
        }

        /// <summary>
        /// Rights do not apply to an object that implements IAccessibleObject and has Accessible
        /// set to false; an object without that interface is always subject to rights.
        /// </summary>
        public bool IsRightUnDependent(CNumberedObject Object)
        {
            return (Object is IAccessibleObject) && (!(Object as IAccessibleObject).Accessible);
        }

        /// <summary>
        /// Common shortcut of every check below: true grants full access without asking the object
        /// for its rights.
        /// </summary>
        public bool IsRightUnDependentOrAllAccessible(CNumberedObject Object)
        {
            return AllAccessible || IsRightUnDependent(Object);
        }

        /// <summary>
        /// Each typed overload grants access outright through the shortcut, otherwise asks the
        /// object for its rights for the current user; most also pass the current company, period
        /// and ForUserAccess.
        /// </summary>
        public bool IsAccessible(CCompanyInfo CompanyInfo)
        {
            if (IsRightUnDependentOrAllAccessible(CompanyInfo))
                return true;
            else
                return CompanyInfo.GetAccessible(UserInfo) == CObjectAccessible.Accessible;
        }

        public bool IsAccessible(CPeriodInfo PeriodInfo)
        {
            if (IsRightUnDependentOrAllAccessible(PeriodInfo))
                return true;
            else
                return PeriodInfo.GetAccessible(UserInfo) == CObjectAccessible.Accessible;
        }

        public bool IsAccessible(CCommandInfo CommandInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(CommandInfo))
                return true;
            else
                return CommandInfo.GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible;
        }

        public bool IsAccessible(CReportInfo ReportInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(ReportInfo))
                return true;
            else
                return ReportInfo.GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible;
        }

        public CListAccessLevel GetAccessLevel(CPartInfo PartInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(PartInfo))
                return CListAccessLevel.ViewAddEditDelete;
            else
                return PartInfo.GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess);
        }

        public bool IsAccessible(CPartFormInfo FormInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(FormInfo))
                return true;
            else
                return FormInfo.GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible;
        }

        /// <summary>
        /// A button also needs access to its target object; a new-record button on a part needs at
        /// least ViewAdd on that part, any other target only needs to be accessible.
        /// </summary>
        public bool IsAccessible(CPartFormButtonInfo ButtonInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(ButtonInfo))
                return true;
            else
            {
                bool Result = (ButtonInfo.GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible);
                if (Result && ButtonInfo.ObjectInfo != null)
                    Result &= ButtonInfo.NewRecord && ButtonInfo.ObjectInfo is CPartInfo ? IsAccessible(ButtonInfo.ObjectInfo, CListAccessLevel.ViewAdd, ForUserAccess) : IsAccessible(ButtonInfo.ObjectInfo, ForUserAccess);

                return Result;
            }
        }

        /// <summary>
        /// A tree item with no target is always accessible; its own rights are not checked here. A
        /// part opened with PartOpenType 1 needs at least ViewAdd, any other target only needs to
        /// be accessible.
        /// </summary>
        public bool IsAccessible(CArrivalTreeItemInfo ItemInfo, bool ForUserAccess)
        {
            if (ItemInfo.ObjectInfo != null)
                return ItemInfo.ObjectInfo is CPartInfo && ItemInfo.PartOpenType == 1 && ItemInfo.ObjectInfo is CPartInfo? IsAccessible(ItemInfo.ObjectInfo, CListAccessLevel.ViewAdd, ForUserAccess) : IsAccessible(ItemInfo.ObjectInfo, ForUserAccess);
            else
                return true;
        }

        public bool IsAccessible(CPartCommandInfo CommandInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(CommandInfo))
                return true;
            else
                return CommandInfo.GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible;
        }

        public CListAccessLevel GetAccessLevel(CPartTableInfo TableInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(TableInfo))
                return CListAccessLevel.ViewAddEditDelete;
            else
                return TableInfo.GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess);
        }

        public CListAccessLevel GetAccessLevel(CPartManagerInfo ManagerInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(ManagerInfo))
                return CListAccessLevel.ViewAddEditDelete;
            else
                return ManagerInfo.GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess);
        }

        public bool IsAccessible(CPartManagerCommandInfo CommandInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(CommandInfo))
                return true;
            else
                return CommandInfo.GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible;
        }

        public CListAccessLevel GetAccessLevel(CDataObjectInfo ObjectInfo, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(ObjectInfo))
                return CListAccessLevel.ViewAddEditDelete;
            else
                return ObjectInfo.GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess);
        }

        public CFieldAccessLevel GetAccessLevel(CFieldInfo FieldInfo)
        {
            if (IsRightUnDependentOrAllAccessible(FieldInfo))
                return CFieldAccessLevel.ViewEdit;
            else
                return FieldInfo.GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo);
        }

        /// <summary>
        /// Dispatches on the runtime type, taking the first matching branch, so a type that derives
        /// from an earlier-listed type follows that earlier branch. List-level types count as
        /// accessible when their level is below None. Any type not listed is accessible.
        /// </summary>
        public bool IsAccessible(CNumberedObject Object, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(Object))
                return true;
            else if (Object is CCompanyInfo)
                return IsAccessible(Object as CCompanyInfo);
            else if (Object is CPeriodInfo)
                return IsAccessible(Object as CPeriodInfo);
            else if (Object is CCommandInfo)
                return IsAccessible(Object as CCommandInfo, ForUserAccess);
            else if (Object is CReportInfo)
                return IsAccessible(Object as CReportInfo, ForUserAccess);
            else if (Object is CPartInfo)
                return GetAccessLevel(Object as CPartInfo, ForUserAccess) < CListAccessLevel.None;
            else if (Object is CPartFormInfo)
                return IsAccessible(Object as CPartFormInfo, ForUserAccess);
            else if (Object is CPartFormButtonInfo)
                return IsAccessible(Object as CPartFormButtonInfo, ForUserAccess);
            else if (Object is CArrivalTreeItemInfo)
                return IsAccessible(Object as CArrivalTreeItemInfo, ForUserAccess);
            else if (Object is CPartCommandInfo)
                return IsAccessible(Object as CPartCommandInfo, ForUserAccess);
            else if (Object is CPartManagerInfo)
                return GetAccessLevel(Object as CPartManagerInfo, ForUserAccess) < CListAccessLevel.None;
            else if (Object is CPartManagerCommandInfo)
                return IsAccessible(Object as CPartManagerCommandInfo, ForUserAccess);
            else if (Object is CDataObjectInfo)
                return GetAccessLevel(Object as CDataObjectInfo, ForUserAccess) < CListAccessLevel.None;
            else if (Object is CFieldInfo)
                return GetAccessLevel(Object as CFieldInfo) < CFieldAccessLevel.None;
            else
                return true;
        }

        /// <summary>
        /// Turns the object's access level into a yes or no by comparing it with the required level
        /// through CProjectInfoHelper.
        /// </summary>
        public bool IsAccessible(CNumberedObject Object, CListAccessLevel RequiredAccessLevel, bool ForUserAccess)
        {
            return CProjectInfoHelper.IsAccessible(GetAccessLevel(Object, ForUserAccess), RequiredAccessLevel);
        }

        /// <summary>
        /// Only the list-level types, and tree items or buttons with a target object, are looked
        /// up; a tree item or button reports its target's level. Anything else gets full
        /// ViewAddEditDelete access.
        /// </summary>
        public CListAccessLevel GetAccessLevel(CNumberedObject Object, bool ForUserAccess)
        {
            if (IsRightUnDependentOrAllAccessible(Object))
                return CListAccessLevel.ViewAddEditDelete;
            else if (Object is CPartInfo)
                return GetAccessLevel(Object as CPartInfo, ForUserAccess);
            else if (Object is CPartTableInfo)
                return GetAccessLevel(Object as CPartTableInfo, ForUserAccess);
            else if (Object is CPartManagerInfo)
                return GetAccessLevel(Object as CPartManagerInfo, ForUserAccess);
            else if (Object is CDataObjectInfo)
                return GetAccessLevel(Object as CDataObjectInfo, ForUserAccess);
            else if (Object is CArrivalTreeItemInfo && (Object as CArrivalTreeItemInfo).ObjectInfo != null)
                return GetAccessLevel((Object as CArrivalTreeItemInfo).ObjectInfo, ForUserAccess);
            else if (Object is CPartFormButtonInfo && (Object as CPartFormButtonInfo).ObjectInfo != null)
                return GetAccessLevel((Object as CPartFormButtonInfo).ObjectInfo, ForUserAccess);
            else
                return CListAccessLevel.ViewAddEditDelete;
        }

        /// <summary>
        /// Throws CProjectSecurityException with the object's no-right message when access is
        /// denied, unless the object is rights-independent or AllAccessible is on.
        /// </summary>
        public void BaseCheckIsAccessible(CNumberedObject Object, bool IsAccessible)
        {
            if (!IsAccessible && !IsRightUnDependentOrAllAccessible(Object))
                throw new CProjectSecurityException(CProjectHelper.GetHaveNoRightMessage(Object));
        }

        public void CheckIsAccessible(CNumberedObject Object, bool ForUserAccess)
        {
            BaseCheckIsAccessible(Object, IsAccessible(Object, ForUserAccess));
        }

        /// <summary>
        /// Same check with ForUserAccess false.
        /// </summary>
        public void CheckIsAccessible(CNumberedObject Object)
        {
            CheckIsAccessible(Object, false);
        }

        /// <summary>
        /// Treats any level below None as accessible, the same comparison IsAccessible uses for
        /// list-level objects.
        /// </summary>
        public void CheckIsAccessible(CNumberedObject Object, CListAccessLevel AccessLevel)
        {
            BaseCheckIsAccessible(Object, AccessLevel < CListAccessLevel.None);
        }

        public void CheckAccessLevel(CNumberedObject Object, CListAccessLevel RequiredAccessLevel, bool ForUserAccess)
        {
            BaseCheckIsAccessible(Object, IsAccessible(Object, RequiredAccessLevel, ForUserAccess));
        }

        public void CheckAccessLevel(CNumberedObject Object, CListAccessLevel AccessLevel, CListAccessLevel RequiredAccessLevel)
        {
            BaseCheckIsAccessible(Object, CProjectInfoHelper.IsAccessible(AccessLevel, RequiredAccessLevel));
        }

        /// <summary>
        /// Runs the delegate with every check on this adapter granting full access, restoring the
        /// previous flag in finally even if the call throws. Because the flag is an adapter field,
        /// any other call on this adapter during that time is also unrestricted. DynamicInvoke
        /// wraps exceptions from the delegate in TargetInvocationException.
        /// </summary>
        public object RunWithAllAccessible(Delegate Delegate, params object[] Args)
        {
            bool FLastAllAccessible = AllAccessible;
            AllAccessible = true;
            try
            {
                return Delegate.DynamicInvoke(Args);
            }
            finally
            {
                AllAccessible = FLastAllAccessible;
            }
        }
        /// <summary>
        /// A null result means no row restriction, either because the object is rights-independent
        /// or because AllAccessible is on.
        /// </summary>
        public CConditionInfo GetRightFilter(CDataObjectInfo ObjectInfo)
        {
            if (IsRightUnDependentOrAllAccessible(ObjectInfo))
                return null;
            else
                return ObjectInfo.GetRightFilter(UserInfo, CompanyInfo, PeriodInfo);
        }

        /// <summary>
        /// Items whose target is a part child need an accessible target and a saved row; if the
        /// child has field relations the row must also exist. Other targets flagged RequiresRecord
        /// need access and an existing, saved row. Items without a target, and targets that are
        /// neither, return DefaultEnabled without the access result.
        /// </summary>
        public bool GetPartChildOrCommandItemEnabled(CArrivalTreeItemInfo ItemInfo, bool RowExists, bool NewRow, bool DefaultEnabled)
        {
            if (ItemInfo.ObjectInfo != null)
            {
                bool Result = IsAccessible(ItemInfo.ObjectInfo, true);
                if (ItemInfo.ObjectInfo is CPartChildObjectInfo)
                    return Result && !NewRow && ((ItemInfo.ObjectInfo as CPartChildObjectInfo).FieldRelations.Count == 0 ? true : RowExists);
                else if (ItemInfo.RequiresRecord)
                    return Result && RowExists && !NewRow;
            }

            return DefaultEnabled;
        }

        /// <summary>
        /// Expressions are evaluated only while the project list is in its Default state; in any
        /// other state DefaultValue is returned without running the script.
        /// </summary>
        public object Evaluate(CExpressionInfo Expression, Type DataType, object DefaultValue)
        {
            if (ProjectInfo.Projects.State == CProjectInfoState.Default)
                return CDefaultInstanceObject<CScriptHelper>.Default.Invoke(Expression, this, null, null, DataType, DefaultValue);
            else
                return DefaultValue;
        }

        /// <summary>
        /// Defaults to true, so a condition that is not evaluated leaves the item enabled.
        /// </summary>
        public bool ControlCondition(CExpressionInfo Condition)
        {
            return (bool)Evaluate(Condition, typeof(bool), true);
        }

        /// <summary>
        /// Checks the enabled expression first and the visible one only if the item is still
        /// enabled, so an item passes only when both, where present, are true.
        /// </summary>
        public bool ControlCondition(CArrivalTreeItemInfo ItemInfo)
        {
            bool Result = true;

            if (ItemInfo.HasEnabledExpression)
                Result = ControlCondition(ItemInfo.EnabledExpression);
            if (Result && ItemInfo.HasVisibleExpression)
                Result = ControlCondition(ItemInfo.VisibleExpression);

            return Result;
        }

        /// <summary>
        /// Empty by default; derived adapters override it to cancel work in progress.
        /// </summary>
        public virtual void Abort()
        {
        }

        /// <summary>
        /// Throws if called twice. The owning adapter initializes both loaders before
        /// SetProjectInfos reads the project list; an adapter that borrows them skips that step.
        /// FInitialized is set only after SetProjectInfos succeeds, so a failure leaves the adapter
        /// uninitialized.
        /// </summary>
        public virtual void Initialize()
        {
            if (Initialized)
                throw new CProjectException("Already initialized !");

            if (IsProjectsOwner)
            {
                ProjectLoader.Initialize();
                DynamicProjectLoader.Initialize();
            }

            SetProjectInfos();

            FInitialized = true;
        }

        /// <summary>
        /// Throws unless initialized. The owning adapter logs out a signed-in user with AfterLogout
        /// raised, shuts down the loaders and clears the project list; a borrowing adapter only
        /// resets its own flag.
        /// </summary>
        public virtual void UnInitialize()
        {
            if (!Initialized)
                throw new CProjectException("Already uninitialized !");

            if (IsProjectsOwner)
            {
                if (IsAuthenticated)
                    LogOut(false);

                ProjectLoader.UnInitialize();
                DynamicProjectLoader.UnInitialize();

                Projects.Clear();
            }

            FInitialized = false;
        }

        /// <summary>
        /// Requires an initialized adapter, since UnInitialize throws otherwise.
        /// </summary>
        public virtual void ReInitialize()
        {
            UnInitialize();
            Initialize();
        }

        /// <summary>
        /// Clears the dynamic context, which owned adapters share with their owner, so it logs them
        /// out too. AfterLogout is raised only for a full logout, not when AuthenticateOnly is
        /// true.
        /// </summary>
        public virtual void LogOut(bool AuthenticateOnly)
        {
            DynamicProjectInfo.Clear();

            if (!AuthenticateOnly)
                CallAfterLogout();
        }

        /// <summary>
        /// Default hooks for derived adapters: local machine time and version checks that always
        /// pass.
        /// </summary>
        public virtual DateTime GetTime()
        {
            return DateTime.Now;
        }

        public virtual bool CheckVersion()
        {
            return true;
        }

        public virtual bool CheckProjectVersion(CProjectInfo ProjectInfo)
        {
            return true;
        }

        public virtual bool CheckChecksum()
        {
            return true;
        }

        /// <summary>
        /// The overloads below fill in missing arguments and end in the abstract five-argument
        /// LoadDataObject: a missing caching duration becomes 0 and missing parameters become null.
        /// Overloads without a field list pass ObjectInfo.Fields, while those taking one pass it as
        /// given, even when null.
        /// </summary>
        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, CParameterItemValueList Parameters)
        {
            return LoadDataObject(ObjectInfo, Fields, Filter, Parameters, 0);
        }

        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, int CachingDuration)
        {
            return LoadDataObject(ObjectInfo, Fields, Filter, null, CachingDuration);
        }

        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter)
        {
            return LoadDataObject(ObjectInfo, Fields, Filter, 0);
        }

        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo, CConditionInfo Filter, CParameterItemValueList Parameters, int CachingDuration)
        {
            return LoadDataObject(ObjectInfo, ObjectInfo.Fields, Filter, Parameters, CachingDuration);
        }

        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo, CConditionInfo Filter, CParameterItemValueList Parameters)
        {
            return LoadDataObject(ObjectInfo, Filter, Parameters, 0);
        }

        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo, CConditionInfo Filter, int CachingDuration)
        {
            return LoadDataObject(ObjectInfo, Filter, null, CachingDuration);
        }

        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo, CConditionInfo Filter)
        {
            return LoadDataObject(ObjectInfo, Filter, 0);
        }

        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo, int CachingDuration)
        {
            return LoadDataObject(ObjectInfo, null, CachingDuration);
        }

        public DataTable LoadDataObject(CDataObjectInfo ObjectInfo)
        {
            return LoadDataObject(ObjectInfo, 0);
        }

        #endregion

        #region Abstract Methods

        #region "Abstract Services Methods"

        /// <summary>
        /// Service operations every concrete adapter must provide; the transaction methods report
        /// success as a bool.
        /// </summary>
        public abstract CAuthenticateResult Authenticate(string UserName, string Password, bool AuthenticateOnly);

        public abstract CChangePasswordResult ChangePassword(string UserName, string Password, string NewPassword);

        public abstract bool Notify();

        public abstract bool UseCompany(int CompanyNo);

        public abstract bool UsePeriod(int CompanyNo, int PeriodNo);

        public abstract bool BeginTransaction();

        public abstract bool CommitTransaction();

        public abstract bool RollbackTransaction();

        #endregion

        #region "Object Abstract Methods"

        /// <summary>
        /// The single loading entry point all overloads reach; CachingDuration is 0 when a caller
        /// gives none.
        /// </summary>
        public abstract DataTable LoadDataObject(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, CParameterItemValueList Parameters, int CachingDuration);

        #endregion

        #region "Table Abstract Methods"

        public abstract DataTable UpdateTable(CTableInfo TableInfo, DataTable Table);

        public abstract int DeleteTable(CTableInfo TableInfo, CConditionInfo Filter);

        #endregion

        #region "Part Abstract Methods"

        /// <summary>
        /// Parts are addressed by the Guid that CreatePart returns, which the other part methods
        /// take to select the instance.
        /// </summary>
        public abstract Guid CreatePart(CPartInfo PartInfo, CConditionInfo InitialFilter);

        public abstract bool DestroyPart(Guid PartID);

        public abstract bool NewPart(Guid PartID);

        public abstract DataSet LoadPart(Guid PartID, CConditionInfo Filter, CRecordDirection Direction);

        public abstract DataSet SavePart(Guid PartID, DataSet Data);

        public abstract bool DeletePart(Guid PartID, DataSet Data);

        public abstract object ExecutePartCommand(Guid PartID, CPartCommandInfo CommandInfo, DataSet Data, params object[] Parameters);

        public abstract string GetPartLastError(Guid PartID);

        #endregion

        #region "Command Abstract Methods"

        public abstract object ExecuteCommand(CCommandInfo CommandInfo, params object[] Parameters);

        #endregion

        #region "Sql Command Abstract Methods"

        public abstract object ExecuteSqlCommand(CSqlCommandInfo CommandInfo, CParameterItemValueList Parameters);

        #endregion

        #region "Procedure Abstract Methods"

        public abstract object ExecuteProcedure(CProcedureInfo ProcedureInfo, CParameterItemValueList Parameters);

        #endregion

        #region "Report Abstract Methods"

        public abstract DataSet LoadReport(CReportInfo ReportInfo, CParameterItemValueList Parameters);

        #endregion

        #region "Query Abstract Methods"

        #region "Relation Abstract Methods"

        /// <summary>
        /// Uncached relation lookups; the FromCache helpers above build the same kinds of
        /// conditions and load through LoadDataObject.
        /// </summary>
        public abstract DataTable GetObjectRelationData(CObjectRelationItemInfo RelationItemInfo, DataRow Data, bool ByFieldSelection);

        public abstract DataTable GetObjectRelationFirstData(CObjectRelationItemInfo RelationItemInfo, CConditionInfo Filter, DataRow Data, bool NotCreateRelationFilterItems, bool FirstSingleValue);

        #endregion

        #region "Aggregate Abstract Methods"

        public abstract object GetMaxValue(CFieldInfo FieldInfo, CConditionInfo Filter);

        #endregion

        #endregion

        #endregion
    }
}
