using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ZalraDor.Site.Tests
{
	/// <summary>
	/// The record-info form (/Part/RecordInfo/: CRecordInfoPage) as the part page's ShowRecordInfoPage opens it, and the
	/// part settings page (/Part/Settings/: CPartSettingsPage) on the department part (303/20), signed in as admin, and the
	/// grid layout of the department list (/Part/List/: CAdminPartRecordListPage) saved for him in GridSettings.
	/// Records made here are named "K4 ..." and removed again.
	/// </summary>
	public class RecordInfoAndSettingsTests : IClassFixture<CSiteFixture>
	{
		private const string DepartmentList = "/Part/List/303/20/1/";
		private readonly CSiteFixture FSite;
		private HttpClient FClient;

		public RecordInfoAndSettingsTests(CSiteFixture Site)
		{
			FSite = Site;
			FClient = Site.SignedInAdmin();
		}

		[Fact]
		public void RecordInfoOpensForTheRecordOfThePartPage()
		{
			string Name = "K4 Dep " + Guid.NewGuid().ToString("N").Substring(0, 8);
			string ID = null;
			try
			{
				CSiteFixture.Scalar("ZalraDor", "INSERT INTO Departments (DepartmentName) VALUES (@p0)", Name);
				ID = CSiteFixture.ScalarText("ZalraDor", "SELECT DepartmentID FROM Departments WHERE DepartmentName = @p0", Name);
				string Path = "/Part/Edit/303/20/" + ID + "/1/?ObjectID=" + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes("K4")));
				string ObjectID = CSiteFixture.ObjectIDOf(FSite.Get(FClient, Path));

				// CPartPage.ShowRecordInfoPage answers the script that opens the form in a modal window.
				string Script = FSite.CallPageMethod(FClient, Path, "ShowRecordInfoPage", ObjectID, "1", ID);
				Match Url = Regex.Match(Script, "PageMethods\\.openModalWindow\\('([^']*)'");
				Assert.True(Url.Success, Script);
				Assert.Contains("/Part/RecordInfo/", Url.Groups[1].Value);

				// Departments has no RowID/RowAdd.../RowEdit... fields: the form shows the record's key as its no.
				string Info = FSite.Get(FClient, Url.Groups[1].Value);
				Assert.Contains("Record No", Info);
				Assert.Contains(">" + ID + "<", Info);
				Assert.DoesNotContain("Record not found", Info);
			}
			finally
			{
				CSiteFixture.Scalar("ZalraDor", "DELETE FROM Departments WHERE DepartmentName LIKE 'K4 %'");
			}
		}

		[Fact]
		public void RecordInfoOfAnUnknownObjectSaysRecordNotFound()
		{
			Assert.Contains("Record not found", FSite.Get(FClient, "/Part/RecordInfo/?ObjectID=none&PartTableNo=1&KeyValue=1"));
			Assert.Contains("Record not found", FSite.Get(FClient, "/Part/RecordInfo/"));
		}

		/// <summary>
		/// The settings page edits the part's first record in its form: a value saved there is in the database and the
		/// next visit opens the record with it.
		/// </summary>
		[Fact]
		public void SettingsPageSavesThePartsRecordAndShowsItOnTheNextVisit()
		{
			const string Path = "/Part/Settings/303/20/";
			const string DisplayType = "1;0;1;0;3";
			object ID = CSiteFixture.Scalar("ZalraDor", "SELECT MIN(DepartmentID) FROM Departments");
			object Before = CSiteFixture.Scalar("ZalraDor", "SELECT DisplayType FROM Departments WHERE DepartmentID = @p0", ID);
			string Value = Convert.ToString(Before) == "3" ? "2" : "3";
			try
			{
				string ObjectID = CSiteFixture.ObjectIDOf(FSite.Get(FClient, Path));
				FSite.CallPageMethod(FClient, Path, "SetFieldValue", ObjectID, DisplayType, Value, "");
				string Answer = FSite.CallPageMethod(FClient, Path, "SaveRecord", ObjectID);
				Assert.True(Answer.Contains("window.RecordChecked = true"), Answer);
				Assert.Equal(Value, CSiteFixture.ScalarText("ZalraDor", "SELECT DisplayType FROM Departments WHERE DepartmentID = @p0", ID));

				ObjectID = CSiteFixture.ObjectIDOf(FSite.Get(FClient, Path));
				Assert.Contains(Value, FSite.CallPageMethod(FClient, Path, "GetFieldValue", ObjectID, DisplayType));
			}
			finally
			{
				CSiteFixture.Scalar("ZalraDor", "UPDATE Departments SET DisplayType = @p0 WHERE DepartmentID = @p1", Before, ID);
			}
		}

		[Fact]
		public void SettingsPageOfAnUnknownPartIsNotFound()
		{
			Assert.DoesNotContain("PageMethods.objectID", FSite.Get(FClient, "/Part/Settings/303/999/", HttpStatusCode.NotFound));
		}

		/// <summary>The department list sorted by name through its grid's callback (as MainPageAndListTests posts it); gives the list page.</summary>
		private string SortDepartmentsByName()
		{
			string Page = FSite.Get(FClient, DepartmentList);
			FSite.GridCallback(FClient, DepartmentList, "SORT|DepartmentName|ASC", CSiteFixture.StateOf(Page));
			return Page;
		}

		private static string SavedLayout()
		{
			return CSiteFixture.ScalarText("ChangeableDatas", "SELECT Settings FROM GridSettings WHERE UserNo = 1 AND Url LIKE @p0", "%" + DepartmentList);
		}

		/// <summary>The sort of a grid callback is stored for the admin, and the list of his next visit is sorted so.</summary>
		[Fact]
		public void GridLayoutIsSavedForTheUserAndUsedOnHisNextVisit()
		{
			try
			{
				SortDepartmentsByName();
				Assert.Contains("DepartmentName:1:-1:1:", SavedLayout());
				FClient = FSite.SignedInAdmin();
				// By key (the default) Support comes before Sales.
				string List = FSite.Get(FClient, DepartmentList);
				Assert.True(List.IndexOf(">Sales<", StringComparison.Ordinal) < List.IndexOf(">Support<", StringComparison.Ordinal), List);
			}
			finally
			{
				CSiteFixture.Scalar("ChangeableDatas", "DELETE FROM GridSettings WHERE UserNo = 1");
			}
		}

		[Fact]
		public void ResetGridLayoutShowsTheDefaultLayoutAndDeletesTheSavedOne()
		{
			try
			{
				string Page = SortDepartmentsByName();
				Assert.NotEqual("", SavedLayout());
				string Reset = FSite.CallPageMethod(FClient, DepartmentList, "ResetGridLayout", CSiteFixture.ObjectIDOf(Page));
				Assert.True(Reset.IndexOf(">Support<", StringComparison.Ordinal) < Reset.IndexOf(">Sales<", StringComparison.Ordinal), Reset);
				Assert.Equal("", SavedLayout());
			}
			finally
			{
				CSiteFixture.Scalar("ChangeableDatas", "DELETE FROM GridSettings WHERE UserNo = 1");
			}
		}
	}
}
