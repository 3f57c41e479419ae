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
	/// adapter of the ZalraDor project (303) on them, signed in as admin.
	/// </summary>
	public class CAdapterDatabase
	{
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
			Create("ProjectDesigner", Path.Combine(Db, "designer.sql"), Path.Combine(Db, "zalrador-site.sql"));
			Create("ChangeableDatas", Path.Combine(Db, "changeable-datas.sql"), Path.Combine(Db, "zalrador-site.changeable-datas.sql"));
			Create("ZalraDor", Path.Combine(Db, "zalrador-site.zalrador.sql"));
			// The adapter signs in the users of its own project (303), whose group here may also add and
			// delete (ViewAddEditDelete, 1); saving a user takes the key the metadata gives Users (PK_Users).
			Execute("ChangeableDatas", "UPDATE Users SET ProjectNo = 303; UPDATE UserGroups SET ProjectNo = 303, PartsAccessLevel = 1, TablesAccessLevel = 1; UPDATE UserGroupUsers SET ProjectNo = 303; ALTER TABLE Users ADD PRIMARY KEY (ProjectNo, UserNo)");
			// The site's metadata marks its tables and fields Visual (in memory only, not in the
			// database) and leaves auto-increment fields writable; the parts here read and save them.
			Execute("ProjectDesigner", "UPDATE Tables SET Visual = 0; UPDATE Fields SET Visual = 0; UPDATE Fields SET ReadOnly = 1 WHERE AutoIncrement = 1");
			// The designer's Users part is made of the designer server library's classes.
			Execute("ProjectDesigner", "INSERT INTO Libraries (ProjectNo, LibraryNo, LibraryName, FileName, Caption, SeqNo) VALUES (1, 1, 'Framework.Project.Designer.Server.Library', 'Framework.Project.Designer.Server.Library.dll', 'Designer server library', 1); "
				+ "UPDATE Parts SET ServerClassName = 'Framework.Project.Designer.Server.Library.CUsersPart', ServerLibraryNo = 1 WHERE ProjectNo = 1 AND PartName = 'Users'; "
				+ "UPDATE PartTables SET ServerClassName = 'Framework.Project.Designer.Server.Library.CUsersPartTable', ServerLibraryNo = 1 WHERE ProjectNo = 1 AND PartNo = 101");
			// The adapter shows or hides these company and period fields of the designer project.
			Execute("ProjectDesigner", "INSERT INTO Fields (ProjectNo, TableNo, FieldNo, FieldName, Caption, DataType, DataSize, Nullable, Updatable, Copyable, AutoIncrement, Visible, Visual, SeqNo, ReadOnly) VALUES "
				+ "(1, 1, 37, 'DefaultCompanyName', 'DefaultCompanyName', 0, 50, 1, 0, 0, 0, 0, 1, 37, 1), (1, 1, 38, 'DefaultPeriodName', 'DefaultPeriodName', 0, 50, 1, 0, 0, 0, 0, 1, 38, 1), "
				+ "(1, 3, 9, 'CompanyName', 'CompanyName', 0, 50, 1, 0, 0, 0, 0, 1, 9, 1), (1, 3, 10, 'PeriodName', 'PeriodName', 0, 50, 1, 0, 0, 0, 0, 1, 10, 1)");

			// One adapter serves every fixture: the project list it loads is shared by all adapters.
			if (FAdapter == null) FAdapter = CreateAdapter();
			Adapter = FAdapter;
		}

		static CNativeProjectAdapter FAdapter;

		static CNativeProjectAdapter CreateAdapter()
		{
			// Part classes are found in the libraries' folder, as a site finds them in its bin folder.
#pragma warning disable 618
			AppDomain.CurrentDomain.AppendPrivatePath(AppDomain.CurrentDomain.BaseDirectory);
#pragma warning restore 618
			CNativeProjectAdapterConfiguration.ServerConnectionInformation = new CServerConnectionInformation { ServerAddress = Env("DB_HOST", "127.0.0.1"), TrustedConnection = false, UserName = Env("DB_USER", "tordaza"), Password = Env("DB_PASSWORD", "tordaza"), DbNameSuffix = Suffix };
			CNativeProjectAdapterConfiguration Configuration = CNativeProjectAdapterConfiguration.Create(303, null, ConnectionInfo("ZalraDor"), CDatabaseType.MySql, "ZalraDor",
				ConnectionInfo("ProjectDesigner"), ConnectionInfo("ChangeableDatas"));
			CNativeProjectAdapter Adapter = new CTestApplication(Configuration).CommonProjectAdapter;
			// No sessions are tracked here: the site's metadata has not the session fields of ActiveUsers.
			Adapter.ActiveUsersEnabled = false;
			Framework.Project.Info.Security.CAuthenticationResult Result = Adapter.Authenticate("admin", "admin", false, true).Result;
			if (Result != Framework.Project.Info.Security.CAuthenticationResult.Successfull)
				throw new InvalidOperationException("admin does not sign in: " + Result);
			return Adapter;
		}

		public static string ConnectionString(string Database)
		{
			return "Server=" + Env("DB_HOST", "127.0.0.1") + ";Port=" + Env("DB_PORT", "3406") + ";Uid=" + Env("DB_USER", "tordaza")
				+ ";Pwd=" + Env("DB_PASSWORD", "tordaza") + ";SslMode=None;AllowPublicKeyRetrieval=true;Connect Timeout=10"
				+ (Database != null ? ";Database=" + Database + "_" + Suffix : "");
		}

		static CDbConnectionInfo ConnectionInfo(string Database)
		{
			return new CDbConnectionInfo(CDataSourceType.Mysql, CDataProviderType.Mysql, ConnectionString(Database));
		}

		static string Env(string Name, string Default)
		{
			string Value = Environment.GetEnvironmentVariable(Name);
			return string.IsNullOrEmpty(Value) ? Default : Value;
		}

		static string FindRoot()
		{
			DirectoryInfo Dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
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
				new MySqlCommand("DROP DATABASE IF EXISTS `" + Name + "`; CREATE DATABASE `" + Name + "` CHARACTER SET utf8mb4; USE `" + Name + "`;", Connection).ExecuteNonQuery();
				foreach (string File in Files)
					new MySqlScript(Connection, System.IO.File.ReadAllText(File)).Execute();
			}
		}

		public static object Execute(string Database, string Sql)
		{
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString(Database)))
			{
				Connection.Open();
				return new MySqlCommand(Sql, Connection).ExecuteScalar();
			}
		}
	}
}
