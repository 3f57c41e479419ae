/*
 * Builds fresh MySQL test databases from the SQL scripts in the repository's db folder and adds a
 * customer/orders detail part to them. It then provides one native project adapter signed in as
 * admin. The constructor finds the root folder and recreates each database by running its scripts
 * in the given order. It then adds the detail part's metadata rows and tables. The adapter is
 * created only once, in a static field, and every later fixture reuses it against the databases it
 * has just rebuilt. Every database name and connection string comes from ConnectionString, whose
 * server settings can be overridden by environment variables.
 */
using System;
using System.IO;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using MySql.Data.MySqlClient;

namespace Framework.Project.Adapter.Tests
{
	/// <summary>
	/// The site's databases (db/zalrador-site*.sql) under the DbNameSuffix t_adapter, and a native
	/// adapter of the ZalraDor project (303) on them with caching on as the site has it, signed in as admin.
	/// </summary>
	public class CAdapterDatabase
	{
		/// <summary>
		/// Appended after an underscore to each database name, so "ZalraDor" is created and opened
		/// as "ZalraDor_t_adapter".
		/// </summary>
		public const string Suffix = "t_adapter";
		public readonly CNativeProjectAdapter Adapter;

		class CTestApplicationConfiguration : CProjectApplicationConfigurationBase<CNativeProjectAdapterConfiguration>
		{
			public CTestApplicationConfiguration(CNativeProjectAdapterConfiguration Configuration) : base(Configuration, 1, false, false) { }
		}

		class CTestApplication : CServerProjectApplication
		{
			public CTestApplication(CNativeProjectAdapterConfiguration Configuration) : base(new CTestApplicationConfiguration(Configuration)) { }
		}

		public CAdapterDatabase()
		{
			string Db = Path.Combine(FindRoot(), "db");
			// The scripts run in order on one connection, so the site script fills the schema that
			// designer.sql has just created in the same database.
			Create("ProjectDesigner", Path.Combine(Db, "designer.sql"), Path.Combine(Db, "zalrador-site.sql"));
			Create("ChangeableDatas", Path.Combine(Db, "changeable-datas.sql"), Path.Combine(Db, "zalrador-site.changeable-datas.sql"));
			Create("ZalraDor", Path.Combine(Db, "zalrador-site.zalrador.sql"));
			// Runs only after Create, because these inserts need the ProjectDesigner tables to
			// exist. ExecuteScalar's null result is ignored.
			Execute("ProjectDesigner", DetailPartMetadata);
			Execute("ZalraDor", DetailPartTables);
			// One adapter serves every fixture: the project list it loads is shared by all adapters.
			if (FAdapter == null) FAdapter = CreateAdapter();
			// The databases are dropped and rebuilt for every fixture, but the adapter made by the
			// first fixture stays and reads the new databases under the same names.
			Adapter = FAdapter;
		}

		static CNativeProjectAdapter FAdapter;

