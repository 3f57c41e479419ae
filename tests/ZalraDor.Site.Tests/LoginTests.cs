/*
 * Signs in and changes passwords over HTTP through CSiteFixture, while checking database rows by
 * SQL. CreateUser writes the user, its group membership and its admin-panel right across two
 * databases. DeleteUser removes those rows plus password history and active sessions. Each test
 * uses its own user number (9101 to 9103) and deletes it in finally, so the tests never share
 * rows.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace ZalraDor.Site.Tests
{
	/// <summary>
	/// /login/ (CAdminLoginPage.Authenticate) and /changepassword/ (CChangePassword.ChangePassword) through
	/// HTTP with a cookie jar, as the theme's AjaxObject posts page methods. Users of their own are made by SQL in
	/// the site's databases (DB_HOST/DB_PORT/DB_USER/DB_PASSWORD/DB_NAME_SUFFIX) and removed again.
	/// </summary>
	public class LoginTests : IClassFixture<CSiteFixture>
	{
		/// <summary>
		/// This is the class fixture; it supplies the base URL, clients and the SQL helpers.
		/// </summary>
		private readonly CSiteFixture FSite;

		public LoginTests(CSiteFixture Site)
		{
			FSite = Site;
		}

		/// <summary>
		/// Gives Base64 of the MD5 of the UTF-8 bytes. The 16-byte digest becomes 24 characters
		/// ending in "==", the form the tests compare with the Password column.
		/// </summary>
		private static string Hash(string Password)
		{
			using (MD5 Md5 = MD5.Create())
				return Convert.ToBase64String(Md5.ComputeHash(Encoding.UTF8.GetBytes(Password)));
		}

		/// <summary>A user of project 303 with the admin panel right, made for one test.</summary>
		private static void CreateUser(int UserNo, string UserName, string Password)
		{
			// Deleting first clears rows left by an interrupted run, so the inserts below cannot
			// collide with them.
			DeleteUser(UserNo);
			// UserName also fills Name (@p1), and the hash fills both Password and
			// PasswordConfirmation (@p2). UserNo doubles as SeqNo.
			CSiteFixture.Scalar("ChangeableDatas", "INSERT INTO `Users` (`ProjectNo`, `UserNo`, `UserName`, `Name`, `Surname`, `EMail`, `Password`, `PasswordConfirmation`, `AccountNeverExpires`, `PasswordNeverExpires`, `UnrepeatedPasswordCount`, `SeqNo`) VALUES (303, @p0, @p1, @p1, 'Test', '', @p2, @p2, 1, 1, 1, @p0)",
				UserNo, UserName, Hash(Password));
			CSiteFixture.Scalar("ChangeableDatas", "INSERT INTO `UserGroupUsers` (`ProjectNo`, `UserNo`, `GroupNo`, `Preferred`, `SeqNo`) VALUES (303, @p0, 1, 1, @p0)", UserNo);
			// AccessAdminPanel = 1 is what lets this user through /login/. The staff user at 340
			// lacks this right and is refused.
			CSiteFixture.Scalar("ZalraDor", "INSERT INTO `UsersAdminRole` (`ProjectNo`, `UserNo`, `AccessAdminPanel`) VALUES (303, @p0, 1)", UserNo);
		}

		private static void DeleteUser(int UserNo)
		{
			// Also clears UserPasswords and ActiveUsers, which password changes and sign-ins add
			// to.
			foreach (string Table in new[] { "Users", "UserGroupUsers", "UserPasswords", "ActiveUsers" })
				CSiteFixture.Scalar("ChangeableDatas", "DELETE FROM `" + Table + "` WHERE `ProjectNo` = 303 AND `UserNo` = @p0", UserNo);
			CSiteFixture.Scalar("ZalraDor", "DELETE FROM `UsersAdminRole` WHERE `ProjectNo` = 303 AND `UserNo` = @p0", UserNo);
		}

		/// <summary>The answer of a good sign-in: the script that moves on to the main page (under the site's virtual path).</summary>
		private const string MainPageScript = "document\\.location='[^']*/'$";

		[Fact]
		public void LoginRefusesEmptyNameWrongPasswordAndUserWithoutAdminPanel()
		{
			CreateUser(9101, "k1wrong", "right1");
			try
			{
				using (HttpClient Client = FSite.NewClient())
				{
					Assert.Contains("changeErrorMsg('UserName or Password Wrong !');showErrorMsg();", FSite.SignIn(Client, "", "admin"));
					// "1 of 3" is expected because the freshly made user has no failed attempt
					// before this one.
					Assert.Contains("changeErrorMsg('Wrong password ! (1 of 3 attempts)');showErrorMsg();", FSite.SignIn(Client, "k1wrong", "bad"));
					Assert.Contains("changeErrorMsg('You are not authorized to access Admin Panel !');showErrorMsg();", FSite.SignIn(Client, "staff", "staff"));

					// None of them signed in: the main page still sends to the login page.
					Assert.EndsWith("/login/", Client.GetAsync(FSite.BaseUrl + "/").Result.Headers.Location.ToString());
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
			using (HttpClient Client = FSite.NewClient())
			{
				// Before signing in a page sends to /login/.
				HttpResponseMessage Response = Client.GetAsync(FSite.BaseUrl + "/").Result;
				// Any 3xx status counts as the redirect.
				Assert.True((int)Response.StatusCode >= 300 && (int)Response.StatusCode < 400);
				Assert.EndsWith("/login/", Response.Headers.Location.ToString());

				// This sits a minute before now, so the sign-in time only has to be recent.
				DateTime Before = DateTime.Now.AddMinutes(-1);
				Assert.Matches(MainPageScript, FSite.SignIn(Client, "admin", "admin"));

				Assert.True((DateTime)CSiteFixture.Scalar("ChangeableDatas", "SELECT `LastAuthenticationDateTime` FROM `Users` WHERE `ProjectNo` = 303 AND `UserNo` = 1") > Before);
				Assert.True(Convert.ToInt32(CSiteFixture.Scalar("ChangeableDatas", "SELECT COUNT(*) FROM `ActiveUsers` WHERE `ProjectNo` = 303 AND `UserNo` = 1")) > 0);

				// Signed in, the main page no longer sends to /login/.
				Response = Client.GetAsync(FSite.BaseUrl + "/").Result;
				// No Location header means the main page did not redirect.
				Assert.Null(Response.Headers.Location);
			}
		}

		[Fact]
		public void ChangePasswordRefusesWrongOldAndDifferentConfirmationAndStoresTheNewOneHashed()
		{
			CreateUser(9102, "k1change", "old123");
			try
			{
				using (HttpClient Client = FSite.NewClient())
				{
					Assert.Matches(MainPageScript, FSite.SignIn(Client, "k1change", "old123"));
					string Page = FSite.Get(Client, "/changepassword/");
					Assert.Contains("id=\"oldpassword\"", Page);
					Assert.Contains("TORDAZA.axd?file=cp.png\"", Page);

					Assert.Contains("Old Password Wrong !", FSite.CallPageMethod(Client, "/changepassword/", "ChangePassword", "k1change", "nope", "new456", "new456"));
					Assert.Contains("changeErrorMsg('New Password and Verify Password');changeErrorMsg2('Not Same !');", FSite.CallPageMethod(Client, "/changepassword/", "ChangePassword", "k1change", "old123", "new456", "new789"));
					// After both refusals, the stored hash is still that of the old password.
					Assert.Equal(Hash("old123"), CSiteFixture.Scalar("ChangeableDatas", "SELECT `Password` FROM `Users` WHERE `ProjectNo` = 303 AND `UserNo` = 9102"));

					Assert.Contains("Password Changed With Successfully", FSite.CallPageMethod(Client, "/changepassword/", "ChangePassword", "k1change", "old123", "new456", "new456"));
					Assert.Equal(Hash("new456"), CSiteFixture.Scalar("ChangeableDatas", "SELECT `Password` FROM `Users` WHERE `ProjectNo` = 303 AND `UserNo` = 9102"));
				}
				// A new client has an empty cookie jar, so this sign-in relies only on the new
				// password.
				using (HttpClient Client = FSite.NewClient())
					Assert.Matches(MainPageScript, FSite.SignIn(Client, "k1change", "new456"));
			}
			finally
			{
				DeleteUser(9102);
			}
		}

		[Fact]
		public void ChangePasswordWorksForAUserWhoKeepsNoPasswordHistory()
		{
			CreateUser(9103, "k1nohistory", "old123");
			// Setting the count to 0 means no password history is kept, and the change must still
			// succeed.
			CSiteFixture.Scalar("ChangeableDatas", "UPDATE `Users` SET `UnrepeatedPasswordCount` = 0 WHERE `ProjectNo` = 303 AND `UserNo` = 9103");
			try
			{
				using (HttpClient Client = FSite.NewClient())
				{
					Assert.Matches(MainPageScript, FSite.SignIn(Client, "k1nohistory", "old123"));
					Assert.Contains("Password Changed With Successfully", FSite.CallPageMethod(Client, "/changepassword/", "ChangePassword", "k1nohistory", "old123", "new456", "new456"));
					Assert.Equal(Hash("new456"), CSiteFixture.Scalar("ChangeableDatas", "SELECT `Password` FROM `Users` WHERE `ProjectNo` = 303 AND `UserNo` = 9103"));
				}
			}
			finally
			{
				DeleteUser(9103);
			}
		}
	}
}
