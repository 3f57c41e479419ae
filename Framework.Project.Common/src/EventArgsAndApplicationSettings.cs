/*
 * Defines the pieces that the project layer's client and server code share: event-argument classes
 * that pair a metadata object with a UI or data object, the delegate signatures that raise them,
 * enums for part state, record navigation and adapter methods, small container interfaces, a
 * process-wide settings object and the WCF service contract. The event-argument classes are filled
 * once through their constructors and read through get-only properties. CDataTableEventArgs is the
 * exception: its table can also be assigned later. CApplicationSettings exposes one static
 * instance that all readers share. CProjectAdapterMethod lists the IProjectAdapterWcf operations
 * one-for-one, so the two change together.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.ServiceModel;
using System.Windows.Forms;

using Framework.Utils;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Caching;
using Framework.Cryptography;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Project.Info.Security;
using Framework.Project.Info.Loader.Wcf;
using Framework.Project.Info.Loader.Factory;

namespace Framework.Project.Common
{
    /// <summary>
    /// Carries an image description together with the image object it belongs to. TImage is left
    /// open so the same args class serves any image type, and both values are fixed at
    /// construction.
    /// </summary>
    public class CImageEventArgs<TImage> : EventArgs
    {
        private CPartFormImageInfo FImageInfo = null;
        /// <summary>
        /// default(TImage) is null for reference types and zero-filled for value types, but the
        /// constructor overwrites it in every case.
        /// </summary>
        private TImage FImage = default(TImage);

        public CImageEventArgs(CPartFormImageInfo ImageInfo, TImage Image)
        {
            FImageInfo = ImageInfo;
            FImage = Image;
        }

        public CPartFormImageInfo ImageInfo { get { return FImageInfo; } }
        public TImage Image { get { return FImage; } }
    }

    /// <summary>
    /// Hands a project adapter to handlers of CCreateProjectAdapterEventHandler. The adapter is
    /// stored exactly as passed, so it may be null.
    /// </summary>
    public class CCreateProjectAdapterEventArgs : EventArgs
    {
        #region Variables (Protected)

        /// <summary>
        /// Protected rather than private, so a derived args class can reach or set the adapter
        /// after base construction.
        /// </summary>
        protected CProjectAdapterBase FProjectAdapter = null;

        #endregion

        #region Constructors (Public)

        public CCreateProjectAdapterEventArgs(CProjectAdapterBase ProjectAdapter)
        {
            FProjectAdapter = ProjectAdapter;
        }
        #endregion

        #region Properties (Public)

        public CProjectAdapterBase ProjectAdapter { get { return FProjectAdapter; } }
        #endregion

    }
    /// <summary>
    /// Same shape as CImageEventArgs, but for buttons: button metadata plus the concrete button
    /// object of type TButton, both read-only after construction.
    /// </summary>
    public class CButtonEventArgs<TButton> : EventArgs
    {
        private CPartFormButtonInfo FButtonInfo = null;
        private TButton FButton = default(TButton);

        public CButtonEventArgs(CPartFormButtonInfo ButtonInfo, TButton Button)
        {
            FButtonInfo = ButtonInfo;
            FButton = Button;
        }

        public CPartFormButtonInfo ButtonInfo { get { return FButtonInfo; } }
        public TButton Button { get { return FButton; } }
    }

    /// <summary>
    /// Holds the connection and service configuration for the process. The properties are plain
    /// field wrappers with no validation or locking, so a value set on Default is seen by every
    /// later reader on any thread.
    /// </summary>
    public class CApplicationSettings
    {
        #region Properties (Public)

        /// <summary>
        /// Get-only, so callers change the shared settings by setting members on this instance
        /// rather than by replacing it. Derived classes can still replace the protected static
        /// FDefault.
        /// </summary>
        public static CApplicationSettings Default { get { return FDefault; } }
        public int ProjectNo { get { return FProjectNo; } set { FProjectNo = value; } }
        public bool CompanyUsageEnabled { get { return FCompanyUsageEnabled; } set { FCompanyUsageEnabled = value; } }
        public bool PeriodUsageEnabled { get { return FPeriodUsageEnabled; } set { FPeriodUsageEnabled = value; } }
        public string ServiceExtension { get { return FServiceExtension; } set { FServiceExtension = value; } }
        public int ServicePort { get { return FServicePort; } set { FServicePort = value; } }
        public string CertificateName { get { return FCertificateName; } set { FCertificateName = value; } }
        public CDatabaseType DatabaseType { get { return FDatabaseType; } set { FDatabaseType = value; } }
        public string DatabaseName { get { return FDatabaseName; } set { FDatabaseName = value; } }
        public CDbConnectionInfo ConnectionInfo { get { return FConnectionInfo; } set { FConnectionInfo = value; } }
        public CDbConnectionInfo DynamicLoaderConnectionInfo { get { return FDynamicLoaderConnectionInfo; } set { FDynamicLoaderConnectionInfo = value; } }
        public CDbServerConnectionInfo ServerConnectionInfo { get { return FServerConnectionInfo; } set { FServerConnectionInfo = value; } }
        public string ServiceAddress { get { return FServiceAddress; } set { FServiceAddress = value; } }
        public CDbConnectionInfo LoaderConnectionInfo { get { return FLoaderConnectionInfo; } set { FLoaderConnectionInfo = value; } }
        public CDbConnectionInfo LocalDataConnectionInfo { get { return FLocalDataConnectionInfo; } set { FLocalDataConnectionInfo = value; } }
        public CDatabaseType LocalDatabaseType { get { return FLocalDatabaseType; } set { FLocalDatabaseType = value; } }
        #endregion

        #region Variables (Protected)

        protected int FProjectNo = 0;
        protected bool FCompanyUsageEnabled = false;
        protected bool FPeriodUsageEnabled = false;
        protected string FServiceExtension = "";
        /// <summary>
        /// Port 80 stays in effect until startup code assigns another value.
        /// </summary>
        protected int FServicePort = 80;
        protected string FCertificateName = "Framework.Project.Server.Certificate";
        protected CDatabaseType FDatabaseType = CDatabaseType.MSSqlServer;
        protected string FDatabaseName = "";
        /// <summary>
        /// Every connection-info field starts as null, so code that reads them must run after they
        /// have been assigned.
        /// </summary>
        protected CDbConnectionInfo FConnectionInfo = null;
        protected CDbConnectionInfo FDynamicLoaderConnectionInfo = null;
        protected CDbServerConnectionInfo FServerConnectionInfo = null;
        protected string FServiceAddress = "";
        protected CDbConnectionInfo FLoaderConnectionInfo = null;
        protected CDbConnectionInfo FLocalDataConnectionInfo = null;
        /// <summary>
        /// Local data has its own database type, which defaults to SQL Server independently of
        /// FDatabaseType.
        /// </summary>
        protected CDatabaseType FLocalDatabaseType = CDatabaseType.MSSqlServer;
        #endregion

        #region Constructors (Public)

        public CApplicationSettings()
        {
        }
        #endregion

        #region Variables (Static)

        /// <summary>
        /// Created during the type's static initialization, so Default is non-null on first access.
        /// </summary>
        protected static CApplicationSettings FDefault = new CApplicationSettings();
        #endregion

    }
    /// <summary>
    /// Unlike the other args classes, Data has a public setter, so the table can be supplied after
    /// construction or replaced by a handler.
    /// </summary>
    public class CDataTableEventArgs : EventArgs
    {
        private DataTable FData = null;

        /// <summary>
        /// Leaves Data null until something assigns it.
        /// </summary>
        public CDataTableEventArgs()
        {
        }
        public CDataTableEventArgs(DataTable Data)
        {
            // Goes through the property setter, which stores the value into FData.
            this.Data = Data;
        }

        public DataTable Data { get { return FData; } set { FData = value; } }
    }

    /// <summary>
    /// Pairs child-form metadata with the child form instance of type TChildForm. Both are
    /// read-only after construction.
    /// </summary>
    public class CChildFormEventArgs<TChildForm> : EventArgs
    {
        private CPartFormChildFormInfo FChildFormInfo = null;
        private TChildForm FChildForm = default(TChildForm);

        public CChildFormEventArgs(CPartFormChildFormInfo ChildFormInfo, TChildForm ChildForm)
        {
            FChildFormInfo = ChildFormInfo;
            FChildForm = ChildForm;
        }

        public CPartFormChildFormInfo ChildFormInfo { get { return FChildFormInfo; } }
        public TChildForm ChildForm { get { return FChildForm; } }
    }

    public delegate void CButtonEventHandler<TButton>(object sender, CButtonEventArgs<TButton> e);
    public delegate void CChildFormEventHandler<TChildForm>(object sender, CChildFormEventArgs<TChildForm> e);
    public delegate void CCreateProjectAdapterEventHandler(object sender, CCreateProjectAdapterEventArgs e);
    public delegate void CDataSetEventHandler(object sender, CDataSetEventArgs e);
    public delegate void CDataTableEventHandler(object sender, CDataTableEventArgs e);
    public delegate void CEditorEventHandler<TEditor>(object sender, CEditorEventArgs<TEditor> e);
    public delegate void CFieldsEventHandler(object sender, CFieldsEventArgs e);
    /// <summary>
    /// Does not follow the sender/args pattern. It takes the relation's object info, the source row
    /// and a key list directly, plus flags for including children and for stopping at one item.
    /// </summary>
    public delegate void CGetRequiredObjectRelationsEventHandler(CDataObjectInfo ObjectInfo, DataRow Row, CKeyList Items, bool Children, bool OnlyOne);
    public delegate void CGridEventHandler<TGrid, TContainer>(object sender, CGridEventArgs<TGrid, TContainer> e);
    public delegate void CImageEventHandler<TImage>(object sender, CImageEventArgs<TImage> e);
    public delegate void CItemCreatedEventHandler(object sender, CItemCreatedEventArgs e);
    /// <summary>
    /// Library is the zero value, so an unassigned field of this type reads as Library.
    /// </summary>
    public enum CLibraryPathType
    {
        Library,
        Source
    }

    public delegate void CLoadDataObjectEventHandler(object sender, CLoadDataObjectEventArgs e);
    public delegate void CNotifyEventHandler(object sender, CNotifyEventArgs e);
    public delegate void CPartFormGridEventHandler<TGrid, TContainer>(object sender, CPartFormGridEventArgs<TGrid, TContainer> e);
    /// <summary>
    /// Normal is the zero value; each of the other members names the operation a part is busy with.
    /// </summary>
    public enum CPartState
    {
        Normal,
        NewRecord,
        Loading,
        Saving,
        Deleting,
        CopyingRow,
        Processing
    }

    /// <summary>
    /// Sets how much of a part table is read-only: nothing, a single row, or the whole table.
    /// </summary>
    public enum CPartTableReadOnlyType
    {
        None,
        Row,
        Table
    }

    /// <summary>
    /// Has one member per IProjectAdapterWcf operation, in the same order, so adding an operation
    /// needs a matching member here.
    /// </summary>
    public enum CProjectAdapterMethod
    {
        Authenticate,
        ChangePassword,
        LogOut,
        Notify,
        GetTime,
        CheckVersion,
        CheckProjectVersion,
        CheckChecksum,
        UseCompany,
        UsePeriod,
        BeginTransaction,
        CommitTransaction,
        RollbackTransaction,
        LoadDataObject,
        UpdateTable,
        DeleteTable,
        CreatePart,
        DestroyPart,
        NewPart,
        LoadPart,
        SavePart,
        DeletePart,
        ExecutePartCommand,
        GetPartLastError,
        ExecuteCommand,
        ExecuteSqlCommand,
        ExecuteProcedure,
        LoadReport,
        GetObjectRelationData,
        GetObjectRelationFirstData,
        GetMaxValue
    }

    public delegate void CProjectAdapterMethodEventHandler(object sender, CProjectAdapterMethodEventArgs e);
    /// <summary>
    /// None is the zero value. LoadPart takes one of these values together with its filter.
    /// </summary>
    public enum CRecordDirection
    {
        None,
        First,
        Previous,
        Next,
        Last
    }

    /// <summary>
    /// Returns bool. When several handlers are attached to one delegate, invoking it yields only
    /// the last handler's result.
    /// </summary>
    public delegate bool CSetObjectRelationItemTargetFieldsValuesEventHandler(CObjectRelationItemInfo RelationItemInfo, DataRow Row, bool ByFieldSelection, bool SelectFirstValueAsDefault);
    public delegate void CShowMessageEventHandler(object sender, CShowMessageEventArgs e);
    /// <summary>
    /// Extends IFilterPartInfoContainer with a settable filter part and a check of whether the
    /// container has been loaded.
    /// </summary>
    public interface IFilterPartContainer : IFilterPartInfoContainer
    {
        #region Properties

        CPartBase FilterPart { get; set; }
        #endregion

        #region Functions

        bool IsLoaded();
        #endregion

    }
    /// <summary>
    /// Exposes a Guid identity, the same key type the WCF part operations use.
    /// </summary>
    public interface IIDContainer
    {
        #region Properties

        Guid ID { get; }
        #endregion

    }
    public interface IProjectAdapterContainer
    {
        #region Properties

        CProjectAdapterBase ProjectAdapter { get; }

        #endregion

    }
    /// <summary>
    /// SessionMode.Required makes WCF reject bindings that cannot carry a session, so all calls
    /// through one proxy belong to one session. The contract's name on the wire is
    /// IProjectAdapterService rather than the interface name, so client and service must both use
    /// that name. DataTable and DataSet are registered as known types so they can travel in the
    /// object-typed parameters and results.
    /// </summary>
    [ServiceContract(SessionMode= SessionMode.Required, Name = "IProjectAdapterService")]
    [ServiceKnownType(typeof(DataTable))]
    [ServiceKnownType(typeof(DataSet))]
    public interface IProjectAdapterWcf
    {
        #region Methods

        [OperationContract]
        CAuthenticateResult Authenticate(string UserName, string Password, bool AuthenticateOnly);

        [OperationContract]
        CChangePasswordResult ChangePassword(string UserName, string Password, string NewPassword);

        [OperationContract]
        void LogOut(bool AuthenticateOnly);

        [OperationContract]
        bool Notify();

        [OperationContract]
        DateTime GetTime();

        [OperationContract]
        bool CheckVersion(Version Version);

        [OperationContract]
        bool CheckProjectVersion(int ProjectNo, Version Version);

        [OperationContract]
        bool CheckChecksum(byte[] Data);

        [OperationContract]
        bool UseCompany(int CompanyNo);

        /// <summary>
        /// UsePeriod takes the company number again, not only the period number.
        /// </summary>
        [OperationContract]
        bool UsePeriod(int CompanyNo, int PeriodNo);

        /// <summary>
        /// The three transaction operations take no transaction handle, so each one acts within the
        /// calling session rather than on a passed token.
        /// </summary>
        [OperationContract]
        bool BeginTransaction();

        [OperationContract]
        bool CommitTransaction();

        [OperationContract]
        bool RollbackTransaction();

        [OperationContract]
        DataTable LoadDataObject(int ProjectNo, CFieldOwnerObjectType ObjectType, int ObjectNo, int SubObjectNo, int[] Fields, string Filter, string Parameters, bool ForCaching);

        [OperationContract]
        DataTable UpdateTable(int ProjectNo, int TableNo, DataTable Table);

        [OperationContract]
        int DeleteTable(int ProjectNo, int TableNo, string Filter);

        /// <summary>
        /// Only CreatePart returns a part Guid, and the other part operations take that ID.
        /// CreatePart must therefore come first, and DestroyPart ends use of the part.
        /// </summary>
        [OperationContract]
        Guid CreatePart(int ProjectNo, int PartNo, string InitialFilter);

        [OperationContract]
        bool DestroyPart(Guid PartID);

        [OperationContract]
        bool NewPart(Guid PartID);

        [OperationContract]
        DataSet LoadPart(Guid PartID, string Filter, CRecordDirection Direction);

        [OperationContract]
        DataSet SavePart(Guid PartID, DataSet Data);

        [OperationContract]
        bool DeletePart(Guid PartID, DataSet Data);

        /// <summary>
        /// Parameters is a params array in C#, but on the wire it is an ordinary object array.
        /// Every element must be of a serializable or known type, which is why DataTable and
        /// DataSet are declared above.
        /// </summary>
        [OperationContract]
        object ExecutePartCommand(Guid PartID, int CommandNo, DataSet Data, params object[] Parameters);

        /// <summary>
        /// NewPart, DestroyPart and DeletePart report only a bool, so this returns the part's last
        /// error text as a string.
        /// </summary>
        [OperationContract]
        string GetPartLastError(Guid PartID);

        [OperationContract]
        object ExecuteCommand(int ProjectNo, int CommandNo, object[] Parameters);

        [OperationContract]
        object ExecuteSqlCommand(int ProjectNo, int CommandNo, string Parameters);

        [OperationContract]
        object ExecuteProcedure(int ProjectNo, int ProcedureNo, string Parameters);

        [OperationContract]
        DataSet LoadReport(int ProjectNo, bool UserReport, int ReportNo, string Parameters);

        [OperationContract]
        DataTable GetObjectRelationData(int ProjectNo, CFieldOwnerObjectType ObjectType, int ObjectNo, int SubObjectNo, int ObjectRelationNo, int ObjectRelationItemNo, DataTable Data, bool ByFieldSelection);

        [OperationContract]
        DataTable GetObjectRelationFirstData(int ProjectNo, CFieldOwnerObjectType ObjectType, int ObjectNo, int SubObjectNo, int ObjectRelationNo, int ObjectRelationItemNo, string Filter, DataTable Data, bool NotCreateRelationFilterItems, bool FirstSingleValue);

        [OperationContract]
        object GetMaxValue(int ProjectNo, CFieldOwnerObjectType ObjectType, int ObjectNo, int SubObjectNo, int FieldNo, string Filter);
        #endregion

    }
}
