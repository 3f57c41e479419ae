using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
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

		/// <summary>The name of the site's database Name: with DB_NAME_SUFFIX as the site takes it.</summary>
		public static string DbName(string Name)
		{
			string Suffix = Environment.GetEnvironmentVariable("DB_NAME_SUFFIX");
			return string.IsNullOrEmpty(Suffix) ? Name : Name + "_" + Suffix;
		}

		/// <summary>Format filled with the site's database server (DB_HOST/DB_PORT/DB_USER/DB_PASSWORD) and the name of Database.</summary>
		private static string FormatServer(string Format, string Database)
		{
			return string.Format(Format, Environment.GetEnvironmentVariable("DB_HOST") ?? "127.0.0.1", Environment.GetEnvironmentVariable("DB_PORT") ?? "3406",
				Environment.GetEnvironmentVariable("DB_USER") ?? "tordaza", Environment.GetEnvironmentVariable("DB_PASSWORD") ?? "tordaza", DbName(Database));
		}

		/// <summary>Runs a query with the values @p0, @p1 ... on the site's database server and gives its first value.</summary>
		public static object Scalar(string Database, string Query, params object[] Values)
		{
			using (MySqlConnection Connection = new MySqlConnection(FormatServer("server={0};port={1};user id={2};password={3};database={4};SslMode=None", Database)))
			using (MySqlCommand Command = new MySqlCommand(Query, Connection))
			{
				Connection.Open();
				for (int i = 0; i < Values.Length; i++)
					Command.Parameters.AddWithValue("@p" + i, Values[i]);
				return Command.ExecuteScalar();
			}
		}

		/// <summary>The first value of a query with the values @p0, @p1 ..., as text ("" when there is no row).</summary>
		public static string ScalarText(string Database, string Query, params object[] Values)
		{
			return Convert.ToString(Scalar(Database, Query, Values));
		}

		/// <summary>A new visit: its own cookie jar, no redirect followed, and a browser's user agent (the pages read it, CHttpApplication.IsBrowserIE).</summary>
		public HttpClient NewClient()
		{
			HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(120) };
			Client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64)");
			return Client;
		}

		/// <summary>Gets the site's Path, which must answer Expected, and gives the answer's text.</summary>
		public string Get(HttpClient Client, string Path, HttpStatusCode Expected = HttpStatusCode.OK)
		{
			HttpResponseMessage Response = Client.GetAsync(BaseUrl + Path).Result;
			string Text = Response.Content.ReadAsStringAsync().Result;
			Assert.True(Response.StatusCode == Expected, Path + ": " + (int)Response.StatusCode + " " + Text);
			return Text;
		}

		/// <summary>Posts a form to the site's Path as the pages' scripts do (XMLHttpRequest); the answer must be 200, its text is given.</summary>
		public string Post(HttpClient Client, string Path, string Body)
		{
			HttpRequestMessage Request = new HttpRequestMessage(HttpMethod.Post, BaseUrl + Path) { Content = new StringContent(Body, Encoding.UTF8, "application/x-www-form-urlencoded") };
			Request.Headers.Add("X-Requested-With", "XMLHttpRequest");
			HttpResponseMessage Response = Client.SendAsync(Request).Result;
			string Text = Response.Content.ReadAsStringAsync().Result;
			Assert.True(Response.StatusCode == HttpStatusCode.OK, Body + ": " + (int)Response.StatusCode + " " + Text);
			return Text;
		}

		/// <summary>A page method call as AjaxObject.send (TordazaAjaxLibrary.js) makes it: frm, mn, pc and param1..N to the page's URL.</summary>
		public string CallPageMethod(HttpClient Client, string Path, string MethodName, params string[] Values)
		{
			StringBuilder Body = new StringBuilder("frm=tordaza&mn=" + MethodName + "&pc=" + Values.Length);
			for (int i = 0; i < Values.Length; i++)
				Body.Append("&param" + (i + 1) + "=" + Uri.EscapeDataString(Values[i]));
			return Post(Client, Path, Body.ToString());
		}

		/// <summary>Signs the client in on the login page (CAdminLoginPage.Authenticate) and gives the answer.</summary>
		public string SignIn(HttpClient Client, string UserName, string Password)
		{
			Get(Client, "/login/");
			return CallPageMethod(Client, "/login/", "Authenticate", UserName, Password, "false");
		}

		/// <summary>A new visit signed in as admin.</summary>
		public HttpClient SignedInAdmin()
		{
			HttpClient Client = NewClient();
			Assert.Contains("document.location", SignIn(Client, "admin", "admin"));
			return Client;
		}

		/// <summary>A callback of the grid of the list at Path (DXCallbackName gvGridView) with the state its client object keeps (DXCallbackState).</summary>
		public string GridCallback(HttpClient Client, string Path, string Argument, string State)
		{
			return Post(Client, Path, "DXCallbackName=gvGridView&DXCallbackArgument=" + Uri.EscapeDataString(Argument) + "&DXCallbackState=" + Uri.EscapeDataString(State ?? ""));
		}

		/// <summary>The state the grid's client object got with the answer (dxo.state = "...").</summary>
		public static string StateOf(string Answer)
		{
			Match State = Regex.Match(Answer, "dxo\\.state = \"([^\"]*)\"");
			Assert.True(State.Success, Answer);
			return Regex.Unescape(State.Groups[1].Value);
		}

		/// <summary>The object ID the page's page methods take (PageMethods.objectID).</summary>
		public static string ObjectIDOf(string Html)
		{
			Match ObjectID = Regex.Match(Html, "PageMethods\\.objectID = '([^']*)'");
			Assert.True(ObjectID.Success, "no PageMethods.objectID in the page");
			return ObjectID.Groups[1].Value;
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

		public static string FindRoot()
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

		[Fact]
		public void SiteAnswersPingAndServesTheLoginForm()
		{
			using (HttpClient Client = FSite.NewClient())
			{
				FSite.Get(Client, "/ping/");
				string Login = FSite.Get(Client, "/admin/login/");
				Assert.Contains("<form", Login);
				Assert.Contains("type=\"password\"", Login);
				// The page method the form posts to (CAdminLoginPage.Authenticate), as the page writes it.
				Assert.Contains("PageMethods.Authenticate=function", Login);
			}
		}
	}
}
