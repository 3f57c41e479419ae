using System.Linq;
using System.Text.RegularExpressions;
using ZalraDor.Common.Library;
using Xunit;

namespace ZalraDor.Common.Tests
{
	/// <summary>
	/// CZalraDorCommon on project 303 in MariaDB (db/zalrador-site*.sql).
	/// </summary>
	public class CZalraDorCommonTests : IClassFixture<CZalraDorDatabase>
	{
		private readonly CZalraDorDatabase FDatabase;

		public CZalraDorCommonTests(CZalraDorDatabase Database)
		{
			FDatabase = Database;
			FDatabase.EnterRequest();
		}

		[Fact]
		public void NewTicketNumberIsRandomOrSequentialAndNotTakenYet()
		{
			// Random (the seed's setting): three capitals, a dash, six digits.
			FDatabase.Execute("UPDATE TicketSettings SET TicketIdType = 1");
			string Random = CZalraDorCommon.GetNewTicketNo();
			Assert.Matches(new Regex("^[A-Z]{3}-[0-9]{6}$"), Random);
			Assert.False(CZalraDorCommon.ExistNewTicketNo(FDatabase.Adapter, Random));
			FDatabase.Execute("INSERT INTO Tickets (TicketId) VALUES ('" + Random + "')");
			Assert.True(CZalraDorCommon.ExistNewTicketNo(FDatabase.Adapter, Random));
			Assert.NotEqual(Random, CZalraDorCommon.GetNewTicketNo());

			// Sequential: one past the highest ticket's internal number, moving on once that one is taken.
			FDatabase.Execute("UPDATE TicketSettings SET TicketIdType = 0");
			int Max = CZalraDorCommon.GetMaxTicketIntId(FDatabase.Adapter);
			string Next = CZalraDorCommon.GetNewTicketNo();
			Assert.Equal((Max + 1).ToString(), Next);
			FDatabase.Execute("INSERT INTO Tickets (TicketId) VALUES ('" + Next + "')");
			Assert.Equal((Max + 2).ToString(), CZalraDorCommon.GetNewTicketNo());
		}

		[Fact]
		public void RegisteredUserIsCreatedAndAuthenticatedByEMailAndPassword()
		{
			int UserId = CZalraDorCommon.CreateUser(FDatabase.Adapter, "Test User", "user@zalrador.test", "secret");
			Assert.True(UserId > 0);
			Assert.Equal(UserId, CZalraDorCommon.ExistUserEmailAddress(FDatabase.Adapter, "user@zalrador.test"));
			Assert.Equal(0, CZalraDorCommon.ExistUserEmailAddress(FDatabase.Adapter, "nobody@zalrador.test"));

			string FullName;
			Assert.True(CZalraDorCommon.RegisteredUserAuthenticate(FDatabase.Adapter, "user@zalrador.test", "secret", false, out FullName));
			Assert.Equal("Test User", FullName);
			Assert.False(CZalraDorCommon.RegisteredUserAuthenticate(FDatabase.Adapter, "user@zalrador.test", "wrong", false, out FullName));
			Assert.Equal("", FullName);

			// Without a password and a name: five generated small letters, and the e-mail address as the name.
			int Other = CZalraDorCommon.CreateUser(FDatabase.Adapter, "", "other@zalrador.test");
			Assert.NotEqual(UserId, Other);
			string Generated = CZalraDorCommon.GetUserPassword(FDatabase.Adapter, "other@zalrador.test");
			Assert.Matches(new Regex("^[a-z]{5}$"), Generated);
			Assert.True(CZalraDorCommon.RegisteredUserAuthenticate(FDatabase.Adapter, "other@zalrador.test", Generated, false, out FullName));
			Assert.Equal("other@zalrador.test", FullName);
		}

		[Fact]
		public void DepartmentsAndSettingsAreLoaded()
		{
			Assert.Equal(new[] { "Support", "Sales" }, CZalraDorCommon.LoadDepartment(FDatabase.Adapter).Select(D => D.Name).ToArray());
			Assert.Equal(new[] { 1, 2 }, CZalraDorCommon.DepartmentList.Select(D => D.Id).ToArray());
			Assert.Equal("Sales", CZalraDorCommon.GetDepartmentName(FDatabase.Adapter, 2));

			CZalraDorSettings Settings = CZalraDorCommon.GetTicketSettings(FDatabase.Adapter);
			Assert.Equal(48, Settings.OverdueHours);
			Assert.True(Settings.LeaveACopyOnServer);
			Assert.Equal(7, Settings.RemoveFromServerAfterXday);

			CZalraDorCompanySettings Company = CZalraDorCommon.GetCompanySettings(FDatabase.Adapter);
			Assert.Equal("ZalraDor", Company.CompanyName);
			Assert.Equal("support@localhost", Company.EMailAddress);
			Assert.False(Company.HideZalraDorLogo);
		}
	}
}
