using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using MySql.Data.MySqlClient;
using Xunit;

namespace ZalraDor.Site.Tests
{
	/// <summary>
	/// /ping/, /login/ (CAdminLoginPage.Authenticate) and /changepassword/ (CChangePassword.ChangePassword) through
	/// HTTP with a cookie jar, as the theme's AjaxObject posts page methods. Users of their own are made by SQL in
	/// the site's databases (DB_HOST/DB_PORT/DB_USER/DB_PASSWORD/DB_NAME_SUFFIX) and removed again.
	/// </summary>
	public class LoginTests : IClassFixture<CSiteFixture>
	{
		private readonly CSiteFixture FSite;

		public LoginTests(CSiteFixture Site)
		{
			FSite = Site;
		}

		private static string DbName(string Name)
		{
			string Suffix = Environment.GetEnvironmentVariable("DB_NAME_SUFFIX");
			return string.IsNullOrEmpty(Suffix) ? Name : Name + "_" + Suffix;
		}

		private static MySqlConnection OpenDb()
		{
			MySqlConnection Connection = new MySqlConnection(
				"server=" + (Environment.GetEnvironmentVariable("DB_HOST") ?? "127.0.0.1") +
				";port=" + (Environment.GetEnvironmentVariable("DB_PORT") ?? "3406") +
				";user id=" + (Environment.GetEnvironmentVariable("DB_USER") ?? "tordaza") +
				";password=" + (Environment.GetEnvironmentVariable("DB_PASSWORD") ?? "tordaza") + ";SslMode=None");
			Connection.Open();
			return Connection;
		}

		private static object Scalar(string Sql, params object[] Values)
		{
			using (MySqlConnection Connection = OpenDb())
			using (MySqlCommand Command = new MySqlCommand(Sql, Connection))
			{
				for (int i = 0; i < Values.Length; i++)
					Command.Parameters.AddWithValue("@p" + i, Values[i]);
				return Command.ExecuteScalar();
			}
		}

		private static string Hash(string Password)
		{
			using (MD5 Md5 = MD5.Create())
				return Convert.ToBase64String(Md5.ComputeHash(Encoding.UTF8.GetBytes(Password)));
		}

		/// <summary>A user of project 303 with the admin panel right, made for one test.</summary>
		private static void CreateUser(int UserNo, string UserName, string Password)
		{
			DeleteUser(UserNo);
			string Users = DbName("ChangeableDatas");
			Scalar("INSERT INTO `" + Users + "`.`Users` (`ProjectNo`, `UserNo`, `UserName`, `Name`, `Surname`, `EMail`, `Password`, `PasswordConfirmation`, `AccountNeverExpires`, `PasswordNeverExpires`, `UnrepeatedPasswordCount`, `SeqNo`) VALUES (303, @p0, @p1, @p1, 'Test', '', @p2, @p2, 1, 1, 1, @p0)",
				UserNo, UserName, Hash(Password));
			Scalar("INSERT INTO `" + Users + "`.`UserGroupUsers` (`ProjectNo`, `UserNo`, `GroupNo`, `Preferred`, `SeqNo`) VALUES (303, @p0, 1, 1, @p0)", UserNo);
			Scalar("INSERT INTO `" + DbName("ZalraDor") + "`.`UsersAdminRole` (`ProjectNo`, `UserNo`, `AccessAdminPanel`) VALUES (303, @p0, 1)", UserNo);
		}

		private static void DeleteUser(int UserNo)
		{
			string Users = DbName("ChangeableDatas");
			foreach (string Table in new[] { "Users", "UserGroupUsers", "UserPasswords", "ActiveUsers" })
				Scalar("DELETE FROM `" + Users + "`.`" + Table + "` WHERE `ProjectNo` = 303 AND `UserNo` = @p0", UserNo);
			Scalar("DELETE FROM `" + DbName("ZalraDor") + "`.`UsersAdminRole` WHERE `ProjectNo` = 303 AND `UserNo` = @p0", UserNo);
		}

		/// <summary>The answer of a good sign-in: the script that moves on to the main page (under the site's virtual path).</summary>
		private const string MainPageScript = "document\\.location='[^']*/'$";

		private HttpClient NewClient()
		{
			return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(60) };
		}

		private string Get(HttpClient Client, string Path, out HttpResponseMessage Response)
		{
			Response = Client.GetAsync(FSite.BaseUrl + Path).Result;
			return Response.Content.ReadAsStringAsync().Result;
		}

