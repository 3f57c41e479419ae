using System;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ZalraDor.Site.Tests
{
	/// <summary>
	/// The part page (/Part/New/, /Part/Edit/, /Part/Copy/: CPartPage) on the department part (303/20, CDepartmentPart)
	/// and the staff part (303/10, CStaffPart), signed in as admin; fields are set and records saved or deleted through
	/// the page methods the page's toolbar posts (SetFieldValue, SaveRecord, DeleteRecord). Records made here are
	/// named "K3 ..." and removed again.
	/// </summary>
	public class PartPageTests : IClassFixture<CSiteFixture>
	{
		private readonly CSiteFixture FSite;

		public PartPageTests(CSiteFixture Site)
		{
			FSite = Site;
		}

		/// <summary>An opened part page: its URL and the object ID its page methods take.</summary>
		private class CPartForm
		{
			public readonly CSiteFixture Site;
			public readonly HttpClient Client;
			public readonly string Path;
			public readonly string Html;
			public readonly string ObjectID;

			public CPartForm(CSiteFixture Site, HttpClient Client, string Path)
			{
				this.Site = Site;
				this.Client = Client;
				this.Path = Path;
				Html = Site.Get(Client, Path);
				ObjectID = CSiteFixture.ObjectIDOf(Html);
			}

			/// <summary>Field FieldNo of the main table's form 1 ("form;parent form;part table;control;field", CProjectWebHelper).</summary>
			public string Set(int FieldNo, string Value)
			{
				return Site.CallPageMethod(Client, Path, "SetFieldValue", ObjectID, "1;0;1;0;" + FieldNo, Value, "");
			}

			public string Save()
			{
				return Site.CallPageMethod(Client, Path, "SaveRecord", ObjectID);
			}

			public string Delete()
			{
				return Site.CallPageMethod(Client, Path, "DeleteRecord", ObjectID);
			}

			/// <summary>The page's refresh after a save (UpdateUpdatePanel: the UpdatePanel page method with PageMethods.callbackUrl).</summary>
			public string Refresh()
			{
				return Site.CallPageMethod(Client, Path, "UpdatePanel", Regex.Match(Html, "PageMethods\\.callbackUrl = '([^']*)'").Groups[1].Value);
			}
		}

		/// <summary>
		/// The ObjectID parameter as the list page's GetShowFormScript adds it in every mode: Base64 of the list's object
		/// ID, itself Base64 of the list URL. No list is in the cache here, so the page loads the part's records itself.
		/// </summary>
		private static string ListObjectID(string PartNo)
		{
			string ListID = Convert.ToBase64String(Encoding.UTF8.GetBytes("/admin/Part/List/303/" + PartNo + "/"));
			return "?ObjectID=" + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(ListID)));
		}

		private static string NewPath(string PartNo)
		{
			return "/Part/New/303/" + PartNo + "/" + ListObjectID(PartNo);
		}

		private static string EditPath(string PartNo, string Key)
		{
			return "/Part/Edit/303/" + PartNo + "/" + Key + "/1/" + ListObjectID(PartNo);
		}

		private static bool Saved(string Answer)
		{
			return Answer.Contains("window.RecordChecked = true");
		}

		[Fact]
		public void DepartmentIsCreatedChangedCopiedAndDeleted()
		{
			string Name = "K3 Dep " + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (HttpClient Client = FSite.SignedInAdmin())
			{
				CPartForm New = new CPartForm(FSite, Client, NewPath("20"));
				Assert.Contains("cntrlDepartmentName", New.Html);
				New.Set(2, Name);
				string Answer = New.Save();
				Assert.True(Saved(Answer), Answer);
				string ID = CSiteFixture.ScalarText("ZalraDor", "SELECT DepartmentID FROM Departments WHERE DepartmentName = @p0", Name);
				Assert.NotEqual("", ID);
				// The refresh restores the part from the cache under the page's object ID: it shows the saved record.
				string Refreshed = New.Refresh();
				Assert.Contains("KeyValue=" + ID + "&", Refreshed);
				// Its toolbar attributes are encoded once, as on the full page (the element tree takes them decoded).
				Assert.DoesNotContain("&amp;#39;", Refreshed);

				CPartForm Edit = new CPartForm(FSite, Client, EditPath("20", ID));
				Edit.Set(2, Name + " changed");
				Answer = Edit.Save();
				Assert.True(Saved(Answer), Answer);
				Assert.Equal(Name + " changed", CSiteFixture.ScalarText("ZalraDor", "SELECT DepartmentName FROM Departments WHERE DepartmentID = @p0", ID));

				CPartForm Copy = new CPartForm(FSite, Client, "/Part/Copy/303/20/" + ID + "/" + ListObjectID("20"));
				Copy.Set(2, Name + " copy");
				Answer = Copy.Save();
				Assert.True(Saved(Answer), Answer);
				string CopyID = CSiteFixture.ScalarText("ZalraDor", "SELECT DepartmentID FROM Departments WHERE DepartmentName = @p0", Name + " copy");
				Assert.NotEqual("", CopyID);
				Assert.NotEqual(ID, CopyID);

				// CDepartmentPart.DeleteRecord: the record goes from the database. (The pages opened from one list share
				// its object ID, so the copy page has taken the edit page's place: the record is opened again.)
				new CPartForm(FSite, Client, EditPath("20", ID)).Delete();
				Assert.Equal("", CSiteFixture.ScalarText("ZalraDor", "SELECT DepartmentID FROM Departments WHERE DepartmentID = @p0", ID));
				new CPartForm(FSite, Client, EditPath("20", CopyID)).Delete();
				Assert.Equal("0", CSiteFixture.ScalarText("ZalraDor", "SELECT COUNT(*) FROM Departments WHERE DepartmentName LIKE @p0", Name + "%"));
			}
		}

		[Fact]
		public void DepartmentWithoutItsRequiredNameIsRefused()
		{
			using (HttpClient Client = FSite.SignedInAdmin())
			{
				CPartForm New = new CPartForm(FSite, Client, NewPath("20"));
				string Answer = New.Save();
				Assert.False(Saved(Answer), Answer);
				Assert.Contains("DepartmentName", Answer);
			}
		}

		[Fact]
		public void StaffMemberWithoutItsRequiredUserNameIsRefused()
		{
			using (HttpClient Client = FSite.SignedInAdmin())
			{
				CPartForm New = new CPartForm(FSite, Client, NewPath("10"));
				New.Set(22, "K3 nameless");
				string Answer = New.Save();
				Assert.False(Saved(Answer), Answer);
				Assert.Contains("UserName", Answer);
				Assert.Equal("0", CSiteFixture.ScalarText("ChangeableDatas", "SELECT COUNT(*) FROM Users WHERE Name = @p0", "K3 nameless"));
			}
		}

		[Fact]
		public void StaffMemberIsCreatedWithItsPasswordHashedChangedAndDeleted()
		{
			string UserNo = (9000 + new Random().Next(900)).ToString();
			string UserName = "K3 user " + UserNo;
			CSiteFixture.Scalar("ChangeableDatas", "DELETE FROM Users WHERE UserName LIKE @p0", "K3 %");
			try
			{
				using (HttpClient Client = FSite.SignedInAdmin())
				{
					CPartForm New = new CPartForm(FSite, Client, NewPath("10"));
					Assert.Contains("cntrlPassword", New.Html);
					New.Set(2, UserNo);
					New.Set(34, UserName);
					New.Set(24, "k3-plain");
					New.Set(36, "k3-plain");
					New.Set(22, "K3");
					New.Set(31, "Staff");
					string Answer = New.Save();
					Assert.True(Saved(Answer), Answer);
					// The staff part's filter gives the new user the project (the form has no ProjectNo editor).
					Assert.Equal("303", CSiteFixture.ScalarText("ChangeableDatas", "SELECT ProjectNo FROM Users WHERE UserName = @p0", UserName));
					string Password = CSiteFixture.ScalarText("ChangeableDatas", "SELECT Password FROM Users WHERE UserName = @p0", UserName);
					Assert.NotEqual("k3-plain", Password);
					Assert.Equal(24, Password.Length);
					Assert.EndsWith("==", Password);

					// Changed again: the stored hash is kept as it is (CStaffPart hashes only a plain password).
					CPartForm Edit = new CPartForm(FSite, Client, EditPath("10", UserNo));
					Edit.Set(22, "K3 changed");
					Answer = Edit.Save();
					Assert.True(Saved(Answer), Answer);
					Assert.Equal("K3 changed " + Password, CSiteFixture.ScalarText("ChangeableDatas", "SELECT CONCAT(Name, ' ', Password) FROM Users WHERE UserNo = @p0", UserNo));

					// CStaffPart.DeleteRecord: another user's account is deleted (its sign-in time cleared first).
					Edit.Delete();
					Assert.Equal("", CSiteFixture.ScalarText("ChangeableDatas", "SELECT UserNo FROM Users WHERE UserNo = @p0", UserNo));
				}
			}
			finally
			{
				CSiteFixture.Scalar("ChangeableDatas", "DELETE FROM Users WHERE UserName LIKE @p0", "K3 %");
			}
		}

		[Fact]
		public void DeletingOnesOwnStaffAccountIsRefused()
		{
			using (HttpClient Client = FSite.SignedInAdmin())
			{
				string AdminNo = CSiteFixture.ScalarText("ChangeableDatas", "SELECT UserNo FROM Users WHERE UserName = @p0", "admin");
				string Answer = new CPartForm(FSite, Client, EditPath("10", AdminNo)).Delete();
				Assert.Contains("You can not delete your own user account.", Answer);
				Assert.Equal(AdminNo, CSiteFixture.ScalarText("ChangeableDatas", "SELECT UserNo FROM Users WHERE UserName = @p0", "admin"));
			}
		}
	}
}
