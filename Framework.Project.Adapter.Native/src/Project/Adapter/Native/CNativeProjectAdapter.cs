/*
 * Implements a project adapter that works against a database directly through ADO.NET. It owns one
 * connection, one shared command and adapter, a SQL builder, and the list of server parts created
 * for remote callers. Create builds an instance and runs the inherited Prepare before the local
 * Prepare, which reads the configuration to build the provider objects. Most database methods wrap
 * their work in OpenConnection and CloseConnection, whose counter keeps the connection open across
 * nested calls; BeginTransaction holds one extra count until the outermost commit or rollback.
 * Authentication, password changes, active users and active records bookkeeping, and the audit
 * trail all go through these same methods, with AllAccessible and AuditEnabled switched around the
 * internal writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Security.Principal;
using System.Windows.Forms;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Net;
using Framework.Net.Tcp;
using Framework.Project.Common;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Project.Info.Security;
using Framework.Serialization;
using Framework.Utils;

namespace Framework.Project.Adapter.Native
{
	public class CNativeProjectAdapter : CProjectAdapterBase
	{
		/// <summary>
		/// Construction happens in two phases. The inherited Prepare receives Application and
		/// Configuration first, because the parameterless Prepare then reads Configuration and
		/// Platform to build the connection objects.
		/// </summary>
		public static CNativeProjectAdapter Create( CProjectApplicationBase Application, CNativeProjectAdapterConfiguration Configuration)
		{
			CNativeProjectAdapter ProjectAdapter = CDefaultTypeObject<CNativeProjectAdapter>.Create();
			ProjectAdapter.Prepare( Application, Configuration);
			ProjectAdapter.Prepare();
			return ProjectAdapter;
		}

		/// <summary>
		/// Same as the two-argument Create, except that Owner is passed on to the inherited
		/// Prepare.
		/// </summary>
		public static CNativeProjectAdapter Create( CProjectApplicationBase Application, CNativeProjectAdapterConfiguration Configuration, CProjectAdapterBase Owner)
		{
			CNativeProjectAdapter ProjectAdapter = CDefaultTypeObject<CNativeProjectAdapter>.Create();
			ProjectAdapter.Prepare( Application, Configuration, Owner);
			ProjectAdapter.Prepare();
			return ProjectAdapter;
		}
		
		/// <summary>
		/// Session identifier created per instance. It is written as SessionID into this session's
		/// active users row and into every audit entry, and IsUserActive compares stored session
		/// IDs against it.
		/// </summary>
		protected Guid FID = Guid.NewGuid();
		/// <summary>
		/// Machine and client identity, copied into active users rows and audit entries. On
		/// Windows, Prepare fills the computer, user, local address and MAC fields and empties the
		/// remote address. VirtualPath and UserAgent are only ever set through their properties.
		/// </summary>
		protected string FComputerName = "";
		protected string FComputerUserName = "";
		protected string FLocalIPAddress = "";
		protected string FRemoteIPAddress = "";
		protected string FMACAddress = "";
		protected string FVirtualPath = "";
		protected string FUserAgent = "";
		protected DbProviderFactory FProviderFactory = null;
		protected DbConnection		FConnection = null;
		protected DbTransaction		FTransaction = null;
		/// <summary>
		/// Nesting depth of OpenConnection calls; the connection is closed only when
		/// CloseConnection brings it back to zero. Example: Authenticate opens (1), the
		/// LoadDataObject call inside it opens (2) and closes (1), so the connection stays open
		/// until Authenticate's own close.
		/// </summary>
		protected int				FConnectionCounter = 0;
		/// <summary>
		/// Nesting depth of BeginTransaction calls. Only the call that raises it to one starts a
		/// database transaction, and only the commit or rollback that lowers it to zero ends one.
		/// </summary>
		protected int				FTransactionCounter = 0;
		protected CSqlBuilder FSqlBuilder = null;
		protected CTableBuilder FTableBuilder = null;
		protected CDataSearch FDataSearch = null;
		/// <summary>
		/// Shared adapter and command, reused by the Execute methods and the relation loaders.
		/// PrepareCommonCommand resets the command for each use, and the Execute methods hold
		/// SyncRoot while they use it.
		/// </summary>
		protected DbDataAdapter FCommonAdapter = null;
		protected DbCommand FCommonCommand = null;
		/// <summary>
		/// Server parts created through CreatePart. The part methods look them up by ID, and
		/// DestroyPart removes them.
		/// </summary>
		protected CPartList<CServerPart> FParts = null;
		/// <summary>
		/// Adapter-level switches, combined with the project's own flags in CheckActiveUsersEnabled
		/// and CheckAuditEnabled. Authenticate and ChangePassword clear AuditEnabled while they run
		/// and set it to true in their finally blocks.
		/// </summary>
		protected bool FActiveUsersEnabled = true;
		protected bool FAuditEnabled = true;

		public CNativeProjectAdapter()
		{
		}

		public new CNativeProjectAdapterConfiguration Configuration { get { return base.Configuration as CNativeProjectAdapterConfiguration; } }
		public Guid ID { get { return FID; } }
		public string ComputerName { get { return FComputerName; } set { FComputerName = value; } }
		public string ComputerUserName { get { return FComputerUserName; } set { FComputerUserName = value; } }
		public string LocalIPAddress { get { return FLocalIPAddress; } set { FLocalIPAddress = value; } }
		public string RemoteIPAddress { get { return FRemoteIPAddress; } set { FRemoteIPAddress = value; } }
		public string MACAddress { get { return FMACAddress; } set { FMACAddress = value; } }
		public string VirtualPath { get { return FVirtualPath; } set { FVirtualPath = value; } }
		public string UserAgent { get { return FUserAgent; } set { FUserAgent = value; } }
		/// <summary>
		/// Timeout in seconds for the shared command and for the commands built in UpdateTable,
		/// DeleteTable, ExecuteSqlCommand and ExecuteProcedure. Zero or less leaves the provider
		/// default. The field is static, so a change affects every instance, but the shared command
		/// takes its value only once, in Prepare.
		/// </summary>
		public static int DefaultCommandTimeout = 240;
		public DbProviderFactory ProviderFactory { get { return FProviderFactory; } }
		public DbConnection	Connection { get { return FConnection; } }
		public DbTransaction	Transaction { get { return FTransaction; } }
		public int ConnectionCounter { get { return FConnectionCounter; } }
		public int TransactionCounter { get { return FTransactionCounter; } }
		public override CSqlBuilder SqlBuilder { get { return FSqlBuilder; } }
		public CTableBuilder TableBuilder { get { return FTableBuilder; } }
		public CDataSearch DataSearch { get { return FDataSearch; } }

		public CPartList<CServerPart> Parts { get { return FParts; } }

		public DbDataAdapter CommonAdapter { get { return FCommonAdapter; } }
		public DbCommand CommonCommand { get { return FCommonCommand; } }

		/// <summary>
		/// Validates a project definition. Each constant tied to a class must point at an enum with
		/// exactly as many members as the constant has values, and every member must match a value
		/// by number and by name. Example: an enum with Low = 1 and High = 2 passes only if the
		/// constant holds two values, 1 named Low and 2 named High; a third value fails the count
		/// check.
		/// </summary>
		public static void CheckProjectIntegrity( CProjectInfo ProjectInfo)
		{
			foreach( CConstantInfo ConstantInfo in ProjectInfo.Constants)
			{
				if( !ConstantInfo.ClassInfo.IsEmpty())
				{
					Type EnumType = CLibraryHelper.GetType( ConstantInfo.ClassInfo);
					if( !EnumType.IsEnum)
						throw new CProjectException( "Sabit sınıfı enum türünde değil !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
							"ConstantName = " + ConstantInfo.Name + Environment.NewLine +
							"LibraryName = " + ConstantInfo.ClassInfo.LibraryInfo.Name + Environment.NewLine +
							"ClassName = " + ConstantInfo.ClassInfo.ClassName);
					Array EnumArray = Enum.GetValues( EnumType);
					if( EnumArray.Length != ConstantInfo.Values.Count)
						throw new CProjectException( "Sabit enum sınıfının değer sayısı ile sabitin değer sayısı aynı değil !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
							"ConstantName = " + ConstantInfo.Name + Environment.NewLine +
							"LibraryName = " + ConstantInfo.ClassInfo.LibraryInfo.Name + Environment.NewLine +
							"ClassName = " + ConstantInfo.ClassInfo.ClassName);
					foreach( object EnumItem in EnumArray)
					{
						// The lookup uses the member's numeric value converted to double. The name
						// comparison runs only after a value was found, and it is case-sensitive
						// string equality.
						CConstantValue ConstantValue = ConstantInfo.Values.GetByValue( Convert.ToDouble( EnumItem));
						if( ConstantValue == null)
							throw new CProjectException( "Sabit enum sınıfının eleman değeri sabit değerleri içerisine bulunamadı !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
								"ConstantName = " + ConstantInfo.Name + Environment.NewLine +
								"LibraryName = " + ConstantInfo.ClassInfo.LibraryInfo.Name + Environment.NewLine +
								"ClassName = " + ConstantInfo.ClassInfo.ClassName + Environment.NewLine +
								"Value = " + Convert.ToDouble( EnumItem));
						if( ConstantValue.Name != EnumItem.ToString())
							throw new CProjectException( "Sabit enum sınıfının eleman adı, sabit değeri adı ile aynı değil !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
								"ConstantName = " + ConstantInfo.Name + Environment.NewLine +
								"LibraryName = " + ConstantInfo.ClassInfo.LibraryInfo.Name + Environment.NewLine +
								"ClassName = " + ConstantInfo.ClassInfo.ClassName + Environment.NewLine +
								"Value = " + Convert.ToDouble( EnumItem) + Environment.NewLine +
								"Name = " + EnumItem + Environment.NewLine +
								"ConstantValueName = " + ConstantValue.Name);
					}
				}
			}

			// Report infos from parts, part managers, tables and views are gathered here. They are
			// checked together at the end against CServerReport, the same base type used for
			// project-level reports.
			List<CDataObjectReportInfo> DataObjectReportInfos = new List<CDataObjectReportInfo>();

			foreach( CPartInfo PartInfo in ProjectInfo.Parts)
			{
				DataObjectReportInfos.AddRange( PartInfo.SingleRecordReports.Reports);
				DataObjectReportInfos.AddRange( PartInfo.Reports.Reports);

				// Each non-empty server class info is resolved through CLibraryHelper.GetType,
				// together with the base type it is expected to derive from. The returned types
				// are not kept; the calls are made for the lookup itself.
				if( !PartInfo.RecordListServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( PartInfo.RecordListServerClassInfo, typeof( CServerPartRecordList));

				if( !PartInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( PartInfo.ServerClassInfo, typeof( CServerPart));

				foreach( CPartTableInfo TableInfo in PartInfo.Tables)
				{
					if( !TableInfo.ServerClassInfo.IsEmpty())
						CLibraryHelper.GetType( TableInfo.ServerClassInfo, typeof( CServerPartTable));
				}
			}

			foreach( CPartManagerInfo PartManagerInfo in ProjectInfo.PartManagers)
			{
				DataObjectReportInfos.AddRange( PartManagerInfo.Reports.Reports);
				if( !PartManagerInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( PartManagerInfo.ServerClassInfo, typeof( CServerPartManager));
			}

			foreach( CTableInfo TableInfo in ProjectInfo.Tables)
			{
				DataObjectReportInfos.AddRange( TableInfo.Reports.Reports);
				if( !TableInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( TableInfo.ServerClassInfo, typeof( CServerTable));
			}

			foreach( CViewInfo ViewInfo in ProjectInfo.Views)
			{
				DataObjectReportInfos.AddRange( ViewInfo.Reports.Reports);
				if( !ViewInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( ViewInfo.ServerClassInfo, typeof( CServerView));
			}

			foreach( CManagedViewInfo ManagedViewInfo in ProjectInfo.ManagedViews)
			{
				DataObjectReportInfos.AddRange( ManagedViewInfo.Reports.Reports);
				if( !ManagedViewInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( ManagedViewInfo.ServerClassInfo, typeof( CServerManagedView));
			}

			foreach( CUnManagedViewInfo UnManagedViewInfo in ProjectInfo.UnManagedViews)
			{
				DataObjectReportInfos.AddRange( UnManagedViewInfo.Reports.Reports);
				if( !UnManagedViewInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( UnManagedViewInfo.ServerClassInfo, typeof( CServerUnManagedView));
			}

			foreach( CUnitedViewInfo UnitedViewInfo in ProjectInfo.UnitedViews)
			{
				DataObjectReportInfos.AddRange( UnitedViewInfo.Reports.Reports);
				if( !UnitedViewInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( UnitedViewInfo.ServerClassInfo, typeof( CServerUnitedView));
			}

			foreach( CProcedureInfo ProcedureInfo in ProjectInfo.Procedures)
			{
				DataObjectReportInfos.AddRange( ProcedureInfo.Reports.Reports);
				if( !ProcedureInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( ProcedureInfo.ServerClassInfo, typeof( CServerProcedure));
			}

			foreach( CReportInfo ReportInfo in ProjectInfo.Reports)
			{
				if( !ReportInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( ReportInfo.ServerClassInfo, typeof( CServerReport));
			}

			foreach( CDataObjectReportInfo DataObjectReportInfo in DataObjectReportInfos)
			{
				if( !DataObjectReportInfo.ServerClassInfo.IsEmpty())
					CLibraryHelper.GetType( DataObjectReportInfo.ServerClassInfo, typeof( CServerReport));
			}
		}

		/// <summary>
		/// Builds the objects that depend on the connection, from Configuration. The order matters:
		/// the provider factory must exist before the connection, adapter and commands it creates,
		/// and the connection must exist before CTableBuilder, CDataSearch and the shared command
		/// are bound to it. CTableBuilder and CDataSearch receive OnGetTransaction rather than a
		/// transaction, so they pick up whichever transaction is current when they run.
		/// </summary>
		protected void Prepare()
		{
			// Machine identity is filled in only on the Windows platform. Other platforms are
			// expected to set these properties themselves.
			if( Platform == CProjectPlatform.Windows)
			{
				ComputerName = Environment.MachineName;
				ComputerUserName = WindowsIdentity.GetCurrent().Name;
				LocalIPAddress = CTcpSocket.GetLocalIPAddressAsString();
				RemoteIPAddress = "";
				MACAddress = CTcpSocket.GetMACAddressAsString();
			}

			FProviderFactory = CDbConnectionProvider.GetDbProviderFactory( Configuration.ConnectionInfo.DataProvider);
			FConnection = ProviderFactory.CreateConnection();
			FConnection.ConnectionString = Configuration.ConnectionInfo.ConnectionString;
			FSqlBuilder = new CSqlBuilder( Configuration.DatabaseType);
			FSqlBuilder.OnGetCustomCommandValue += new CGetCustomCommandValueEventHandler( GetCustomCommandValue);
			FTableBuilder = new CTableBuilder( Connection, SqlBuilder, new CGetTransactionEventHandler( OnGetTransaction));
			FDataSearch = new CDataSearch( Connection, new CGetTransactionEventHandler( OnGetTransaction), SqlBuilder);
			FCommonAdapter = ProviderFactory.CreateDataAdapter();
			FCommonAdapter.SelectCommand = ProviderFactory.CreateCommand();
			FCommonAdapter.SelectCommand.Connection = Connection;

			FCommonCommand = ProviderFactory.CreateCommand();
			FCommonCommand.Connection = Connection;
			if( DefaultCommandTimeout > 0)
				FCommonCommand.CommandTimeout = DefaultCommandTimeout;
			FParts = new CPartList<CServerPart>();
		}

		public override CDatabaseType DatabaseType { get { return SqlBuilder.DatabaseType; } }

		public bool ActiveUsersEnabled { get { return FActiveUsersEnabled; } set { FActiveUsersEnabled = value; } }

		/// <summary>
		/// True only when both the project definition and this adapter allow active user tracking.
		/// Callers check it before each piece of active users or active records bookkeeping.
		/// </summary>
		public bool CheckActiveUsersEnabled()
		{
			return ProjectInfo.ActiveUsersEnabled && ActiveUsersEnabled;
		}

		/// <summary>
		/// Active record tracking also needs the part's own flag and a main table that is not
		/// Visual. It is off whenever active user tracking is off.
		/// </summary>
		public bool CheckActiveRecordsEnabled( CPartInfo PartInfo)
		{
			return PartInfo.ActiveRecordsEnabled && !PartInfo.MainTableInfo.Visual && CheckActiveUsersEnabled();
		}

		public bool AuditEnabled { get { return FAuditEnabled; } set { FAuditEnabled = value; } }

		public bool CheckAuditEnabled()
		{
			return ProjectInfo.AuditEnabled && AuditEnabled;
		}

		/// <summary>
		/// The counter is raised before the open, and CDataHelper.OpenConnection is called at every
		/// nesting level, not only the first.
		/// </summary>
		public void OpenConnection()
		{
			FConnectionCounter++;
			CDataHelper.OpenConnection( Connection);
		}

		/// <summary>
		/// Pair each call with an earlier OpenConnection, in a finally block as this class does
		/// throughout. The connection is actually closed only when the count returns to zero.
		/// </summary>
		public void CloseConnection()
		{
			FConnectionCounter--;
			if( FConnectionCounter == 0)
				CDataHelper.CloseConnection( Connection);
		}

		/// <summary>
		/// Attaches the current transaction and clears parameters left over from the previous use.
		/// The transaction is null outside a transaction, and always null on MySql, where no
		/// DbTransaction object is kept. The Execute methods call this under SyncRoot.
		/// </summary>
		public void PrepareCommonCommand( string CommandText)
		{
			CommonCommand.Transaction = Transaction;
			CommonCommand.CommandText = CommandText;
			CommonCommand.Parameters.Clear();
		}

		/// <summary>
		/// Returns the first column of the first row. In ADO.NET an empty result gives null and a
		/// NULL value gives DBNull; RecordExists relies on the null case.
		/// </summary>
		public object ExecuteScalar( string CommandText)
		{
			lock( SyncRoot)
			{
				OpenConnection();
				try
				{
					PrepareCommonCommand( CommandText);
					return CommonCommand.ExecuteScalar();
				}
				finally
				{
					CloseConnection();
				}
			}
		}

		public int ExecuteNonQuery( string CommandText)
		{
			lock( SyncRoot)
			{
				OpenConnection();
				try
				{
					PrepareCommonCommand( CommandText);
					return CommonCommand.ExecuteNonQuery();
				}
				finally
				{
					CloseConnection();
				}
			}
		}

		/// <summary>
		/// Reads only the first row of the result, so the returned array has zero or one entry. The
		/// row is kept when GetValues copies at least one column. SetRecordOwner uses just that
		/// first row.
		/// </summary>
		public object[][] ExecuteReader( string CommandText)
		{
			lock( SyncRoot)
			{
				OpenConnection();
				try
				{
					PrepareCommonCommand( CommandText);
					List<object[]> Result = new List<object[]>();
					using( DbDataReader _DataReader = CommonCommand.ExecuteReader())
					{
						if( _DataReader.Read())
						{
							object[] _Values = new object[_DataReader.FieldCount];
							if( _DataReader.GetValues( _Values) > 0)
								Result.Add( _Values);
						}
					}
					return Result.ToArray();
				}
				finally
				{
					CloseConnection();
				}
			}
		}

		/// <summary>
		/// Loads the whole result into a new DataTable through DataTable.Load, inside the same lock
		/// and connection bracket as the other Execute methods.
		/// </summary>
		public DataTable ExecuteTable( string CommandText)
		{
			lock( SyncRoot)
			{
				OpenConnection();
				try
				{
					PrepareCommonCommand( CommandText);
					DataTable Result = new DataTable();
					using( DbDataReader _DataReader = CommonCommand.ExecuteReader())
					{
						Result.Load( _DataReader);
					}
					return Result;
				}
				finally
				{
					CloseConnection();
				}
			}
		}

		/// <summary>
		/// An empty result means no record. A row whose first column is NULL still counts as
		/// existing, because ExecuteScalar then returns DBNull rather than null.
		/// </summary>
		public bool RecordExists( string CommandText)
		{
			return ExecuteScalar( CommandText) != null;
		}

		public bool RecordExistsByIndex( CIndexInfo IndexInfo, DataRow Row, bool ControlIdentityUniqueIndex)
		{
			return RecordExists( SqlBuilder.GetRecordByIndexSql( IndexInfo, Row, ControlIdentityUniqueIndex));
		}

		/// <summary>
		/// After the base initialization, fills SqlBuilder's database access map from the
		/// configuration, first generating the configuration entries when that is enabled. The main
		/// entry feeds SqlBuilder.DatabaseAccessInfo. The list feeds
		/// SqlBuilder.DatabaseAccessInfos, keyed by design-time database info.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			// Default access entries are created only for MSSqlServer and MySql, and only when none
			// were configured. Every project database is mapped with the dbo user; MySql has no
			// schema, so there the user is empty.
			if( Configuration.DatabaseAccessInfos.Count == 0 && Configuration.CreateDefaultDatabaseAccessInfos && ( Configuration.DatabaseType == CDatabaseType.MSSqlServer || Configuration.DatabaseType == CDatabaseType.MySql))
			{
				// Starts with an entry for the database named by the connection. Below, it is
				// replaced only when that name is empty.
				string DefaultUserName = Configuration.DatabaseType == CDatabaseType.MySql ? "" : "dbo";
				Configuration.DatabaseAccessInfo = new CDatabaseAccessInfo();
				Configuration.DatabaseAccessInfo.ProjectDesignName = ProjectInfo.Name;
				Configuration.DatabaseAccessInfo.DatabaseDesignName = Connection.Database;
				Configuration.DatabaseAccessInfo.DatabaseName = Connection.Database;
				Configuration.DatabaseAccessInfo.UserName = DefaultUserName;
				Configuration.DatabaseAccessInfos.Clear();
				foreach( CProjectInfo Project in base.Projects)
				{
					foreach( CDatabaseInfo DatabaseInfo in Project.Databases)
					{
						// The suffix is appended in place to every database name of every project,
						// with one underscore in between. Example: the suffix test or _test both
						// turn Sales into Sales_test.
						if( !string.IsNullOrEmpty( Configuration.ServerConnectionInfo.DbNameSuffix))
						{
							if( Configuration.ServerConnectionInfo.DbNameSuffix.StartsWith( "_"))
								DatabaseInfo.Name += Configuration.ServerConnectionInfo.DbNameSuffix;
							else
								DatabaseInfo.Name += "_" + Configuration.ServerConnectionInfo.DbNameSuffix;
						}

						// Design name and physical name start out equal, after any suffix. A
						// database whose data files belong to another database is mapped to that
						// owner's name instead. Only a database of the configured project can
						// become the main entry, and only when the connection named no database.
						CDatabaseAccessInfo DatabaseAccessInfo = new CDatabaseAccessInfo( Project.Name, DatabaseInfo.Name, DatabaseInfo.Name, DefaultUserName);

						if( DatabaseInfo.DataFileOwnerDatabase != null)
							DatabaseAccessInfo.DatabaseName = DatabaseInfo.DataFileOwnerDatabase.Name;
						else
							if( Configuration.ProjectNo == Project.No && string.IsNullOrEmpty( Configuration.DatabaseAccessInfo.DatabaseName)) 
								Configuration.DatabaseAccessInfo = DatabaseAccessInfo;

						// Every generated entry except the one chosen as main goes into the list,
						// so the main database does not appear there twice.
						if( Configuration.DatabaseAccessInfo != DatabaseAccessInfo)
							Configuration.DatabaseAccessInfos.Add( DatabaseAccessInfo);
					}
				}
			}

			// The main entry's design names are resolved through the Projects indexer to the
			// design-time database info.
			SqlBuilder.DatabaseAccessInfo.DatabaseInfo = base.Projects[Configuration.DatabaseAccessInfo.ProjectDesignName, Configuration.DatabaseAccessInfo.DatabaseDesignName];
			SqlBuilder.DatabaseAccessInfo.DatabaseName = Configuration.DatabaseAccessInfo.DatabaseName;
			SqlBuilder.DatabaseAccessInfo.UserName = Configuration.DatabaseAccessInfo.UserName;

			SqlBuilder.DatabaseAccessInfos.Clear();

			foreach( CDatabaseAccessInfo DatabaseAccessInfo in Configuration.DatabaseAccessInfos)
			{
				// A second entry for the same design database is skipped, so the first one listed
				// wins.
				CDatabaseInfo DatabaseInfo = base.Projects[DatabaseAccessInfo.ProjectDesignName, DatabaseAccessInfo.DatabaseDesignName];
				if( SqlBuilder.DatabaseAccessInfos[ DatabaseInfo] == null)
					SqlBuilder.DatabaseAccessInfos.Add( new CSqlDatabaseAccessInfo( DatabaseInfo, DatabaseAccessInfo.DatabaseName, DatabaseAccessInfo.UserName));
			}
		}

		/// <summary>
		/// Core authentication. With CheckPassword false, the password is neither loaded nor
		/// compared. With AuthenticateOnly true, the user is verified and loaded, but failure
		/// counters, last authentication time, the notify timer and the active users row are left
		/// untouched. A found UserNo leads to loading the user through DynamicProjectLoader and
		/// replacing UserInfo, followed by the account state checks. The finally block runs on
		/// every path, including the early return for a disabled account.
		/// </summary>
		public CAuthenticateResult Authenticate(	string UserName,
													string Password,
													bool AuthenticateOnly,
													bool CheckPassword)
		{
			CAuthenticateResult AuthenticateResult = new CAuthenticateResult( CAuthenticationResult.UnSuccessfull);

			OpenConnection();
			// Authenticate için gerekli tabloların erişilebilir yapılması gerekiyor.
			AllAccessible = true;
			// Audit is suspended so the internal reads and updates below write no audit rows. The
			// finally block then writes a single entry for the whole attempt.
			AuditEnabled = false;

			try
			{
				// Stale sessions are purged before the lookup, so the single sign-on check further
				// down sees only sessions still recorded as live.
				if( CheckActiveUsersEnabled())
					DeleteInActiveUsers();

				SetLoaderCredentials( UserName, Password);

				CTableInfo UsersTableInfo = DesignerProjectInfo.Tables["Users"];

				// The unique-index fields come first, so the loaded row carries the columns that
				// identify it when it is written back through UpdateTable. Password is loaded only
				// when it will be compared.
				CFieldInfoList Fields = new CFieldInfoList( UsersTableInfo.Indexes.UniqueIndexedFields.Fields);
				Fields.AddIfNotContains( UsersTableInfo["UserNo"]);
				Fields.AddIfNotContains( UsersTableInfo["LastAuthenticationDateTime"]);
				Fields.AddIfNotContains( UsersTableInfo["WrongPasswordEntryCount"]);
				Fields.AddIfNotContains( UsersTableInfo["AccountDisabled"]);
				if( CheckPassword)
					Fields.AddIfNotContains( UsersTableInfo["Password"]);

				CConditionInfo Filter = new CConditionInfo( UsersTableInfo.Fields, new CConditionItemInfo( UsersTableInfo["ProjectNo"], ProjectInfo.No),
					new CConditionItemInfo( UsersTableInfo["UserName"], UserName));

				DataTable UsersData = LoadDataObject( UsersTableInfo, Fields, Filter);

				// When no user matches, the result stays UnSuccessfull. The block that loads the
				// user runs only when a non-zero UserNo was set.
				if( UsersData.DefaultView.Count > 0)
				{
					if( (bool) UsersData.DefaultView[0][ "AccountDisabled"])
					{
						AuthenticateResult.Result = CAuthenticationResult.AccountDisabled;
						return AuthenticateResult;
					}

					// Passwords are compared as hashes: the stored column against
					// GetHashedPassword of the supplied text.
					bool PasswordSuccesful = CheckPassword
						&& ( string) UsersData.DefaultView[0][ "Password"] == GetHashedPassword( Password);

					// On success with AuthenticateOnly false, the last authentication time is set
					// from GetTime and the wrong password counter is reset to zero. The row is
					// then saved through UpdateTable.
					if( !CheckPassword || PasswordSuccesful)
					{
						AuthenticateResult.UserNo = ( int) UsersData.DefaultView[0][ "UserNo"];
						if( !AuthenticateOnly && !( bool) UsersData.DefaultView[0][ "AccountDisabled"])
						{

							UsersData.DefaultView[0][ "LastAuthenticationDateTime"] = GetTime();
							UsersData.DefaultView[0][ "WrongPasswordEntryCount"] = 0;
							UsersData.DefaultView[0].EndEdit();
							UpdateTable( UsersTableInfo, UsersData);
						}
					}
					else
					{
						if( CheckPassword && !PasswordSuccesful && !AuthenticateOnly)
						{
							// The counter is read as a short. Example with
							// AllowedWrongPasswordEntryCount 3: a stored count of 2 becomes 3, is
							// saved, and is reported as WrongPassword. A stored count of 3 gives
							// 4, which exceeds 3, so the account is disabled instead and the
							// stored count stays 3.
							int WrongPasswordEntryCount = ( short) UsersData.DefaultView[0][ "WrongPasswordEntryCount"] + 1;
							if( WrongPasswordEntryCount > ProjectInfo.AllowedWrongPasswordEntryCount)
							{
								UsersData.DefaultView[0][ "AccountDisabled"] = true;
								AuthenticateResult.Result = CAuthenticationResult.AccountDisabled;
							}
							else
							{
								UsersData.DefaultView[0][ "WrongPasswordEntryCount"] = ( short) UsersData.DefaultView[0][ "WrongPasswordEntryCount"] + 1;
								AuthenticateResult.WrongPasswordEntryCount = ( short) UsersData.DefaultView[0][ "WrongPasswordEntryCount"];
								AuthenticateResult.AllowedWrongPasswordEntryCount = ProjectInfo.AllowedWrongPasswordEntryCount;
								AuthenticateResult.Result = CAuthenticationResult.WrongPassword;
							}
							UsersData.DefaultView[0].EndEdit();
							UpdateTable( UsersTableInfo, UsersData);
						}
					}
				}

				// When only verifying, any previous login is logged out in the light mode before
				// the new user is loaded. LogOut(true) skips the timer, the active user row and
				// the logout audit.
				if( IsAuthenticated && AuthenticateOnly)
					LogOut( AuthenticateOnly);

				if( AuthenticateResult.UserNo != 0)
				{
					// The full user record is reloaded through DynamicProjectLoader. A missing row
					// at this point is raised as an exception, not returned as a result.
					UsersData = DynamicProjectLoader.LoadUser( ProjectInfo.No, AuthenticateResult.UserNo);
					if( UsersData == null || UsersData.DefaultView.Count == 0) throw new CProjectException( "Kullanıcı yüklenemedi !" + Environment.NewLine +
						"ProjectName = " + ProjectInfo.Name + Environment.NewLine +
						"UserNo = " + AuthenticateResult.UserNo);

					// For a full login, the previous session is logged out completely, but only
					// after the new user's row has been loaded.
					if( IsAuthenticated  && !AuthenticateOnly)
						LogOut( AuthenticateOnly);

					UserInfo.LoadFromRow( UsersData.DefaultView[0]);
					// The plain password is kept on UserInfo, alongside the fields loaded from the
					// row.
					UserInfo.Password = Password;

					AuthenticateResult.Result = CAuthenticationResult.Successfull;

					// The checks run in order and the first match wins: disabled, account expired,
					// password expired, must change password, then already active in another
					// session under single sign-on. Expiry is compared against GetTime, which is
					// database time on Windows.
					if( !AuthenticateOnly)
					{
						if( UserInfo.AccountDisabled)
							AuthenticateResult.Result = CAuthenticationResult.AccountDisabled;
						else if( !UserInfo.AccountNeverExpires && UserInfo.AccountExpireDateTime < GetTime())
							AuthenticateResult.Result = CAuthenticationResult.AccountExpired;
						else if( !UserInfo.PasswordNeverExpires && UserInfo.PasswordExpireDateTime < GetTime())
							AuthenticateResult.Result = CAuthenticationResult.PasswordExpired;
						else if( UserInfo.MustChangePasswordAtFirstLogon)
							AuthenticateResult.Result = CAuthenticationResult.MustChangePassword;
						else if( CheckActiveUsersEnabled() && UserInfo.SingleSignOn && IsUserActive())
							AuthenticateResult.Result = CAuthenticationResult.AuthenticatedBefore;
					}

					AuthenticationResult = AuthenticateResult.Result;

					// Only a fully successful login registers this session in active users and, on
					// Windows, starts the timer that calls Notify every NotifyInterval.
					if( !AuthenticateOnly && AuthenticateResult.Result == CAuthenticationResult.Successfull)
					{
						if( CheckActiveUsersEnabled())
							AddOrSetToActiveUsers();

						if( Platform == CProjectPlatform.Windows)
							FNotifyTimer = CUtils.CreateTimer( (int) Framework.Project.Info.CProjectInfoHelper.NotifyInterval.TotalMilliseconds, new CNoParamBoolDelegate( Notify));
					}
				}

				return AuthenticateResult;
			}
			finally
			{
				// AuditEnabled is set back to true whatever it was before. A successful attempt is
				// audited as Authenticate; any other result is audited as AuthenticateError, with
				// the user name and the result text. The shared command's transaction and
				// AllAccessible are reset before the connection count drops. CallAfterAuthenticate
				// runs last, after the connection bracket has closed.
				AuditEnabled = true;
				if( CheckAuditEnabled())
				{
					if ( AuthenticateResult.Result == CAuthenticationResult.Successfull)
						AddToAuditDatas(	CAuditProcessType.Authenticate);
					else
						AddToAuditDatas(	CAuditProcessType.AuthenticateError, UserName, AuthenticateResult.Result.ToString());
				}

				CommonCommand.Transaction = null;
				AllAccessible = false;
				CloseConnection();

				CallAfterAuthenticate();
			}
		}

		/// <summary>
		/// Public entry point that always checks the password.
		/// </summary>
		public override CAuthenticateResult Authenticate(	string UserName,
															string Password,
															bool AuthenticateOnly)
		{
			return Authenticate( UserName, Password, AuthenticateOnly, true);
		}

		public CAuthenticateResult Authenticate(	string UserName,
													string Password)
		{
			return Authenticate( UserName, Password, false);
		}

		/// <summary>
		/// Login without a password: the Users row is read without Password and nothing is
		/// compared. Any existing, enabled user name therefore passes on to the account state
		/// checks.
		/// </summary>
		public CAuthenticateResult Authenticate(	string UserName)
		{
			return Authenticate( UserName, "", false, false);
		}

		/// <summary>
		/// Validates and stores a new password. The checks run in order, each with its own result:
		/// empty input, unchanged password, wrong current password, user not allowed to change it,
		/// too short, too weak, and reuse of a recent password. Each return assigns
		/// ChangePasswordResult, so the finally block audits the actual outcome.
		/// </summary>
		public override CChangePasswordResult ChangePassword(	string UserName,
																string Password,
																string NewPassword)
		{
			CChangePasswordResult ChangePasswordResult = CChangePasswordResult.Successfull;

			AuditEnabled = false;

			try
			{
				if( string.IsNullOrEmpty( Password) || string.IsNullOrEmpty( NewPassword))
					return ChangePasswordResult = CChangePasswordResult.EmptyPassword;

				if( Password == NewPassword)
					return ChangePasswordResult = CChangePasswordResult.SamePassword;

				// Verification uses AuthenticateOnly. This loads UserInfo for the checks below
				// without touching the wrong password counter, the timer or the active users row.
				if( Authenticate( UserName, Password, true, true).Result != CAuthenticationResult.Successfull)
					return ChangePasswordResult = CChangePasswordResult.WrongPassword;

				if( UserInfo.CanNotChangePassword)
					return ChangePasswordResult = CChangePasswordResult.CanNotChangePassword;

				if( UserInfo.MinimumPasswordLength > NewPassword.Length)
					return ChangePasswordResult = CChangePasswordResult.WrongPasswordLength;

				if( UserInfo.PasswordStrength > CProjectInfoHelper.GetPasswordStrength( NewPassword))
					return ChangePasswordResult = CChangePasswordResult.WeakPassword;

				// Both passwords are hashed once. The history table stores hashes, so the searches
				// below compare hashes too.
				string Password1 = GetHashedPassword( Password);
				string NewPassword1 = GetHashedPassword( NewPassword);

				CPartInfo PartInfo = DesignerProjectInfo.Parts["Users"];
				// The Users part is loaded for this project and for the user number just set by
				// Authenticate. Every access level is then opened on it before loading.
				CServerPart ServerPart = CServerPart.Create( this, PartInfo, new CConditionInfo( PartInfo.MainTableInfo.Fields,	new CConditionItemInfo( PartInfo.MainTableInfo["ProjectNo"], ProjectInfo.No),
																												new CConditionItemInfo( PartInfo.MainTableInfo["UserNo"], UserInfo.No)));
				try
				{
					ServerPart.SetAllAccessLevel( CListAccessLevel.ViewAddEditDelete);
					ServerPart.LoadRecords();
					if( ServerPart.MainTable.IsEmpty)
						return ChangePasswordResult = CChangePasswordResult.UnSuccessfull;

					CServerPartTable ServerPartTable = ServerPart.Tables[ "UserPasswords"];

					// A match counts as reuse only within the first UnrepeatedPasswordCount
					// positions of the active view. Example with UnrepeatedPasswordCount 3: a
					// match at index 0, 1 or 2 is rejected, while a match at index 3 is accepted.
					int Index = CDataSearch.Search( ServerPartTable.ActiveView, ServerPartTable.ObjectInfo[ "Password"], NewPassword1);
					if( Index != -1 && Index <= UserInfo.UnrepeatedPasswordCount - 1)
						return ChangePasswordResult = CChangePasswordResult.RepeatedPassword;

					// Trims the history from the end of the view until fewer than
					// UnrepeatedPasswordCount rows remain. Example with 3: five rows shrink to
					// two. A count of zero or less deletes every row.
					while( ServerPartTable.ActiveCount > 0 && ServerPartTable.ActiveCount >= UserInfo.UnrepeatedPasswordCount)
						ServerPartTable.ActiveView[ ServerPartTable.ActiveCount - 1].Delete();

					ServerPart.ActiveRowView[ "Password"] = NewPassword1;
					ServerPart.ActiveRowView[ "PasswordConfirmation"] = NewPassword1;
					ServerPart.ActiveRowView[ "MustChangePasswordAtFirstLogon"] = false;
					// An expiry date that has already been reached is renewed from today. Example:
					// with RenewedPasswordValidityDuration 90, an expiry date of yesterday becomes
					// today plus 90 days. A future expiry date is kept.
					if( !( bool) ServerPart.ActiveRowView[ "PasswordNeverExpires"] && ( ( DateTime) ServerPart.ActiveRowView[ "PasswordExpireDateTime"]).Date <= DateTime.Today)
						ServerPart.ActiveRowView[ "PasswordExpireDateTime"] = DateTime.Today.AddDays( UserInfo.RenewedPasswordValidityDuration);

					// The current password is added to the history only when the history spans
					// more than one password and the current one is not already there. The new
					// password is always added.
					if( UserInfo.UnrepeatedPasswordCount > 1 && CDataSearch.Search( ServerPartTable.ActiveView, ServerPartTable.ObjectInfo[ "Password"], Password1) == -1)
						ServerPartTable.AddNewRowView()[ "Password"] = Password1;
					ServerPartTable.AddNewRowView()[ "Password"] = NewPassword1;
					if( ServerPart.SaveRecord())
						return ChangePasswordResult = CChangePasswordResult.Successfull;
					else
						return ChangePasswordResult = CChangePasswordResult.UnSuccessfull;
				}
				finally
				{
					// The part is disposed on every path, including the early returns above.
					if( ServerPart != null)
						ServerPart.Dispose();
				}
			}
			finally
			{
				// A failed change is audited with an empty key value and the result name as
				// explanation.
				AuditEnabled = true;
				if( CheckAuditEnabled())
				{
					if( ChangePasswordResult == CChangePasswordResult.Successfull)
						AddToAuditDatas( CAuditProcessType.ChangePassword);
					else
						AddToAuditDatas( CAuditProcessType.ChangePassword,
							"", ChangePasswordResult.ToString());
				}
			}
		}

		/// <summary>
		/// A full logout (AuthenticateOnly false) stops the notify timer, removes this session's
		/// active users row, and writes a LogOut audit entry while still authenticated. The base
		/// logout runs afterwards in both modes.
		/// </summary>
		public override void LogOut( bool AuthenticateOnly)
		{
			if( !AuthenticateOnly)
			{
				if( FNotifyTimer != null)
				{
					FNotifyTimer.Dispose();
					FNotifyTimer = null;
				}

				if( CheckActiveUsersEnabled())
					DeleteActiveUser();

				if( CheckAuditEnabled() && IsAuthenticated)
					AddToAuditDatas( CAuditProcessType.LogOut);
			}

			base.LogOut( AuthenticateOnly);
		}

		/// <summary>
		/// Timer callback that refreshes this session's last access time. Any exception is written
		/// to the console and reported as false. Subscribers get the result through
		/// CallAfterNotify. False also comes back when the row is gone or marked SessionEnded,
		/// because the update then touches no row. Without active user tracking, it returns true
		/// and raises no event.
		/// </summary>
		public override bool Notify()
		{
			if( CheckActiveUsersEnabled())
			{
				bool Result = false;
				try
				{
					Result = SetActiveUserLastAccessDateTime();
				}
				catch( Exception E)
				{
					Console.WriteLine( E.ToString());
				}

				CallAfterNotify( this, new CNotifyEventArgs( Result));

				return Result;
			}

			return true;
		}

		/// <summary>
		/// On Windows, the time comes from the database through GetTimeSql, which gives every
		/// client the database server's clock. The base time is used on other platforms, and
		/// whenever the query does not yield a DateTime.
		/// </summary>
		public override DateTime GetTime()
		{
			if( Platform == CProjectPlatform.Windows)
			{
				object Result = ExecuteScalar( SqlBuilder.GetTimeSql());
				if( Result is DateTime)
					return ( DateTime) Result;
			}
			return base.GetTime();
		}

		/// <summary>
		/// Switches the current company. CompanyInfo is cleared first, so a failed load leaves it
		/// empty; load errors are written to the console and return false. The finally block runs
		/// on both outcomes: it writes the company number to the active users row and a UseCompany
		/// audit entry, using whatever CompanyInfo holds after the attempt.
		/// </summary>
		public override bool UseCompany( int CompanyNo)
		{
			try
			{
				try
				{
					CompanyInfo.Clear();
					DataTable Table = DynamicProjectLoader.LoadCompany( ProjectInfo.No, CompanyNo);
					if( Table != null && Table.DefaultView.Count > 0)
					{
						CompanyInfo.LoadFromRow( Table.DefaultView[ 0]);
						return true;
					}
				}
				catch( Exception E)
				{
					Console.WriteLine( E.ToString());
				}
			}
			finally
			{
				if( CheckActiveUsersEnabled())
					SetActiveUserCompany();

				if( CheckAuditEnabled())
					AddToAuditDatas( CAuditProcessType.UseCompany, ProjectInfo.No, null, CompanyInfo.No);
			}
			return false;
		}

		/// <summary>
		/// Like UseCompany, but loads the company and then the period, and clears both infos first.
		/// The UsePeriod audit entry is written only on success. The active user period update in
		/// the finally block runs on every outcome, using cleared or partly loaded infos after a
		/// failure.
		/// </summary>
		public override bool UsePeriod( int CompanyNo, int PeriodNo)
		{
			try
			{
				try
				{
					CompanyInfo.Clear();
					PeriodInfo.Clear();

					DataTable Table = DynamicProjectLoader.LoadCompany( ProjectInfo.No, CompanyNo);
					if( Table != null && Table.DefaultView.Count > 0)
					{
						CompanyInfo.LoadFromRow( Table.DefaultView[ 0]);

						Table = DynamicProjectLoader.LoadPeriod( ProjectInfo.No, CompanyNo, PeriodNo);
						if( Table != null && Table.DefaultView.Count > 0)
						{
							PeriodInfo.LoadFromRow( Table.DefaultView[ 0]);

							if( CheckAuditEnabled())
								AddToAuditDatas( CAuditProcessType.UsePeriod, ProjectInfo.No, null, CompanyNo, PeriodNo);

							return true;
						}
					}
				}
				catch( Exception E)
				{
					Console.WriteLine( E.ToString());
				}
			}
			finally
			{
				if( CheckActiveUsersEnabled())
					SetActiveUserPeriod();
			}
			return false;
		}

		/// <summary>
		/// Example: the first call returns true (count 1, connection opened, transaction started),
		/// and a nested call returns false (count 2). On MySql, the transaction is started by a
		/// START TRANSACTION statement on the shared command, so FTransaction stays null there.
		/// </summary>
		public override bool BeginTransaction()
		{
			lock( SyncRoot)
			{
				FTransactionCounter++;
				if( FTransactionCounter == 1)
				{
					OpenConnection();
					if( DatabaseType == CDatabaseType.MySql)
					{
						CommonCommand.CommandText = "START TRANSACTION";
						CommonCommand.Parameters.Clear();
						CommonCommand.ExecuteNonQuery();
					}
					else
						FTransaction = Connection.BeginTransaction();
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Continuing the example: the first Commit drops the count to 1 and returns false without
		/// touching the database. The second drops it to 0, commits, releases the connection count
		/// taken by BeginTransaction, and returns true. With the count already at 0, it returns
		/// false and changes nothing. A transaction whose Connection is already null is only
		/// forgotten, not committed.
		/// </summary>
		public override bool CommitTransaction()
		{
			lock( SyncRoot)
			{
				if( FTransactionCounter == 0)
					return false;
				FTransactionCounter--;
				if( FTransactionCounter == 0)
				{
					try
					{
						if( DatabaseType == CDatabaseType.MySql)
						{
							CommonCommand.CommandText = "COMMIT";
							CommonCommand.Parameters.Clear();
							CommonCommand.ExecuteNonQuery();
						}
						else
							if( FTransaction != null)
							{
								if( FTransaction.Connection != null)
									FTransaction.Commit();
								FTransaction = null;
							}
						return true;
					}
					finally
					{
						CloseConnection();
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Mirrors CommitTransaction. A nested rollback only lowers the count; the outermost call
		/// rolls back, clears FTransaction, and releases the connection count taken in
		/// BeginTransaction.
		/// </summary>
		public override bool RollbackTransaction()
		{
			lock( SyncRoot)
			{
				if( FTransactionCounter == 0)
					return false;
				FTransactionCounter--;
				if( FTransactionCounter == 0)
				{
					try
					{
						if( DatabaseType == CDatabaseType.MySql)
						{
							CommonCommand.CommandText = "ROLLBACK";
							CommonCommand.Parameters.Clear();
							CommonCommand.ExecuteNonQuery();
						}
						else
							if( FTransaction != null)
							{
								if( FTransaction.Connection != null)
									FTransaction.Rollback();
								FTransaction = null;
							}
						return true;
					}
					finally
					{
						CloseConnection();
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Given to CTableBuilder and CDataSearch in Prepare, so they read whichever transaction is
		/// current at each call.
		/// </summary>
		public DbTransaction OnGetTransaction()
		{
			return Transaction;
		}

		/// <summary>
		/// Wraps a data object for a remote load. The parameters are attached and IsProxy is set
		/// before the caller loads it.
		/// </summary>
		public CServerDataObject CreateServerDataObject( CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, CParameterItemValueList Parameters)
		{
			CServerDataObject ServerDataObject = CServerDataObject.Create( this, ObjectInfo, Fields, Filter);
			ServerDataObject.Parameters = Parameters;
			ServerDataObject.IsProxy = true;
			return ServerDataObject;
		}

		/// <summary>
		/// With caching on and a non-zero duration, the result comes from LoadDataObjectFromCache,
		/// which is given LoadDataObjectByCacheHandler to fill it. Otherwise the object is loaded
		/// directly with the given fields, filter and parameters.
		/// </summary>
		public override DataTable LoadDataObject(	CDataObjectInfo ObjectInfo,
													CFieldInfoList Fields,
													CConditionInfo Filter,
													CParameterItemValueList Parameters,
													int CachingDuration)
		{
			OpenConnection();
			try
			{
				if( CachingEnabled && CachingDuration != 0)
					return LoadDataObjectFromCache( ObjectInfo, Fields, Filter, CachingDuration, new CLoadDataObjectEventHandler( LoadDataObjectByCacheHandler));

				CServerDataObject ServerDataObject = CreateServerDataObject( ObjectInfo, Fields, Filter, Parameters);
				ServerDataObject.LoadRecords();

				return ServerDataObject.Table;
			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// Cache fill: loads the whole object with all its fields and no filter or parameters, and
		/// passes the caching duration on to the data object.
		/// </summary>
		private void LoadDataObjectByCacheHandler( object sender, CLoadDataObjectEventArgs e)
		{
			CServerDataObject ServerDataObject = CreateServerDataObject( e.ObjectInfo, e.ObjectInfo.Fields, null, null);
			ServerDataObject.CachingDuration = e.CachingDuration;
			ServerDataObject.LoadRecords();

			e.Result = ServerDataObject.Table;
		}

		/// <summary>
		/// Writes a changed DataTable back through an ADO.NET command builder. When the column
		/// count differs from the definition, the select is built only from columns present in
		/// both, and unknown columns are dropped. Example: a table of 20 fields loaded with 8
		/// columns gives a select over those 8 physical fields. ConflictOption.OverwriteChanges
		/// makes the generated update and delete commands find rows by primary key only.
		/// </summary>
		public override DataTable UpdateTable(	CTableInfo TableInfo,
												DataTable Table)
		{
			CheckAccessLevel( TableInfo, CListAccessLevel.ViewAddEditDelete, false);

			CFieldInfoList Fields = null;
			if( TableInfo.Count != Table.Columns.Count)
			{
				Fields = new CFieldInfoList();
				foreach( DataColumn DataColumn in Table.Columns)
				{
					CFieldInfo FieldInfo = TableInfo[ DataColumn.ColumnName];
					if( FieldInfo != null)
						Fields.Add( FieldInfo);
				}
			}

			using( DbDataAdapter DataAdapter = ProviderFactory.CreateDataAdapter())
			using( DbCommandBuilder CommandBuilder = ProviderFactory.CreateCommandBuilder())
			{
				DataAdapter.SelectCommand = ProviderFactory.CreateCommand();
				DataAdapter.SelectCommand.Connection = Connection;
				DataAdapter.SelectCommand.Transaction = Transaction;
				if( CNativeProjectAdapter.DefaultCommandTimeout > 0)
					DataAdapter.SelectCommand.CommandTimeout = CNativeProjectAdapter.DefaultCommandTimeout;
				if( Fields != null)
					DataAdapter.SelectCommand.CommandText = SqlBuilder.GetSelectSql( Fields.PhysicalFields);
				else
					DataAdapter.SelectCommand.CommandText = SqlBuilder.GetSimpleSelectSql( TableInfo);
				CommandBuilder.DataAdapter = DataAdapter;
				CommandBuilder.ConflictOption = ConflictOption.OverwriteChanges;
				// The quote characters follow the database type, so generated names are quoted
				// like those in the builder's own SQL.
				CommandBuilder.QuotePrefix = CSqlCommand.GetQuotePrefix( DatabaseType);
				CommandBuilder.QuoteSuffix = CSqlCommand.GetQuoteSuffix( DatabaseType);

				OpenConnection();
				try
				{
					DataAdapter.Update( Table);

					// The audit row stores the table data as XML. Tables flagged
					// IsActiveUsersOrActiveRecordsOrAuditDatas get no audit entry here.
					if( CheckAuditEnabled() && !TableInfo.IsActiveUsersOrActiveRecordsOrAuditDatas)
						AddToAuditDatas(	CAuditProcessType.UpdateTable,
											TableInfo.ProjectInfo.No,
											CProjectObjectType.Table,
											TableInfo.No,
											0,
											"",
											"",
											"",
											"",
											CDataHelper.GetXmlData( Table));

					return Table;
				}
				finally
				{
					CloseConnection();
				}
			}
		}

		/// <summary>
		/// Deletes the rows that match Filter, after an access check. The audit entry, carrying the
		/// filter text when the filter is usable, is written before the delete runs.
		/// </summary>
		public override int DeleteTable(	CTableInfo TableInfo,
											CConditionInfo Filter)
		{
			CheckAccessLevel( TableInfo, CListAccessLevel.ViewAddEditDelete, false);

			OpenConnection();
			try
			{
				if( CheckAuditEnabled() && !TableInfo.IsActiveUsersOrActiveRecordsOrAuditDatas)
					AddToAuditDatas(	CAuditProcessType.DeleteTable,
										TableInfo.ProjectInfo.No,
										CProjectObjectType.Table,
										TableInfo.No,
										0,
										"",
										"",
										( Filter != null && Filter.IsUsable()) ? Filter.GetAsString() : "",
										"",
										"");

				using( DbCommand Command = Connection.CreateCommand())
				{
					Command.Transaction = Transaction;

					Command.CommandText = SqlBuilder.GetDeleteSql( TableInfo, Filter);
					if( DefaultCommandTimeout > 0)
						Command.CommandTimeout = DefaultCommandTimeout;
					return Command.ExecuteNonQuery();
				}
			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// Creates a server part for a remote caller and keeps it in Parts. The returned ID is the
		/// handle for every later part call until DestroyPart.
		/// </summary>
		public override Guid CreatePart(	CPartInfo PartInfo,
											CConditionInfo InitialFilter)
		{
			OpenConnection();
			try
			{
				CServerPart ServerPart = CServerPart.Create( this, PartInfo, InitialFilter);
				ServerPart.IsProxy = true;
				Parts.Add( ServerPart);
				return ServerPart.ID;
			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// An unknown ID returns false; otherwise the part leaves the list and is disposed.
		/// </summary>
		public override bool DestroyPart( Guid PartID)
		{
			CServerPart ServerPart = Parts[ PartID];
			if( ServerPart == null)
				return false;
			Parts.Remove( ServerPart);
			ServerPart.Dispose();
			return true;
		}

		/// <summary>
		/// Starting a new record releases the active record entries this part held, when active
		/// records are enabled for it.
		/// </summary>
		public override bool NewPart( Guid PartID)
		{
			CServerPart ServerPart = Parts[ PartID];
			if( ServerPart == null)
				return false;

			if( CheckActiveRecordsEnabled( ServerPart.PartInfo))
				DeleteActiveRecord( ServerPart);

			return true;
		}

		/// <summary>
		/// Loads data into the server part and returns a copy. The copy is made inside the try, so
		/// the result is separate from the part's data that ClearData(false) acts on in the finally
		/// block. An unknown ID gives null. The access check runs before the connection is opened.
		/// </summary>
		public override DataSet LoadPart( Guid PartID, CConditionInfo Filter,
										  CRecordDirection Direction)
		{
			CServerPart ServerPart = Parts[ PartID];
			if( ServerPart == null)
				return null;

			CheckIsAccessible( ServerPart.PartInfo);

			OpenConnection();
			try
			{
				ServerPart.LoadRecords( Filter, Direction);
				return ServerPart.Data.Copy();
			}
			finally
			{
				ServerPart.ClearData( false);
				CloseConnection();
			}
		}

		/// <summary>
		/// Merges the caller's changes into the part and saves them. Returns a copy of the saved
		/// data, or null when the part is unknown or SaveRecord fails.
		/// </summary>
		public override DataSet SavePart( Guid PartID, DataSet Data)
		{
			CServerPart ServerPart = Parts[ PartID];
			if( ServerPart == null)
				return null;

			OpenConnection();
			try
			{
				ServerPart.MergeData( Data, false, true);
				if( ServerPart.SaveRecord())
					return ServerPart.Data.Copy();
				else
					return null;
			}
			finally
			{
				ServerPart.ClearData( false);
				CloseConnection();
			}
		}

		/// <summary>
		/// Merges the caller's data into the part before DeleteRecord runs. An unknown ID returns
		/// false.
		/// </summary>
		public override bool DeletePart( Guid PartID, DataSet Data)
		{
			CServerPart ServerPart = Parts[ PartID];
			if( ServerPart == null)
				return false;

			OpenConnection();
			try
			{
				ServerPart.MergeData( Data, false, true);
				return ServerPart.DeleteRecord();
			}
			finally
			{
				ServerPart.ClearData( false);
				CloseConnection();
			}
		}

		/// <summary>
		/// Runs a part command on the merged data. A result that is the part's DataSet, or one of
		/// its tables, is copied before the finally block acts on the part; other results are
		/// returned unchanged. Once the part is found, the audit entry is written whether the
		/// command succeeds or throws. An unknown part ID returns the boxed value false.
		/// </summary>
		public override object ExecutePartCommand(	Guid PartID,
													CPartCommandInfo CommandInfo,
													DataSet Data,
													params object[] Parameters)
		{
			CheckIsAccessible( CommandInfo);

			CServerPart ServerPart = Parts[ PartID];
			if( ServerPart == null)
				return false;

			OpenConnection();
			try
			{
				ServerPart.MergeData( Data, false, true);
				object Result = ServerPart.ExecuteCommand( CommandInfo, Parameters);
				if( Result == ServerPart.Data)
				{ // Data groba set da kaydoldu
					Result = ServerPart.Data.Copy();
				}
				else if( Result is DataTable && ( Result as DataTable).DataSet == ServerPart.Data)
				{ // Data groba set in bir table i kaydoldu
					Result = ( Result as DataTable).Copy();
				}
				return Result;
			}
			finally
			{
				if( CheckAuditEnabled())
					AddToAuditDatas(	CAuditProcessType.ExecutePartCommand,
										CommandInfo.ProjectInfo.No,
										CProjectObjectType.PartCommand,
										CommandInfo.PartInfo.No,
										0,
										CommandInfo.Name,
										CommandInfo.Caption,
										"",
										Parameters != null ? CXmlSerializer.Serialize( Parameters) : "",
										CDataHelper.GetXmlData( Data));
				ServerPart.ClearData( false);
				CloseConnection();
			}
		}

		/// <summary>
		/// An unknown ID gives an empty string.
		/// </summary>
		public override string GetPartLastError( Guid PartID)
		{
			CServerPart ServerPart = Parts[ PartID];
			if( ServerPart == null)
				return "";

			return ServerPart.GetLastError();
		}

		/// <summary>
		/// Checks access, then writes an ExecuteCommand audit entry with the serialized parameters
		/// inside a connection bracket.
		/// </summary>
		public override object ExecuteCommand(CCommandInfo CommandInfo, params object[] Parameters)
		{
			CheckIsAccessible( CommandInfo);

			OpenConnection();
			try
			{
				return null;
			}
			finally
			{
				if( CheckAuditEnabled())
					AddToAuditDatas(	CAuditProcessType.ExecuteCommand,
										CommandInfo.ProjectInfo.No,
										CProjectObjectType.Command,
										CommandInfo.No,
										0,
										"",
										"",
										"",
										Parameters != null ? CXmlSerializer.Serialize( Parameters) : "",
										"");
				CloseConnection();
			}
		}

		/// <summary>
		/// Passes the stored command text through SqlBuilder.SetCustomCommands and runs it under
		/// the current transaction. CProjectDataHelper.ExecuteCommand chooses how to execute it
		/// from ExecuteType. The audit entry is written in the finally block, so failed runs are
		/// logged too.
		/// </summary>
		public override object ExecuteSqlCommand(	CSqlCommandInfo CommandInfo,
													CParameterItemValueList Parameters)
		{
			OpenConnection();
			try
			{
				using( DbCommand Command = Connection.CreateCommand())
				{
					Command.Transaction = Transaction;
					Command.CommandText = SqlBuilder.SetCustomCommands( CommandInfo.ProjectInfo, CommandInfo.Command);
					if( DefaultCommandTimeout > 0)
						Command.CommandTimeout = DefaultCommandTimeout;
					return CProjectDataHelper.ExecuteCommand( Command, CommandInfo.ExecuteType);
				}
			}
			finally
			{
				if( CheckAuditEnabled())
					AddToAuditDatas(	CAuditProcessType.ExecuteSqlCommand,
										CommandInfo.ProjectInfo.No,
										CProjectObjectType.SqlCommand,
										CommandInfo.No,
										0,
										"",
										"",
										"",
										Parameters != null ? CXmlSerializer.Serialize( Parameters) : "",
										"");
				CloseConnection();
			}
		}

		/// <summary>
		/// Same shape as ExecuteSqlCommand, but the call SQL is built from the procedure definition
		/// and parameters. The audit stores the parameters as text through GetAsString rather than
		/// as XML.
		/// </summary>
		public override object ExecuteProcedure(	CProcedureInfo ProcedureInfo,
													CParameterItemValueList Parameters)
		{
			OpenConnection();
			try
			{
				using( DbCommand Command = Connection.CreateCommand())
				{
					Command.Transaction = Transaction;
					Command.CommandText = SqlBuilder.GetExecuteProcedureSql( ProcedureInfo, Parameters);
					if( DefaultCommandTimeout > 0)
						Command.CommandTimeout = DefaultCommandTimeout;
					return CProjectDataHelper.ExecuteCommand( Command, ProcedureInfo.ExecuteType);
				}
			}
			finally
			{
				if( CheckAuditEnabled())
					AddToAuditDatas(	CAuditProcessType.ExecuteProcedure,
										ProcedureInfo.ProjectInfo.No,
										CProjectObjectType.Procedure,
										ProcedureInfo.No,
										0,
										"",
										"",
										"",
										Parameters != null ? Parameters.GetAsString() : "",
										"");
				CloseConnection();
			}
		}

		/// <summary>
		/// Builds a proxy server report, loads it, and returns its DataSet directly, without the
		/// copy that the part methods make.
		/// </summary>
		public override DataSet LoadReport(	CReportInfo ReportInfo,
											CParameterItemValueList Parameters)
		{
			OpenConnection();
			try
			{
				CServerReport ServerReport = CServerReport.Create( this, ReportInfo, Parameters);
				ServerReport.IsProxy = true;
				ServerReport.LoadRecords();

				return ServerReport.Data;
			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// Served from the cache when caching is on and the relation has a non-zero caching
		/// duration. Otherwise fills a table, named after the related object, through the shared
		/// adapter under the current transaction.
		/// </summary>
		public override DataTable GetObjectRelationData(	CObjectRelationItemInfo RelationItemInfo,
															DataRow Data,
															bool ByFieldSelection)
		{
			if( CachingEnabled && RelationItemInfo.CachingDuration != 0)
				return GetObjectRelationDataFromCache( RelationItemInfo, Data, ByFieldSelection);

			OpenConnection();
			try
			{
				DataTable Table = new DataTable( RelationItemInfo.RelationObjectInfo.Name);
				CommonAdapter.SelectCommand.Transaction = Transaction;
				CommonAdapter.SelectCommand.CommandText = SqlBuilder.GetObjectRelationSelectSql( RelationItemInfo, Data, ByFieldSelection, false);
				CommonAdapter.Fill( Table);
				return Table;
			}
			finally
			{
				CloseConnection();
			}
		}

		public override DataTable GetObjectRelationFirstData(	CObjectRelationItemInfo RelationItemInfo,
																CConditionInfo Filter,
																DataRow Data,
																bool NotCreateRelationFilterItems,
																bool FirstSingleValue)
		{
			if( CachingEnabled && RelationItemInfo.CachingDuration != 0)
				return GetObjectRelationFirstDataFromCache( RelationItemInfo, Filter, Data, NotCreateRelationFilterItems, FirstSingleValue);

			OpenConnection();
			try
			{
				DataTable Table = new DataTable( RelationItemInfo.RelationObjectInfo.Name);
				CommonAdapter.SelectCommand.Transaction = Transaction;
				CommonAdapter.SelectCommand.CommandText = SqlBuilder.GetObjectRelationSelectSql( RelationItemInfo, Filter, Data, false, true, FirstSingleValue, NotCreateRelationFilterItems, false);
				CommonAdapter.Fill( Table);
				// With FirstSingleValue, the first row carries a CSqlBuilder.CountFieldName
				// column. When it reports more than one match, the rows are cleared, so an
				// ambiguous lookup yields an empty table. Example: two matching records give a
				// count of 2 and an empty result; a single match returns its row.
				if( FirstSingleValue && Table.DefaultView.Count > 0 && Convert.ToInt32( Table.DefaultView[0][ CSqlBuilder.CountFieldName]) > 1)
					Table.Rows.Clear();
				return Table;
			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// Queries the maximum of one field in its owner table, addressed by the physical database
		/// and user from SqlBuilder's access map. An empty table or an all-NULL column gives
		/// DBNull, which is returned as null.
		/// </summary>
		public override object GetMaxValue(	CFieldInfo FieldInfo, CConditionInfo Filter)
		{
			OpenConnection();
			try
			{
				CSqlDatabaseAccessInfo SqlDatabaseAccessInfo = SqlBuilder.GetDatabaseAccessInfo( FieldInfo.Owner);
				CSqlDataObject SqlDataObject = new CSqlDataObject( SqlDatabaseAccessInfo.DatabaseName, SqlDatabaseAccessInfo.UserName, FieldInfo.Owner.Name, FieldInfo.Owner.Name);

				object Result = DataSearch.GetMaxValue(	SqlDataObject.ToSql( DatabaseType),
														FieldInfo.Name,
														Filter != null ? SqlBuilder.GetConditionSql( Filter) : "");

				if( Result is DBNull)
					Result = null;

				return Result;
			}
			finally
			{
				CloseConnection();
			}
		}
		#region Server Part Functions

		/// <summary>
		/// Builds a query for other parts that hold records loaded in this part. Each row of each
		/// non-main table used by at most one part adds an OR-ed group: same table, same key value,
		/// a different part ID, and ReadOnly false. Example: two detail rows give two groups. With
		/// no such rows the filter is not usable and null is returned.
		/// </summary>
		public string GetRecordOwnerSql( CServerPart Part)
		{
			CManagedViewInfo ManagedViewInfo = Part.ProjectAdapter.DesignerProjectInfo.ManagedViews[ "RecordOwners"];
			CConditionInfo Filter = new CConditionInfo( ManagedViewInfo.Fields, CLogicOperator.Or);

			foreach( CServerPartTable ServerPartTable in Part.Tables)
			{
				if( ServerPartTable != Part.MainTable && ServerPartTable.ObjectInfo.TableInfo.UsedParts.Count <= 1)
				{
					foreach( object Row in ServerPartTable.DefaultView)
					{
						CConditionGroupInfo ConditionGroupInfo = CConditionGroupInfo.Create( Filter);
						CConditionItemInfo.Create( Filter, ConditionGroupInfo, ManagedViewInfo[ "TableProjectNo"], ServerPartTable.ObjectInfo.TableInfo.ProjectInfo.No);
						CConditionItemInfo.Create( Filter, ConditionGroupInfo, ManagedViewInfo[ "TableNo"], ServerPartTable.ObjectInfo.TableInfo.No);
						CConditionItemInfo.Create( Filter, ConditionGroupInfo, ManagedViewInfo[ "PartID"], CCompareOperator.NotEqual, Part.ID);
						CConditionItemInfo.Create( Filter, ConditionGroupInfo, ManagedViewInfo[ "KeyValue"], Convert.ToString( ServerPartTable.GetKeyValue( Row)));
						CConditionItemInfo.Create( Filter, ConditionGroupInfo, ManagedViewInfo[ "ReadOnly"], false);
					}
				}
			}
			if( Filter.IsUsable())
				return SqlBuilder.GetSelectSql( ManagedViewInfo, new CFieldInfoList( ManagedViewInfo[ "UserName"], ManagedViewInfo[ "PartID"]), Filter);
			else
				return null;
		}

		/// <summary>
		/// Clears the part's owner fields, then fills them from the first row of the owner query.
		/// Returns true only when such a row exists.
		/// </summary>
		public bool SetRecordOwner( CServerPart Part)
		{
			Part.RecordOwnerUserName = null;
			Part.RecordOwnerPartID = null;
			string Sql = GetRecordOwnerSql( Part);
			if( !string.IsNullOrEmpty( Sql))
			{
				object[][] Rows = ExecuteReader( Sql);
				if( Rows != null && Rows.Length > 0 && Rows[0].Length >= 2)
				{
					Part.RecordOwnerUserName = CUtils.GetNotNullStringValue( Rows[0][0]);
					Part.RecordOwnerPartID = CUtils.GetNotNullGuidValue( Rows[0][1]).ToString();

					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// True when the active users table holds a row for this project and user whose SessionID
		/// differs from this session's ID. Only the first row returned is compared. A user number
		/// of zero gives false.
		/// </summary>
		public bool IsUserActive()
		{
			if( UserInfo.No == 0)
				return false;

			CConditionInfo Filter = new CConditionInfo( Projects.ActiveUsersTable.Fields, new CConditionItemInfo( Projects.ActiveUsersTable[ "ProjectNo"], ProjectInfo.No),
				new CConditionItemInfo( Projects.ActiveUsersTable[ "UserNo"], UserInfo.No));

			object Result = ExecuteScalar( SqlBuilder.GetSelectSql( Projects.ActiveUsersTable, new CFieldInfoList( Projects.ActiveUsersTable[ "SessionID"]), Filter));
			return !CUtils.IsNull(Result) && !Result.Equals(ID);
		}

		/// <summary>
		/// Creates the active users part on this session's row (project, user and session ID) and
		/// loads it with all access checks lifted. An empty part means no row is recorded yet.
		/// </summary>
		public CServerPart CreateAndLoadActiveUsersPart()
		{
			CTableInfo ActiveUsersTableInfo = Projects.ActiveUsersPart.MainTableInfo;
			CConditionInfo Filter = new CConditionInfo( ActiveUsersTableInfo.Fields, new CConditionItemInfo( ActiveUsersTableInfo[ "ProjectNo"], ProjectInfo.No),
				new CConditionItemInfo( ActiveUsersTableInfo[ "UserNo"], UserInfo.No),
				new CConditionItemInfo( ActiveUsersTableInfo[ "SessionID"], ID));

			CServerPart ActiveUsersPart = CServerPart.Create( this, Projects.ActiveUsersPart, Filter);
			RunWithAllAccessible( new CNoParamDelegate( ActiveUsersPart.LoadRecords));
			return ActiveUsersPart;
		}

		/// <summary>
		/// Deletes the project's sessions that have ended or sent no notify within one notify
		/// interval, then the record locks of sessions that are gone.
		/// </summary>
		public void DeleteInActiveUsers()
		{
			// Builds ProjectNo = current project AND (SessionEnded = true OR LastAccessDateTime
			// earlier than now minus NotifyInterval). Example: if NotifyInterval were one minute
			// and the database time 10:05, sessions last seen before 10:04 are removed. Live
			// sessions refresh that time through Notify on each interval.
			CConditionInfo Filter = new CConditionInfo( Projects.ActiveUsersTable.Fields);
			CConditionGroupInfo RootGroup = CConditionGroupInfo.Create( Filter);
			CConditionItemInfo.Create( Filter, RootGroup, Projects.ActiveUsersTable[ "ProjectNo"], ProjectInfo.No);
			CConditionGroupInfo InActiveGroup = CConditionGroupInfo.Create( Filter, RootGroup, CLogicOperator.Or);
			CConditionItemInfo.Create( Filter, InActiveGroup, Projects.ActiveUsersTable[ "SessionEnded"], true);
			CConditionItemInfo.Create( Filter, InActiveGroup, Projects.ActiveUsersTable[ "LastAccessDateTime"], CCompareOperator.Less, GetTime() - Framework.Project.Info.CProjectInfoHelper.NotifyInterval);

			ExecuteNonQuery( SqlBuilder.GetDeleteSql( Projects.ActiveUsersTable, Filter));
			DeleteInActiveRecords();
		}

		/// <summary>
		/// Loads this session's row, or creates one when missing. It overwrites the machine
		/// identity, sets both session start and last access to the current time, and saves with
		/// access checks lifted. Relations are suspended during the writes and resumed before
		/// saving. The part is disposed on every path.
		/// </summary>
		public bool AddOrSetToActiveUsers()
		{
			if( UserInfo.No == 0)
				return false;

			CServerPart ActiveUsersPart = CreateAndLoadActiveUsersPart();
			try
			{
				ActiveUsersPart.ObjectRelationsSuspended = true;
				try
				{
					if( ActiveUsersPart.MainTable.IsEmpty)
						ActiveUsersPart.NewRecord();

					DateTime Now = GetTime();

					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "ComputerName", ComputerName);
					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "ComputerUserName", ComputerUserName);
					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "LocalIPAddress", LocalIPAddress);
					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "RemoteIPAddress", RemoteIPAddress);
					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "MACAddress", MACAddress);
					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "SessionStartDateTime", Now);
					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "LastAccessDateTime", Now);
					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "VirtualPath", VirtualPath);
					CDataHelper.SetData( ActiveUsersPart.ActiveRowView, "UserAgent", UserAgent);
				}
				finally
				{
					ActiveUsersPart.ObjectRelationsSuspended = false;
				}

				return ( bool) RunWithAllAccessible( new CNoParamBoolDelegate( ActiveUsersPart.SaveRecord));
			}
			finally
			{
				if( ActiveUsersPart != null)
					ActiveUsersPart.Dispose();
			}
		}

		/// <summary>
		/// Brings this session's active record entries in line with the rows of Part. It works only
		/// when the session's active users row exists; otherwise nothing changes and false is
		/// returned. A non-empty UserName marks every touched entry ReadOnly. Only non-main tables
		/// used by at most one part are tracked.
		/// </summary>
		public bool AddOrSetToActiveRecords( CServerPart Part, string UserName)
		{
			if( UserInfo.No == 0)
				return false;

			CServerPart ActiveUsersPart = CreateAndLoadActiveUsersPart();
			try
			{
				if( !ActiveUsersPart.MainTable.IsEmpty)
				{
					DateTime Now = GetTime();

					CServerPartTable ActiveRecordsTable = ActiveUsersPart.Tables[ Projects.ActiveRecordsTable.Name];
					// Rows are copied to an array first, so deleting one does not shift the view
					// being iterated.
					DataRowView[] Rows = new DataRowView[ ActiveRecordsTable.DefaultView.Count];
					ActiveRecordsTable.DefaultView.CopyTo( Rows, 0);
					foreach( DataRowView Row in Rows)
					{
						bool AvtiveRecordFound = false;
						// An entry is kept when some tracked row of this part has the same part,
						// table and key value. It then gets the current part ID, time and ReadOnly
						// flag.
						foreach( CServerPartTable ServerPartTable in Part.Tables)
						{
							if( ServerPartTable != Part.MainTable && ServerPartTable.ObjectInfo.TableInfo.UsedParts.Count <= 1)
							{
								foreach( object Row1 in ServerPartTable.DefaultView)
								{
									if( ( int) Row["PartProjectNo"] == Part.PartInfo.ProjectInfo.No && ( int) Row["PartNo"] == Part.PartInfo.No && ( Guid) Row["PartID"] == Part.ID &&
										( int) Row["TableProjectNo"] == ServerPartTable.ObjectInfo.TableInfo.ProjectInfo.No && ( int) Row["TableNo"] == ServerPartTable.ObjectInfo.TableInfo.No &&
										object.Equals( ServerPartTable.GetKeyValue( Row1), Row[ "KeyValue"]))
									{
										AvtiveRecordFound = true;
										break;
									}
								}
							}
							if( AvtiveRecordFound)
								break;
						}
						if( AvtiveRecordFound)
						{
							CDataHelper.SetData( Row, "PartID", Part.ID);
							CDataHelper.SetData( Row, "DateTime", Now);
							CDataHelper.SetData( Row, "ReadOnly", !string.IsNullOrEmpty( UserName));
						}
						else
						{ // Part ve table ile ilişkisi olmayanları siliyoruz.
							if( ( int) Row["PartProjectNo"] == Part.PartInfo.ProjectInfo.No && ( int) Row["PartNo"] == Part.PartInfo.No && ( Guid) Row["PartID"] == Part.ID &&
								( int) Row["TableProjectNo"] == Part.PartInfo.ProjectInfo.No && ( int) Row["TableNo"] == Part.PartInfo.No)
								Row.Delete();
						}
					}

					// Second pass: each tracked row that still has no entry gets a new one, with
					// its key value stored as text. Relations are suspended only around each
					// insert.
					foreach( CServerPartTable ServerPartTable in Part.Tables)
					{
						if( ServerPartTable != Part.MainTable && ServerPartTable.ObjectInfo.TableInfo.UsedParts.Count <= 1)
						{
							foreach( Object Row in ServerPartTable.DefaultView)
							{
								string KeyValue = Convert.ToString( ServerPartTable.GetKeyValue( Row));
								if( CDataSearch.Search( ActiveRecordsTable.DefaultView, new string[]{ "PartProjectNo", "PartNo", "PartID", "TableProjectNo", "TableNo", "KeyValue"}, new object[]{ Part.PartInfo.ProjectInfo.No, Part.PartInfo.No, Part.ID,
									ServerPartTable.ObjectInfo.TableInfo.ProjectInfo.No, ServerPartTable.ObjectInfo.TableInfo.No, KeyValue}) == -1)
								{
									ActiveRecordsTable.ObjectRelationsSuspended = true;
									try
									{
										DataRowView ActiveRow = ActiveRecordsTable.AddNewRowView();
										CDataHelper.SetData( ActiveRow, "PartProjectNo", Part.PartInfo.ProjectInfo.No);
										CDataHelper.SetData( ActiveRow, "PartNo", Part.PartInfo.No);
										CDataHelper.SetData( ActiveRow, "PartID", Part.ID);
										CDataHelper.SetData( ActiveRow, "TableProjectNo", ServerPartTable.ObjectInfo.TableInfo.ProjectInfo.No);
										CDataHelper.SetData( ActiveRow, "TableNo", ServerPartTable.ObjectInfo.TableInfo.No);
										CDataHelper.SetData( ActiveRow, "KeyValue", KeyValue);
										CDataHelper.SetData( ActiveRow, "DateTime", Now);
										CDataHelper.SetData( ActiveRow, "ReadOnly", !string.IsNullOrEmpty( UserName));
									}
									finally
									{
										ActiveRecordsTable.ObjectRelationsSuspended = false;
									}
								}
							}
						}
					}
					return ( bool) RunWithAllAccessible( new CNoParamBoolDelegate( ActiveUsersPart.SaveRecord));
				}
			}
			finally
			{
				if( ActiveUsersPart != null)
					ActiveUsersPart.Dispose();
			}
			return false;
		}

		/// <summary>
		/// Writes the current company number to this session's row. Returns true when at least one
		/// row was updated.
		/// </summary>
		public bool SetActiveUserCompany()
		{
			if( UserInfo.No == 0)
				return false;

			return ExecuteNonQuery( SqlBuilder.GetUpdateSql( Projects.ActiveUsersTable,
				new CConditionInfo( Projects.ActiveUsersTable.Fields,
					new CConditionItemInfo( Projects.ActiveUsersTable[ "ProjectNo"], ProjectInfo.No),
					new CConditionItemInfo( Projects.ActiveUsersTable[ "UserNo"], UserInfo.No),
					new CConditionItemInfo( Projects.ActiveUsersTable[ "SessionID"], ID)),
					new CFieldValue( Projects.ActiveUsersTable[ "CompanyNo"], CompanyInfo.No))) > 0;
		}

		public bool SetActiveUserPeriod()
		{
			if( UserInfo.No == 0)
				return false;

			return ExecuteNonQuery( SqlBuilder.GetUpdateSql( Projects.ActiveUsersTable,
				new CConditionInfo( Projects.ActiveUsersTable.Fields,
					new CConditionItemInfo( Projects.ActiveUsersTable[ "ProjectNo"], ProjectInfo.No),
					new CConditionItemInfo( Projects.ActiveUsersTable[ "UserNo"], UserInfo.No),
					new CConditionItemInfo( Projects.ActiveUsersTable[ "SessionID"], ID)),
					new CFieldValue( Projects.ActiveUsersTable[ "CompanyNo"], CompanyInfo.No),
					new CFieldValue( Projects.ActiveUsersTable[ "PeriodNo"], PeriodInfo.No))) > 0;
		}

		/// <summary>
		/// Refreshes the last access time only while the session is not marked ended. Notify
		/// reports the result.
		/// </summary>
		public bool SetActiveUserLastAccessDateTime()
		{
			if( UserInfo.No == 0)
				return false;

			return ExecuteNonQuery( SqlBuilder.GetUpdateSql( Projects.ActiveUsersTable,
				new CConditionInfo( Projects.ActiveUsersTable.Fields,
					new CConditionItemInfo( Projects.ActiveUsersTable[ "ProjectNo"], ProjectInfo.No),
					new CConditionItemInfo( Projects.ActiveUsersTable[ "UserNo"], UserInfo.No),
					new CConditionItemInfo( Projects.ActiveUsersTable[ "SessionID"], ID),
					new CConditionItemInfo( Projects.ActiveUsersTable[ "SessionEnded"], false)),
					new CFieldValue( Projects.ActiveUsersTable[ "LastAccessDateTime"], GetTime()))) > 0;
		}

		/// <summary>
		/// Deletes this session's active users row with access checks lifted. Returns false when
		/// the user number is zero or no row exists.
		/// </summary>
		public bool DeleteActiveUser()
		{
			if( UserInfo.No == 0)
				return false;

			CServerPart ActiveUsersPart = CreateAndLoadActiveUsersPart();
			try
			{
				if( !ActiveUsersPart.MainTable.IsEmpty)
					return ( bool) RunWithAllAccessible( new CNoParamBoolDelegate( ActiveUsersPart.DeleteRecord));
			}
			finally
			{
				if( ActiveUsersPart != null)
					ActiveUsersPart.Dispose();
			}
			return false;
		}

		/// <summary>
		/// Removes the active record entries of Part one at a time: each search finds the next
		/// matching row, and the loop ends once a search finds none. The save then writes the
		/// deletions. Returns false when the session has no active users row.
		/// </summary>
		public bool DeleteActiveRecord( CServerPart Part)
		{
			if( UserInfo.No == 0)
				return false;

			CServerPart ActiveUsersPart = CreateAndLoadActiveUsersPart();
			try
			{
				if( !ActiveUsersPart.MainTable.IsEmpty)
				{
					CServerPartTable ActiveRecordsTable = ActiveUsersPart.Tables[ Projects.ActiveRecordsTable.Name];

					while( true)
					{
						int RowIndex = CDataSearch.Search( ActiveRecordsTable.DefaultView, new string[]{ "PartProjectNo", "PartNo", "PartID"}, new object[]{ Part.PartInfo.ProjectInfo.No, Part.PartInfo.No, Part.ID});
						if( RowIndex != -1)
							ActiveRecordsTable.DefaultView[ RowIndex].Delete();
						else
							break;
					}
					return ( bool) RunWithAllAccessible( new CNoParamBoolDelegate( ActiveUsersPart.SaveRecord));
				}
			}
			finally
			{
				if( ActiveUsersPart != null)
					ActiveUsersPart.Dispose();
			}
			return false;
		}

		/// <summary>
		/// Builds a DELETE on the active records table. Its condition tests SessionID against a
		/// subquery selecting SessionID from the active users table. The subquery's data source
		/// alias is cleared before it is wrapped in a CSqlView.
		/// </summary>
		public void DeleteInActiveRecords()
		{
			CSqlSelectCommand Select = SqlBuilder.GetSelect( Projects.ActiveUsersTable,
				new CFieldInfoList( Projects.ActiveUsersTable[ "SessionID"]));
				Select.DataSource.Alias = null;

			CSqlTable SqlTable = SqlBuilder.GetSqlTable( Projects.ActiveRecordsTable);
			CSqlDeleteCommand DeleteCommand = new CSqlDeleteCommand( SqlTable,
				new CSqlInViewCondition( ( CSqlField) SqlBuilder.GetSqlField( Projects.ActiveRecordsTable[ "SessionID"]),
					false, new CSqlView( Select, null)));

			ExecuteNonQuery( DeleteCommand.ToSql( DatabaseType));
		}

		/// <summary>
		/// Full audit insert. Time, process type, project, user, machine identity and session ID
		/// are added to the caller's values, all passed in order after Projects.AuditDatasFields.
		/// The insert runs through ExecuteNonQuery on the shared command, so inside a transaction
		/// the audit row is written under that transaction.
		/// </summary>
		public void AddToAuditDatas(CAuditProcessType ProcessType,
									int ObjectProjectNo,
									CProjectObjectType? ObjectType,
									int ObjectNo,
									int SubObjectNo,
									string KeyValue,
									string Explanation,
									string Filter,
									string Parameters,
									string Data)
		{
			ExecuteNonQuery( SqlBuilder.GetInsertSql(	Projects.AuditDatasTable,
														Projects.AuditDatasFields,
														GetTime(),
														( byte) ProcessType,
														ProjectInfo.No,
														UserInfo.No,
														ComputerName,
														ComputerUserName,
														LocalIPAddress,
														RemoteIPAddress,
														MACAddress,
														ID,
														ObjectProjectNo,
														( short?) ObjectType,
														ObjectNo,
														SubObjectNo,
														KeyValue,
														Explanation,
														Filter,
														Parameters,
														Data));
		}

		/// <summary>
		/// The shorter overloads fill the missing values with zero, a null object type and empty
		/// strings.
		/// </summary>
		public void AddToAuditDatas(CAuditProcessType ProcessType,
									int ObjectProjectNo,
									CProjectObjectType? ObjectType,
									int ObjectNo,
									int SubObjectNo)
		{
			AddToAuditDatas( ProcessType, ObjectProjectNo, ObjectType, ObjectNo, SubObjectNo, "", "", "", "", "");
		}

		public void AddToAuditDatas(
			CAuditProcessType ProcessType,
			int ObjectProjectNo,
			CProjectObjectType? ObjectType,
			int ObjectNo)
		{
			AddToAuditDatas(ProcessType, ObjectProjectNo, ObjectType, ObjectNo, 0);
		}

		/// <summary>
		/// For events tied to no project object, such as authentication errors, where KeyValue
		/// carries the user name.
		/// </summary>
		public void AddToAuditDatas(CAuditProcessType ProcessType,
									string KeyValue,
									string Explanation)
		{
			AddToAuditDatas( ProcessType, 0, null, 0, 0, KeyValue, Explanation, "", "", "");
		}

		public void AddToAuditDatas(CAuditProcessType ProcessType)
		{
			AddToAuditDatas( ProcessType, "", "");
		}

		#endregion
	}
}
