using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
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

		[Fact]
		public void MainPageShowsTheStaffListOfTheSignedInAdmin()
		{
			using (HttpClient Client = FSite.SignedInAdmin())
			{
				string Page = FSite.Get(Client, "/");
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
			using (HttpClient Client = FSite.SignedInAdmin())
			{
				string Menu = Regex.Match(FSite.Get(Client, "/"), "<div id=\"masterMenu\">(.*?)</div>").Groups[1].Value;
				Assert.Contains("<a href=\"/admin/Part/List/303/10/1/\">Staff</a>", Menu);
				Assert.Contains("<a href=\"/admin/Part/List/303/20/1/\">Departments</a>", Menu);
				Assert.DoesNotContain("/303/30/", Menu);
			}
		}

		[Fact]
		public void ListPagesNeedASignedInUser()
		{
			using (HttpClient Client = FSite.NewClient())
			{
				FSite.Get(Client, DepartmentList, HttpStatusCode.Redirect);
				FSite.Get(Client, "/", HttpStatusCode.Redirect);
			}
		}

		[Fact]
		public void DepartmentListPagesSortsAndFiltersThroughTheGridCallbacks()
		{
			// Eleven departments of this test: with Support and Sales, two pages of ten.
			CSiteFixture.Scalar("ZalraDor", "DELETE FROM `Departments` WHERE `DepartmentID` BETWEEN 9100 AND 9110");
			for (int i = 0; i <= 10; i++)
				CSiteFixture.Scalar("ZalraDor", "INSERT INTO `Departments` (`DepartmentID`, `DepartmentName`, `DisplayType`) VALUES (@p0, @p1, 0)", 9100 + i, "K2 List " + (char)('A' + i));
			try
			{
				using (HttpClient Client = FSite.SignedInAdmin())
				{
					string Page = FSite.Get(Client, DepartmentList);
					Assert.Contains(">Support<", Page);
					Assert.Contains(">Sales<", Page);
					Assert.DoesNotContain(">K2 List K<", Page);
					Assert.Contains("o.GotoPage(1)", Page);
					string State = CSiteFixture.StateOf(Page);

					string Second = FSite.GridCallback(Client, DepartmentList, "PAGERONCLICK|1", State);
					Assert.Contains("id=\"gvGridView\"", Second);
					Assert.DoesNotContain(">Support<", Second);
					Assert.Contains(">K2 List K<", Second);

					// Sorted by name, descending, from the state of page 2: still page 2, Support and Sales first.
					string Sorted = FSite.GridCallback(Client, DepartmentList, "SORT|DepartmentName|DSC", CSiteFixture.StateOf(Second));
					Assert.Contains(">K2 List A<", Sorted);
					Assert.DoesNotContain(">Support<", Sorted);
					string First = FSite.GridCallback(Client, DepartmentList, "PAGERONCLICK|0", CSiteFixture.StateOf(Sorted));
					Assert.True(First.IndexOf(">Support<", StringComparison.Ordinal) < First.IndexOf(">Sales<", StringComparison.Ordinal), First);
					Assert.True(First.IndexOf(">Sales<", StringComparison.Ordinal) < First.IndexOf(">K2 List K<", StringComparison.Ordinal), First);

					// The filter keeps the rows whose name begins with the text, and starts again at page 1.
					string Filtered = FSite.GridCallback(Client, DepartmentList, "APPLYCOLUMNFILTER|DepartmentName|sa", CSiteFixture.StateOf(Second));
					Assert.Contains(">Sales<", Filtered);
					Assert.DoesNotContain(">Support<", Filtered);
					Assert.DoesNotContain(">K2 List", Filtered);
					string Cleared = FSite.GridCallback(Client, DepartmentList, "APPLYCOLUMNFILTER|DepartmentName|", CSiteFixture.StateOf(Filtered));
					Assert.Contains(">Support<", Cleared);
				}
			}
			finally
			{
				CSiteFixture.Scalar("ZalraDor", "DELETE FROM `Departments` WHERE `DepartmentID` BETWEEN 9100 AND 9110");
			}
		}

		[Fact]
		public void NotifyOfAListNotInTheVisitsCacheAnswersTheRedirectToTheList()
		{
			using (HttpClient Opener = FSite.SignedInAdmin())
			using (HttpClient Client = FSite.SignedInAdmin())
			{
				// The list is cached under the session of the visit that opened it; the other visit has no entry for it.
				string ObjectID = CSiteFixture.ObjectIDOf(FSite.Get(Opener, DepartmentList));
				string Answer = FSite.CallPageMethod(Client, DepartmentList, "Notify", ObjectID);
				Assert.Contains("document.location", Answer);
			}
		}

		[Fact]
		public void DepartmentIsDeletedFromTheList()
		{
			CSiteFixture.Scalar("ZalraDor", "DELETE FROM `Departments` WHERE `DepartmentID` = 9120");
			CSiteFixture.Scalar("ZalraDor", "INSERT INTO `Departments` (`DepartmentID`, `DepartmentName`, `DisplayType`) VALUES (9120, 'K2 Delete', 0)");
			try
			{
				using (HttpClient Client = FSite.SignedInAdmin())
				{
					string Page = FSite.Get(Client, DepartmentList);
					Assert.Contains(">K2 Delete<", Page);
					// The toolbar's Delete: DeleteRecord with the focused row's key answers the list without the row.
					string Answer = FSite.CallPageMethod(Client, DepartmentList, "DeleteRecord", CSiteFixture.ObjectIDOf(Page), "9120");
					Assert.Contains(">Support<", Answer);
					Assert.DoesNotContain(">K2 Delete<", Answer);
					Assert.Null(CSiteFixture.Scalar("ZalraDor", "SELECT `DepartmentID` FROM `Departments` WHERE `DepartmentID` = 9120"));
				}
			}
			finally
			{
				CSiteFixture.Scalar("ZalraDor", "DELETE FROM `Departments` WHERE `DepartmentID` = 9120");
			}
		}
	}
}