		// A part with a detail table: CustomerOrders (project 303) over Customers, with Orders under it
		// through CustomerId, in the table metadata and in the part's.
		const string DetailPartMetadata = @"
INSERT INTO Tables (ProjectNo, TableNo, TableName, Caption, DatabaseNo, KeyFieldNo, Visual, `Accessible`, ParentProjectNo, ParentTableNo, SeqNo) VALUES
(303, 901, 'Customers', 'Customers', 1, 1, 0, 1, 0, 0, 901),
(303, 902, 'Orders', 'Orders', 1, 1, 0, 1, 303, 901, 902);
INSERT INTO Fields (ProjectNo, TableNo, FieldNo, FieldName, Caption, DataType, DataSize, Nullable, Updatable, Copyable, AutoIncrement, Visible, Visual, ReadOnly, SeqNo) VALUES
(303, 901, 1, 'CustomerId', 'CustomerId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 901, 2, 'Name', 'Name', 0, 50, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 902, 1, 'OrderId', 'OrderId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 902, 2, 'CustomerId', 'CustomerId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 902, 3, 'Amount', 'Amount', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3);
INSERT INTO Indexes (ProjectNo, TableNo, IndexNo, IndexName, Caption, IndexType, SeqNo) VALUES
(303, 901, 1, 'PK_Customers', 'Key', 3, 1),
(303, 902, 1, 'PK_Orders', 'Key', 3, 1),
(303, 902, 2, 'IX_Orders_CustomerId', 'Customer', 0, 2);
INSERT INTO IndexFields (ProjectNo, TableNo, IndexNo, FieldNo, SeqNo) VALUES
(303, 901, 1, 1, 1), (303, 902, 1, 1, 1), (303, 902, 2, 2, 1);
INSERT INTO ParentTableFieldRelations (ProjectNo, TableNo, RelationFieldNo, RelationedFieldNo, SeqNo) VALUES (303, 902, 1, 2, 1);
INSERT INTO Parts (ProjectNo, PartNo, PartName, Caption, MainPartTableNo, `Accessible`, ServerClassName, ServerLibraryNo, SeqNo) VALUES
(303, 901, 'CustomerOrders', 'Customer orders', 1, 1, '', 0, 901);
INSERT INTO PartTables (ProjectNo, PartNo, PartTableNo, PartTableName, Caption, TableProjectNo, TableNo, ParentPartTableNo, CreateGrid, CreateEditors, AllFieldsVisible, AllFieldsCreateEditor, AllFieldsRecordList, Copyable, SeqNo) VALUES
(303, 901, 1, 'Customers', 'Customers', 303, 901, 0, 1, 1, 1, 1, 1, 1, 1),
(303, 901, 2, 'Orders', 'Orders', 303, 902, 1, 1, 1, 1, 1, 1, 1, 2);
INSERT INTO ParentPartTableFieldRelations (ProjectNo, PartNo, PartTableNo, RelationFieldNo, RelationedFieldNo, SeqNo) VALUES (303, 901, 2, 1, 2, 1);";

		/// <summary>
		/// Customer 1 has two orders (amounts 10 and 20) and customer 2 has one (5). The ids and
		/// field names match the metadata rows above.
		/// </summary>
		const string DetailPartTables = @"
CREATE TABLE Customers (CustomerId INT NOT NULL AUTO_INCREMENT, Name VARCHAR(50) NOT NULL DEFAULT '', PRIMARY KEY (CustomerId));
CREATE TABLE Orders (OrderId INT NOT NULL AUTO_INCREMENT, CustomerId INT NOT NULL DEFAULT 0, Amount INT NOT NULL DEFAULT 0, PRIMARY KEY (OrderId), KEY IX_Orders_CustomerId (CustomerId));
INSERT INTO Customers (CustomerId, Name) VALUES (1, 'Acme'), (2, 'Globex');
INSERT INTO Orders (OrderId, CustomerId, Amount) VALUES (1, 1, 10), (2, 1, 20), (3, 2, 5);";

		/// <summary>
		/// Throws InvalidOperationException if admin cannot sign in, so a broken setup fails the
		/// fixture instead of yielding an unsigned adapter.
		/// </summary>
		static CNativeProjectAdapter CreateAdapter()
		{
			// Part classes are found in the libraries' folder, as a site finds them in its bin folder.
#pragma warning disable 618
			AppDomain.CurrentDomain.AppendPrivatePath(AppDomain.CurrentDomain.BaseDirectory);
#pragma warning restore 618
			// Set before the configuration and application are built, and given the same suffix
			// that Create uses for the database names.
			CNativeProjectAdapterConfiguration.ServerConnectionInformation = new CServerConnectionInformation { ServerAddress = Env("DB_HOST", "127.0.0.1"), TrustedConnection = false, UserName = Env("DB_USER", "tordaza"), Password = Env("DB_PASSWORD", "tordaza"), DbNameSuffix = Suffix };
			CNativeProjectAdapterConfiguration Configuration = CNativeProjectAdapterConfiguration.Create(303, null, ConnectionInfo("ZalraDor"), CDatabaseType.MySql, "ZalraDor",
				ConnectionInfo("ProjectDesigner"), ConnectionInfo("ChangeableDatas"), true);
			CNativeProjectAdapter Adapter = new CTestApplication(Configuration).CommonProjectAdapter;
			// Result blocks until the asynchronous sign-in finishes.
			Framework.Project.Info.Security.CAuthenticationResult Result = Adapter.Authenticate("admin", "admin", false, true).Result;
			if (Result != Framework.Project.Info.Security.CAuthenticationResult.Successfull)
				throw new InvalidOperationException("admin does not sign in: " + Result);
			return Adapter;
		}

		/// <summary>
		/// Database null gives a server-level connection with no default database, which Create
		/// needs because its target database may not exist yet.
		/// </summary>
		public static string ConnectionString(string Database)
		{
			return "Server=" + Env("DB_HOST", "127.0.0.1") + ";Port=" + Env("DB_PORT", "3406") + ";Uid=" + Env("DB_USER", "tordaza")
				+ ";Pwd=" + Env("DB_PASSWORD", "tordaza") + ";SslMode=None;AllowPublicKeyRetrieval=true;Connect Timeout=10"
				+ (Database != null ? ";Database=" + Database + "_" + Suffix : "");
		}

		static CDbConnectionInfo ConnectionInfo(string Database)
		{
			// Each connection info points at the suffixed database that Create builds.
			return new CDbConnectionInfo(CDataSourceType.Mysql, CDataProviderType.Mysql, ConnectionString(Database));
		}

		static string Env(string Name, string Default)
		{
			string Value = Environment.GetEnvironmentVariable(Name);
			// An empty variable counts as unset, so DB_HOST set to "" still connects to 127.0.0.1.
			return string.IsNullOrEmpty(Value) ? Default : Value;
		}

		static string FindRoot()
		{
			DirectoryInfo Dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			// Walks up from the test binaries' folder until a parent holds db/designer.sql. Dir
			// becomes null past the filesystem root.
			while (Dir != null && !File.Exists(Path.Combine(Dir.FullName, "db", "designer.sql")))
				Dir = Dir.Parent;
			if (Dir == null)
				throw new InvalidOperationException("db/designer.sql not found above " + AppDomain.CurrentDomain.BaseDirectory);
			return Dir.FullName;
		}

		static void Create(string Database, params string[] Files)
		{
			string Name = Database + "_" + Suffix;
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString(null)))
			{
				Connection.Open();
				// DROP IF EXISTS makes each run start from the scripts alone. USE points the
				// scripts that follow at the new database.
				new MySqlCommand("DROP DATABASE IF EXISTS `" + Name + "`; CREATE DATABASE `" + Name + "` CHARACTER SET utf8mb4; USE `" + Name + "`;", Connection).ExecuteNonQuery();
				foreach (string File in Files)
					new MySqlScript(Connection, System.IO.File.ReadAllText(File)).Execute();
			}
		}

		/// <summary>Runs Sql with the values @p0, @p1 ... on the database and gives its first value.</summary>
		public static object Execute(string Database, string Sql, params object[] Values)
		{
			// Values bind by position as @p0, @p1, and so on. The result is the first column of
			// the first row, or null for statements that return no rows. MySQL returns COUNT(*) as
			// a long, which is why callers compare against 1L.
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString(Database)))
			using (MySqlCommand Command = new MySqlCommand(Sql, Connection))
			{
				Connection.Open();
				for (int i = 0; i < Values.Length; i++)
					Command.Parameters.AddWithValue("@p" + i, Values[i]);
				return Command.ExecuteScalar();
			}
		}
	}
}
