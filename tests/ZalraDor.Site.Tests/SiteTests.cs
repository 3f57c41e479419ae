using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace ZalraDor.Site.Tests
{
	/// <summary>
	/// The site as the README starts it (./start.sh at the repo root, port SITE_PORT, default 8080). When it does
	/// not answer /ping/, the fixture runs ./start.sh and stops the site again at the end.
	/// </summary>
	public class CSiteFixture : IDisposable
	{
		public readonly string BaseUrl;
		private readonly string FRoot;
		private readonly bool FStarted;

		public CSiteFixture()
		{
			BaseUrl = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SITE_PORT") ?? "8080");
			FRoot = FindRoot();
			if (!Answers(BaseUrl + "/ping/"))
			{
				Run("start");
				FStarted = true;
			}
		}

		/// <summary>Runs a query with the mariadb client on the site's database server (DB_HOST/DB_PORT/DB_USER/DB_PASSWORD) and gives its output;
		/// the database's name takes DB_NAME_SUFFIX as the site does.</summary>
		public static string Sql(string Database, string Query)
		{
			string Suffix = Environment.GetEnvironmentVariable("DB_NAME_SUFFIX");
			if (!string.IsNullOrEmpty(Suffix)) Database += "_" + Suffix;
			ProcessStartInfo Info = new ProcessStartInfo("mariadb", string.Format("-h {0} -P {1} -u {2} -p{3} -N -B {4} -e \"{5}\"",
				Environment.GetEnvironmentVariable("DB_HOST") ?? "127.0.0.1", Environment.GetEnvironmentVariable("DB_PORT") ?? "3406",
				Environment.GetEnvironmentVariable("DB_USER") ?? "tordaza", Environment.GetEnvironmentVariable("DB_PASSWORD") ?? "tordaza",
				Database, Query)) { UseShellExecute = false, RedirectStandardOutput = true };
			using (Process SqlProcess = Process.Start(Info))
			{
				string Output = SqlProcess.StandardOutput.ReadToEnd();
				SqlProcess.WaitForExit(30000);
				return Output.Trim();
			}
		}

		public static bool Answers(string Url)
		{
			try
			{
				using (HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
					return Client.GetAsync(Url).Result.StatusCode == HttpStatusCode.OK;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static string FindRoot()
		{
			string Dir = AppDomain.CurrentDomain.BaseDirectory;
			while (Dir != null && !File.Exists(Path.Combine(Dir, "start.sh")))
				Dir = Path.GetDirectoryName(Dir.TrimEnd(Path.DirectorySeparatorChar));
			return Dir;
		}

		private void Run(string Command)
		{
			ProcessStartInfo Info = new ProcessStartInfo("bash", "start.sh " + Command) { WorkingDirectory = FRoot, UseShellExecute = false };
			using (Process StartProcess = Process.Start(Info))
				if (!StartProcess.WaitForExit(15 * 60 * 1000))
					StartProcess.Kill();
		}

		public void Dispose()
		{
			if (FStarted)
				Run("stop");
		}
	}

	public class SiteTests : IClassFixture<CSiteFixture>
	{
		private readonly CSiteFixture FSite;

		public SiteTests(CSiteFixture Site)
		{
			FSite = Site;
		}

		private string Get(string Path, out HttpStatusCode Status)
		{
			using (HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromSeconds(60) })
			{
				HttpResponseMessage Response = Client.GetAsync(FSite.BaseUrl + Path).Result;
				Status = Response.StatusCode;
				return Response.Content.ReadAsStringAsync().Result;
			}
		}

		[Fact]
		public void SiteAnswersPingAndServesTheLoginForm()
		{
			HttpStatusCode Status;
			Get("/ping/", out Status);
			Assert.Equal(HttpStatusCode.OK, Status);

			string Login = Get("/admin/login/", out Status);
			Assert.Equal(HttpStatusCode.OK, Status);
			Assert.Contains("<form", Login);
			Assert.Contains("type=\"password\"", Login);
			// The page method the form posts to (CAdminLoginPage.Authenticate), as the page writes it.
			Assert.Contains("PageMethods.Authenticate=function", Login);
		}
	}
}
