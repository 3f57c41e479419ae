using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

namespace ZalraDor.Site.Tests
{
	/// <summary>
	/// / (CMainPage: the staff part's list, the master page's menu) and /Part/List/ (CPartRecordListPage) of the signed-in admin, with the
	/// grid's callbacks (DXCallbackName gvGridView, as its client object posts them to the list's URL) for paging,
	/// sorting and the column filter. Departments of its own are made by SQL (DB_HOST/DB_PORT/DB_USER/DB_PASSWORD/
	/// DB_NAME_SUFFIX) and removed again.
	/// </summary>
	public class MainPageAndListTests : IClassFixture<CSiteFixture>
	{
		private const string DepartmentList = "/Part/List/303/20/1/";
		private readonly CSiteFixture FSite;

		public MainPageAndListTests(CSiteFixture Site)
		{
			FSite = Site;
		}

		private static HttpClient NewClient()
		{
			// A browser's user agent: the pages read it (CHttpApplication.IsBrowserIE).
			HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(120) };
			Client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64)");
			return Client;
		}

		private static string Send(HttpClient Client, HttpMethod Method, string Url, string Body, out HttpStatusCode Status)
		{
			HttpRequestMessage Request = new HttpRequestMessage(Method, Url);
			if (Body != null)
			{
				Request.Headers.Add("X-Requested-With", "XMLHttpRequest");
				Request.Content = new StringContent(Body, Encoding.UTF8, "application/x-www-form-urlencoded");
			}
			HttpResponseMessage Response = Client.SendAsync(Request).Result;
			Status = Response.StatusCode;
			return Response.Content.ReadAsStringAsync().Result;
		}

		private string Get(HttpClient Client, string Path)
		{
			HttpStatusCode Status;
			string Text = Send(Client, HttpMethod.Get, FSite.BaseUrl + Path, null, out Status);
			Assert.True(Status == HttpStatusCode.OK, Path + ": " + (int)Status + " " + Text);
			return Text;
		}

		private HttpClient SignIn()
		{
			HttpClient Client = NewClient();
			Get(Client, "/login/");
			HttpStatusCode Status;
			string Answer = Send(Client, HttpMethod.Post, FSite.BaseUrl + "/login/", "frm=tordaza&mn=Authenticate&pc=3&param1=admin&param2=admin&param3=false", out Status);
			Assert.Contains("document.location", Answer);
			return Client;
		}

		/// <summary>A callback of the list's grid with the state its client object keeps (DXCallbackState).</summary>
		private string GridCallback(HttpClient Client, string Argument, string State)
		{
			HttpStatusCode Status;
			string Answer = Send(Client, HttpMethod.Post, FSite.BaseUrl + DepartmentList,
				"DXCallbackName=gvGridView&DXCallbackArgument=" + Uri.EscapeDataString(Argument) + "&DXCallbackState=" + Uri.EscapeDataString(State ?? ""), out Status);
			Assert.True(Status == HttpStatusCode.OK, Argument + ": " + (int)Status + " " + Answer);
			return Answer;
		}

		/// <summary>The state the grid's client object got with the answer (dxo.state = "...").</summary>
		private static string StateOf(string Answer)
		{
			int Start = Answer.IndexOf("dxo.state = \"", StringComparison.Ordinal);
			Assert.True(Start >= 0, Answer);
			Start += 13;
			return Regex.Unescape(Answer.Substring(Start, Answer.IndexOf('"', Start) - Start));
		}

		private static void Sql(string Query, params object[] Values)
		{
			string Suffix = Environment.GetEnvironmentVariable("DB_NAME_SUFFIX");
			using (MySqlConnection Connection = new MySqlConnection(
				"server=" + (Environment.GetEnvironmentVariable("DB_HOST") ?? "127.0.0.1") +
				";port=" + (Environment.GetEnvironmentVariable("DB_PORT") ?? "3406") +
				";user id=" + (Environment.GetEnvironmentVariable("DB_USER") ?? "tordaza") +
				";password=" + (Environment.GetEnvironmentVariable("DB_PASSWORD") ?? "tordaza") +
				";database=" + (string.IsNullOrEmpty(Suffix) ? "ZalraDor" : "ZalraDor_" + Suffix) + ";SslMode=None"))
			using (MySqlCommand Command = new MySqlCommand(Query, Connection))
			{
				Connection.Open();
				for (int i = 0; i < Values.Length; i++)
					Command.Parameters.AddWithValue("@p" + i, Values[i]);
				Command.ExecuteNonQuery();
			}
		}

		[Fact]
		public void MainPageShowsTheStaffListOfTheSignedInAdmin()
		{
			using (HttpClient Client = SignIn())
			{
				string Page = Get(Client, "/");
				Assert.Contains("id=\"gvGridView\"", Page);
				Assert.Contains(">admin<", Page);
				Assert.Contains(">staff<", Page);
				// The object ID its page methods and grid callbacks use: the list's own URL.
				Assert.Contains("PageMethods.objectID = '" + Convert.ToBase64String(Encoding.UTF8.GetBytes("/admin/")) + "'", Page);
			}
		}

		[Fact]
		public void MainPageMenuLinksOnlyThePartsTheAdminMayOpen()
		{
			// The master page's menu: the project's menu tree (MenuArrivalTreeNo); part 30 is denied to the admin's group (PartRights).
			using (HttpClient Client = SignIn())
			{
				string Menu = Regex.Match(Get(Client, "/"), "<div id=\"masterMenu\">(.*?)</div>").Groups[1].Value;
				Assert.Contains("<a href=\"/admin/Part/List/303/10/1/\">Staff</a>", Menu);
				Assert.Contains("<a href=\"/admin/Part/List/303/20/1/\">Departments</a>", Menu);
				Assert.DoesNotContain("/303/30/", Menu);
			}
		}

		[Fact]
		public void ListPagesNeedASignedInUser()
		{
			using (HttpClient Client = NewClient())
			{
				HttpStatusCode Status;
				Send(Client, HttpMethod.Get, FSite.BaseUrl + DepartmentList, null, out Status);
				Assert.Equal(HttpStatusCode.MovedPermanently, Status);
				Send(Client, HttpMethod.Get, FSite.BaseUrl + "/", null, out Status);
				Assert.Equal(HttpStatusCode.MovedPermanently, Status);
			}
		}

		[Fact]
		public void DepartmentListPagesSortsAndFiltersThroughTheGridCallbacks()
		{
			// Eleven departments of this test: with Support and Sales, two pages of ten.
			Sql("DELETE FROM `Departments` WHERE `DepartmentID` BETWEEN 9100 AND 9110");
			for (int i = 0; i <= 10; i++)
				Sql("INSERT INTO `Departments` (`DepartmentID`, `DepartmentName`, `DisplayType`) VALUES (@p0, @p1, 0)", 9100 + i, "K2 List " + (char)('A' + i));
			try
			{
				using (HttpClient Client = SignIn())
				{
					string Page = Get(Client, DepartmentList);
					Assert.Contains(">Support<", Page);
					Assert.Contains(">Sales<", Page);
					Assert.DoesNotContain(">K2 List K<", Page);
					Assert.Contains("o.GotoPage(1)", Page);
					string State = StateOf(Page);

					string Second = GridCallback(Client, "PAGERONCLICK|1", State);
					Assert.Contains("id=\"gvGridView\"", Second);
					Assert.DoesNotContain(">Support<", Second);
					Assert.Contains(">K2 List K<", Second);

					// Sorted by name, descending, from the state of page 2: still page 2, Support and Sales first.
					string Sorted = GridCallback(Client, "SORT|DepartmentName|DSC", StateOf(Second));
					Assert.Contains(">K2 List A<", Sorted);
					Assert.DoesNotContain(">Support<", Sorted);
					string First = GridCallback(Client, "PAGERONCLICK|0", StateOf(Sorted));
					Assert.True(First.IndexOf(">Support<", StringComparison.Ordinal) < First.IndexOf(">Sales<", StringComparison.Ordinal), First);
					Assert.True(First.IndexOf(">Sales<", StringComparison.Ordinal) < First.IndexOf(">K2 List K<", StringComparison.Ordinal), First);

					// The filter keeps the rows whose name begins with the text, and starts again at page 1.
					string Filtered = GridCallback(Client, "APPLYCOLUMNFILTER|DepartmentName|sa", StateOf(Second));
					Assert.Contains(">Sales<", Filtered);
					Assert.DoesNotContain(">Support<", Filtered);
					Assert.DoesNotContain(">K2 List", Filtered);
					string Cleared = GridCallback(Client, "APPLYCOLUMNFILTER|DepartmentName|", StateOf(Filtered));
					Assert.Contains(">Support<", Cleared);
				}
			}
			finally
			{
				Sql("DELETE FROM `Departments` WHERE `DepartmentID` BETWEEN 9100 AND 9110");
			}
		}
	}
}