		/// <summary>A page method call as AjaxObject.send makes it: frm, mn, pc and param1..N to the page's URL.</summary>
		private string CallPageMethod(HttpClient Client, string Path, string MethodName, params string[] Values)
		{
			List<KeyValuePair<string, string>> Form = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("frm", "tordaza"),
				new KeyValuePair<string, string>("mn", MethodName),
				new KeyValuePair<string, string>("pc", Values.Length.ToString())
			};
			for (int i = 0; i < Values.Length; i++)
				Form.Add(new KeyValuePair<string, string>("param" + (i + 1), Values[i]));
			HttpRequestMessage Request = new HttpRequestMessage(HttpMethod.Post, FSite.BaseUrl + Path) { Content = new FormUrlEncodedContent(Form) };
			Request.Headers.Add("X-Requested-With", "XMLHttpRequest");
			HttpResponseMessage Response = Client.SendAsync(Request).Result;
			Assert.Equal(HttpStatusCode.OK, Response.StatusCode);
			return Response.Content.ReadAsStringAsync().Result;
		}

		private string SignIn(HttpClient Client, string UserName, string Password)
		{
			HttpResponseMessage Response;
			Get(Client, "/login/", out Response);
			Assert.Equal(HttpStatusCode.OK, Response.StatusCode);
			return CallPageMethod(Client, "/login/", "Authenticate", UserName, Password, "false");
		}

		[Fact]
		public void PingAnswersOk()
		{
			using (HttpClient Client = NewClient())
			{
				HttpResponseMessage Response;
				Assert.Equal("OK", Get(Client, "/ping/", out Response));
				Assert.Equal(HttpStatusCode.OK, Response.StatusCode);
			}
		}

		[Fact]
		public void LoginRefusesEmptyNameWrongPasswordAndUserWithoutAdminPanel()
		{
			CreateUser(9101, "k1wrong", "right1");
			try
			{
				using (HttpClient Client = NewClient())
				{
					Assert.Contains("changeErrorMsg('UserName or Password Wrong !');showErrorMsg();", SignIn(Client, "", "admin"));
					Assert.Contains("changeErrorMsg('Wrong password ! (1 of 3 attempts)');showErrorMsg();", SignIn(Client, "k1wrong", "bad"));
					Assert.Contains("changeErrorMsg('You are not authorized to access Admin Panel !');showErrorMsg();", SignIn(Client, "staff", "staff"));

					// None of them signed in: the main page still sends to the login page.
					HttpResponseMessage Response;
					Get(Client, "/", out Response);
					Assert.EndsWith("/login/", Response.Headers.Location.ToString());
				}
			}
			finally
			{
				DeleteUser(9101);
			}
		}

		[Fact]
		public void AdminSignsInAndReachesTheMainPage()
		{
			using (HttpClient Client = NewClient())
			{
				// Before signing in a page sends to /login/.
				HttpResponseMessage Response;
				Get(Client, "/", out Response);
				Assert.True((int)Response.StatusCode >= 300 && (int)Response.StatusCode < 400);
				Assert.EndsWith("/login/", Response.Headers.Location.ToString());

				DateTime Before = DateTime.Now.AddMinutes(-1);
				Assert.Matches(MainPageScript, SignIn(Client, "admin", "admin"));

				Assert.True((DateTime)Scalar("SELECT `LastAuthenticationDateTime` FROM `" + DbName("ChangeableDatas") + "`.`Users` WHERE `ProjectNo` = 303 AND `UserNo` = 1") > Before);
				Assert.True(Convert.ToInt32(Scalar("SELECT COUNT(*) FROM `" + DbName("ChangeableDatas") + "`.`ActiveUsers` WHERE `ProjectNo` = 303 AND `UserNo` = 1")) > 0);

				// Signed in, the main page no longer sends to /login/.
				Get(Client, "/", out Response);
				Assert.Null(Response.Headers.Location);
			}
		}

		[Fact]
		public void ChangePasswordRefusesWrongOldAndDifferentConfirmationAndStoresTheNewOneHashed()
		{
			CreateUser(9102, "k1change", "old123");
			try
			{
				using (HttpClient Client = NewClient())
				{
					Assert.Matches(MainPageScript, SignIn(Client, "k1change", "old123"));
					HttpResponseMessage Response;
					string Page = Get(Client, "/changepassword/", out Response);
					Assert.Equal(HttpStatusCode.OK, Response.StatusCode);
					Assert.Contains("id=\"oldpassword\"", Page);
					Assert.Contains("TORDAZA.axd?file=cp.png\"", Page);

					Assert.Contains("Old Password Wrong !", CallPageMethod(Client, "/changepassword/", "ChangePassword", "k1change", "nope", "new456", "new456"));
					Assert.Contains("changeErrorMsg('New Password and Verify Password');changeErrorMsg2('Not Same !');", CallPageMethod(Client, "/changepassword/", "ChangePassword", "k1change", "old123", "new456", "new789"));
					Assert.Equal(Hash("old123"), Scalar("SELECT `Password` FROM `" + DbName("ChangeableDatas") + "`.`Users` WHERE `ProjectNo` = 303 AND `UserNo` = 9102"));

					Assert.Contains("Password Changed With Successfully", CallPageMethod(Client, "/changepassword/", "ChangePassword", "k1change", "old123", "new456", "new456"));
					Assert.Equal(Hash("new456"), Scalar("SELECT `Password` FROM `" + DbName("ChangeableDatas") + "`.`Users` WHERE `ProjectNo` = 303 AND `UserNo` = 9102"));
				}
				using (HttpClient Client = NewClient())
					Assert.Matches(MainPageScript, SignIn(Client, "k1change", "new456"));
			}
			finally
			{
				DeleteUser(9102);
			}
		}
	}
}
