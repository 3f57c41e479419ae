using System;
using System.IO;
using System.Runtime.Serialization;
using System.Web;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Adapter.Native;
using Framework.Project.Web;
using Framework.Project.Web.Mvc;
using MySql.Data.MySqlClient;
using ZalraDor.Common.Library;
using Xunit;

namespace ZalraDor.Common.Tests
{
	/// <summary>
	/// Makes the site's three databases once from db/*.sql (as scripts/create-site-db.sh does) under the
	/// DbNameSuffix "t_zalrador", and opens project 303 with a session's adapter as Application_Start and
	/// Session_Start do, on the MySql connection infos the site builds from its settings.
	/// </summary>
	public class CZalraDorDatabase
	{
		public const string Suffix = "t_zalrador";
		public readonly CNativeProjectAdapter Adapter;
		private readonly CTestApplication FApplication;

		public CZalraDorDatabase()
		{
			string Db = Path.Combine(FindRoot(), "db");
			Create("ProjectDesigner", Path.Combine(Db, "designer.sql"), Path.Combine(Db, "zalrador-site.sql"));
			Create("ChangeableDatas", Path.Combine(Db, "changeable-datas.sql"), Path.Combine(Db, "zalrador-site.changeable-datas.sql"));
			Create("ZalraDor", Path.Combine(Db, "zalrador-site.zalrador.sql"));

			CNativeProjectAdapterConfiguration.ServerConnectionInformation = new CServerConnectionInformation
			{
				ServerAddress = Env("DB_HOST", "127.0.0.1"), TrustedConnection = false, UserName = Env("DB_USER", "tordaza"),
				Password = Env("DB_PASSWORD", "tordaza"), DbNameSuffix = Suffix, Port = int.Parse(Env("DB_PORT", "3406"))
			};
			CZalraDorCommon.DatabaseType = CDatabaseType.MySql;
			CZalraDorCommon.ServerConnectionInfo = new CDbServerConnectionInfo(Env("DB_HOST", "127.0.0.1"), false, Env("DB_USER", "tordaza"), Env("DB_PASSWORD", "tordaza"));
			CNativeProjectAdapterConfiguration AdapterConfiguration = CNativeProjectAdapterConfiguration.Create(CZalraDorCommon.ProjectNo,
				CZalraDorCommon.ServerConnectionInfo, ConnectionInfo("ZalraDor"), CZalraDorCommon.DatabaseType, CZalraDorCommon.DatabaseName,
				ConnectionInfo("ProjectDesigner"), ConnectionInfo("ChangeableDatas"), CZalraDorCommon.CachingEnabled, CZalraDorCommon.NotLoadAllProjects);
			CWebProjectApplication ProjectApplication = new CWebProjectApplication(new CWebProjectApplicationConfiguration(AdapterConfiguration,
				CZalraDorCommon.ProjectNo, CZalraDorCommon.CompanyUsageEnabled, CZalraDorCommon.PeriodUsageEnabled, "ZalraDor", ""));
			ProjectApplication.Initialize();
			Adapter = CNativeProjectAdapter.Create(ProjectApplication, AdapterConfiguration);
			Adapter.Initialize();
			// The staff part's table filter is read as XML, and System.Xml reads its settings through the web configuration,
			// which the made-up request of EnterRequest can't open on Mono: the part loads here, before any request.
			Assert.NotEmpty(Adapter.ProjectInfo.Parts["Staff"].Tables);

			// The session of a request: the site registers the ZalraDor session variables (MvcApplication.Initialize).
			CSessionVariables.DefaultType = typeof(CZalraDorSessionVariables);
			FApplication = (CTestApplication)FormatterServices.GetUninitializedObject(typeof(CTestApplication));
			CTestApplication.Variables = CSessionVariables.Create();
			CTestApplication.Variables.ProjectAdapter = Adapter;
		}

		/// <summary>
		/// Puts a request of this application on the calling thread (CZalraDorCommon reads HttpContext.Current).
		/// </summary>
		public void EnterRequest()
		{
			HttpContext Context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
			Context.ApplicationInstance = FApplication;
			HttpContext.Current = Context;
		}

		/// <summary>Runs Sql on the ZalraDor database with the values @p0, @p1 ...</summary>
		public void Execute(string Sql, params object[] Values)
		{
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString("ZalraDor_" + Suffix)))
			using (MySqlCommand Command = new MySqlCommand(Sql, Connection))
			{
				Connection.Open();
				for (int i = 0; i < Values.Length; i++)
					Command.Parameters.AddWithValue("@p" + i, Values[i]);
				Command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The application of a request, without the start-up the web server gives it; its session is
		/// one set of variables.
		/// </summary>
		public class CTestApplication : CHttpApplication
		{
			public static CSessionVariables Variables;

			public override CSessionVariables SessionVariables
			{
				get { return Variables; }
				set { Variables = value; }
			}
		}

		static CDbConnectionInfo ConnectionInfo(string Database)
		{
			return new CDbConnectionInfo(CDataSourceType.Mysql, CDataProviderType.Mysql, ConnectionString(Database + "_" + Suffix));
		}

		static string ConnectionString(string Database)
		{
			return "Server=" + Env("DB_HOST", "127.0.0.1") + ";Port=" + Env("DB_PORT", "3406") + ";Uid=" + Env("DB_USER", "tordaza")
				+ ";Pwd=" + Env("DB_PASSWORD", "tordaza") + ";SslMode=None;AllowPublicKeyRetrieval=true;Connect Timeout=10"
				+ (Database != null ? ";Database=" + Database : "");
		}

		static string Env(string Name, string Default)
		{
			string Value = Environment.GetEnvironmentVariable(Name);
			return string.IsNullOrEmpty(Value) ? Default : Value;
		}

		static string FindRoot()
		{
			DirectoryInfo Dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (Dir != null && !File.Exists(Path.Combine(Dir.FullName, "db", "zalrador-site.zalrador.sql")))
				Dir = Dir.Parent;
			if (Dir == null)
				throw new InvalidOperationException("db/zalrador-site.zalrador.sql not found above " + AppDomain.CurrentDomain.BaseDirectory);
			return Dir.FullName;
		}

		static void Create(string Name, params string[] Files)
		{
			string Database = Name + "_" + Suffix;
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString(null)))
			{
				Connection.Open();
				new MySqlCommand("DROP DATABASE IF EXISTS `" + Database + "`; CREATE DATABASE `" + Database + "` CHARACTER SET utf8mb4; USE `" + Database + "`;", Connection).ExecuteNonQuery();
				foreach (string File in Files)
					new MySqlScript(Connection, System.IO.File.ReadAllText(File)).Execute();
			}
		}
	}
}
