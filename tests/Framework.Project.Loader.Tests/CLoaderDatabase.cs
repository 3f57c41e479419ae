/*
 * Builds two MySQL test databases from SQL files found by walking up from the test binaries, and
 * supplies connection strings and connection infos for them. The constructor finds the repository
 * root. For each database it then drops and recreates it and runs its script files in order on one
 * connection. Host, port, user and password come from environment variables, with built-in
 * defaults when a variable is unset or empty.
 */
using System;
using System.IO;
using Framework.Data;
using MySql.Data.MySqlClient;

namespace Framework.Project.Loader.Tests
{
	/// <summary>
	/// Makes the test databases once from the project's own SQL files (db/designer.sql,
	/// db/changeable-datas.sql and the test project's data) on the MariaDB of scripts/mariadb.sh.
	/// </summary>
	public class CLoaderDatabase
	{
		public const string DesignerDatabase = "t_loader_ProjectDesigner";
		public const string DynamicDatabase = "t_loader_ChangeableDatas";

		public CLoaderDatabase()
		{
			string Db = Path.Combine(FindRoot(), "db");
			Create(DesignerDatabase, Path.Combine(Db, "designer.sql"), Path.Combine(Db, "test-project.sql"));
			Create(DynamicDatabase, Path.Combine(Db, "changeable-datas.sql"), Path.Combine(Db, "test-project.changeable-datas.sql"));
		}

		/// <summary>
		/// A null Database leaves out the Database key, giving the server-level connection that
		/// Create needs before the database exists. For example, ConnectionString(DesignerDatabase)
		/// ends with ;Database=t_loader_ProjectDesigner.
		/// </summary>
		public static string ConnectionString(string Database)
		{
			return "Server=" + Env("DB_HOST", "127.0.0.1") + ";Port=" + Env("DB_PORT", "3406") + ";Uid=" + Env("DB_USER", "tordaza")
				+ ";Pwd=" + Env("DB_PASSWORD", "tordaza") + ";SslMode=None;AllowPublicKeyRetrieval=true;Connect Timeout=10"
				+ (Database != null ? ";Database=" + Database : "");
		}

		public static CDbConnectionInfo ConnectionInfo(string Database)
		{
			return new CDbConnectionInfo(CDataSourceType.Mysql, CDataProviderType.Mysql, ConnectionString(Database));
		}

		/// <summary>
		/// An empty value counts as unset, so a variable set to an empty string still yields the
		/// default.
		/// </summary>
		static string Env(string Name, string Default)
		{
			string Value = Environment.GetEnvironmentVariable(Name);
			return string.IsNullOrEmpty(Value) ? Default : Value;
		}

		/// <summary>
		/// Climbs parent directories from the base directory until one holds db/designer.sql. If
		/// the file-system root is passed without a match, it throws rather than returning null.
		/// </summary>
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
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString(null)))
			{
				Connection.Open();
				// Dropping first makes each run start from an empty database, and the USE makes
				// the scripts that follow run inside it.
				new MySqlCommand("DROP DATABASE IF EXISTS `" + Database + "`; CREATE DATABASE `" + Database + "` CHARACTER SET utf8mb4; USE `" + Database + "`;", Connection).ExecuteNonQuery();
				// Files run in the given order, so the schema file comes before the data file that
				// fills it.
				foreach (string File in Files)
					new MySqlScript(Connection, System.IO.File.ReadAllText(File)).Execute();
			}
		}
	}
}
