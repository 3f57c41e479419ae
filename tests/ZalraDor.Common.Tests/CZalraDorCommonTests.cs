/*
 * Tests CZalraDorCommon against the project 303 data that the shared CZalraDorDatabase fixture
 * builds once for the class. xUnit makes a new instance of this class for each test, so the
 * constructor puts a request on the thread before every test. Each test changes or reads the
 * ZalraDor database through FDatabase.Execute and FDatabase.Adapter, then checks the library's
 * answers against the seeded rows. Several lookups fill static lists on CZalraDorCommon, so a test
 * calls the matching Load method before it reads that list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Framework.Project.Info.Security;
using ZalraDor.Common.Library;
using ZalraDor.Staff.MailParser.Library;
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
			// Runs per test, since the thread that runs a test can differ from the fixture's.
			FDatabase.EnterRequest();
		}

		[Fact]
		public void NewTicketNumberIsRandomOrSequentialAndNotTakenYet()
		{
			// Random (the seed's setting): three capitals, a dash, six digits.
			FDatabase.Execute("UPDATE TicketSettings SET TicketIdType = 1");
			// TicketIdType 1 selects the random format matched below.
			string Random = CZalraDorCommon.GetNewTicketNo();
			Assert.Matches(new Regex("^[A-Z]{3}-[0-9]{6}$"), Random);
			// A fresh random number is not yet in Tickets; once inserted it is found.
			Assert.False(CZalraDorCommon.ExistNewTicketNo(FDatabase.Adapter, Random));
			FDatabase.Execute("INSERT INTO Tickets (TicketId) VALUES (@p0)", Random);
			Assert.True(CZalraDorCommon.ExistNewTicketNo(FDatabase.Adapter, Random));
			Assert.NotEqual(Random, CZalraDorCommon.GetNewTicketNo());

			// Sequential: one past the highest ticket's internal number, moving on once that one is taken.
			FDatabase.Execute("UPDATE TicketSettings SET TicketIdType = 0");
			// Read after the random ticket above is stored, so Max already counts it.
			int Max = CZalraDorCommon.GetMaxTicketIntId(FDatabase.Adapter);
			string Next = CZalraDorCommon.GetNewTicketNo();
			// Sequential numbers are plain decimal text, e.g. Max 5 gives "6".
			Assert.Equal((Max + 1).ToString(), Next);
			FDatabase.Execute("INSERT INTO Tickets (TicketId) VALUES (@p0)", Next);
			// With "6" stored the next is "7".
			Assert.Equal((Max + 2).ToString(), CZalraDorCommon.GetNewTicketNo());
			// A number past the highest internal one that some ticket holds already is passed over.
			FDatabase.Execute("INSERT INTO Tickets (TicketId) VALUES (@p0)", (Max + 3).ToString());
			// Continuing the trace, "8" is inserted by hand, so "8" is skipped and "9" comes back.
			Assert.Equal((Max + 4).ToString(), CZalraDorCommon.GetNewTicketNo());
		}

		[Fact]
		public void RegisteredUserIsCreatedAndAuthenticatedByEMailAndPassword()
		{
			// Ids are positive; ExistUserEmailAddress gives that id back for the address and 0 for
			// an unknown one.
			int UserId = CZalraDorCommon.CreateUser(FDatabase.Adapter, "Test User", "user@zalrador.test", "secret");
			Assert.True(UserId > 0);
			Assert.Equal(UserId, CZalraDorCommon.ExistUserEmailAddress(FDatabase.Adapter, "user@zalrador.test"));
			Assert.Equal(0, CZalraDorCommon.ExistUserEmailAddress(FDatabase.Adapter, "nobody@zalrador.test"));

			string FullName;
			// The false flag is passed the same way in every call here.
			Assert.True(CZalraDorCommon.RegisteredUserAuthenticate(FDatabase.Adapter, "user@zalrador.test", "secret", false, out FullName));
			Assert.Equal("Test User", FullName);
			Assert.False(CZalraDorCommon.RegisteredUserAuthenticate(FDatabase.Adapter, "user@zalrador.test", "wrong", false, out FullName));
			// A failed sign-in still sets the out name, to the empty string.
			Assert.Equal("", FullName);

			// Without a password and a name: twelve generated small letters, and the e-mail address as the name.
			int Other = CZalraDorCommon.CreateUser(FDatabase.Adapter, "", "other@zalrador.test");
			// This overload takes no password, so the generated one is read back from the database
			// and used to sign in.
			Assert.NotEqual(UserId, Other);
			string Generated = CZalraDorCommon.GetUserPassword(FDatabase.Adapter, "other@zalrador.test");
			Assert.Matches(new Regex("^[a-z]{12}$"), Generated);
			Assert.True(CZalraDorCommon.RegisteredUserAuthenticate(FDatabase.Adapter, "other@zalrador.test", Generated, false, out FullName));
			Assert.Equal("other@zalrador.test", FullName);
		}

		[Fact]
		public void DepartmentsAndSettingsAreLoaded()
		{
			// LoadDepartment both returns the departments and fills DepartmentList, which the next
			// line reads.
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

		[Fact]
		public void TicketStatusesPrioritiesAndTypesAreListedAllOrOnlyThePublicOnes()
		{
			// Without the flag every status is listed, including the department-only "Sales
			// review".
			Assert.Equal(new[] { "Open", "Pending", "Closed", "Sales review" }, CZalraDorCommon.LoadTicketStatus(FDatabase.Adapter).Select(S => S.Title).ToArray());
			// A status of one department only names its department.
			Assert.Equal("Sales", CZalraDorCommon.StatusList[3].DepartmentName);
			// The true flag keeps only the public statuses, as it does for priorities below.
			Assert.Equal(new[] { "Open", "Pending", "Closed" }, CZalraDorCommon.LoadTicketStatus(FDatabase.Adapter, true).Select(S => S.Title).ToArray());
			Assert.Equal(CZalraDorStatusType.closed, CZalraDorCommon.GetTicketStatusType(FDatabase.Adapter, 3));
			// The pending status type maps to status id 2 in the seed.
			Assert.Equal(2, CZalraDorCommon.GetTicketStatusIdByStatusType(FDatabase.Adapter, (int)CZalraDorStatusType.pending));

			Assert.Equal(new[] { "Low", "Normal", "Urgent" }, CZalraDorCommon.LoadTicketPriority(FDatabase.Adapter).Select(P => P.Name).ToArray());
			Assert.Equal(new[] { "Low", "Normal" }, CZalraDorCommon.LoadTicketPriority(FDatabase.Adapter, true).Select(P => P.Name).ToArray());
			Assert.Equal(new[] { "Question", "Problem" }, CZalraDorCommon.LoadTicketType(FDatabase.Adapter).Select(T => T.Name).ToArray());
		}

		[Fact]
		public void MailQueueIsFoundByItsAddressBesideTheSmtpSettingsAndTheParserLock()
		{
			// GetMailQueueItem searches the list this call loads, so it must come first; an
			// unknown address gives null.
			CZalraDorCommon.LoadEMailQueue(FDatabase.Adapter);
			CZalraDorEMailQueue Sales = CZalraDorCommon.GetMailQueueItem("sales@localhost");
			Assert.NotNull(Sales);
			Assert.Equal(CMailProtocolType.Imap, Sales.ProtocolType);
			Assert.Equal(2, Sales.DepartmentID);
			Assert.Null(CZalraDorCommon.GetMailQueueItem("nobody@localhost"));
			CZalraDorMailQueueResult Support = CZalraDorCommon.GetMailQueueInfo(FDatabase.Adapter, 1);
			// Default status, priority and ticket type of mail queue 1.
			Assert.Equal(new[] { 1, 2, 1 }, new[] { Support.StatusId, Support.PriorityId, Support.TicketTypeId });

			CSmtpSettings Smtp = CZalraDorCommon.GetSmtpSettings(FDatabase.Adapter);
			Assert.Equal("127.0.0.1", Smtp.SmtpServer);
			Assert.True(Smtp.Authentication);

			// The parser lock starts released in the seed.
			Assert.False(CZalraDorCommon.IsParserWorking(FDatabase.Adapter));
			Assert.True(CZalraDorCommon.ParserChangeLock(FDatabase.Adapter, true));
			Assert.True(CZalraDorCommon.IsParserWorking(FDatabase.Adapter));
			// Releasing the lock again leaves it free for later tests.
			CZalraDorCommon.ParserChangeLock(FDatabase.Adapter, false);
			Assert.False(CZalraDorCommon.IsParserWorking(FDatabase.Adapter));
		}

		[Fact]
		public void MessageThreadAndResponseLookupsFindTheTicketsResponses()
		{
			// ExistMessageIDs sets each value in place, true when the Message-ID is stored and
			// false otherwise.
			Dictionary<string, bool> MessageIDs = new Dictionary<string, bool> { { "<first@example.com>", false }, { "<unknown@example.com>", false } };
			CZalraDorCommon.ExistMessageIDs(FDatabase.Adapter, MessageIDs);
			Assert.True(MessageIDs["<first@example.com>"]);
			Assert.False(MessageIDs["<unknown@example.com>"]);
			Assert.False(CZalraDorCommon.IsExistMessageId(FDatabase.Adapter, "<unknown@example.com>"));

			int TicketIntId, TicketResponseId;
			// The out values are the ticket's internal id and the response id matched.
			Assert.True(CZalraDorCommon.IsExistMessageId(FDatabase.Adapter, "<second@example.com>", out TicketIntId, out TicketResponseId));
			Assert.Equal(new[] { 1, 2 }, new[] { TicketIntId, TicketResponseId });
			Assert.True(CZalraDorCommon.IsExistThreadIndex(FDatabase.Adapter, "AdQ1", out TicketIntId, out TicketResponseId));
			Assert.Equal(new[] { 1, 1 }, new[] { TicketIntId, TicketResponseId });
			// The content and subject hash codes are seed values of response 1.
			Assert.True(CZalraDorCommon.IsExistContentAndSubjectHashCode(FDatabase.Adapter, "customer@example.com", 2001, 1001, out TicketIntId, out TicketResponseId));
			Assert.Equal(1, TicketResponseId);
			// Of the address's responses with the subject, the newest.
			Assert.True(CZalraDorCommon.IsExistSubjectHashCodeAndMailAddress(FDatabase.Adapter, "customer@example.com", 1001, out TicketIntId, out TicketResponseId));
			// The subject-only match picks response 2 over response 1, both from the same address.
			Assert.Equal(2, TicketResponseId);
			Assert.True(CZalraDorCommon.IsExistTicketResponse(FDatabase.Adapter, 1, 2));
			Assert.False(CZalraDorCommon.IsExistTicketResponse(FDatabase.Adapter, 1, 3));
			// Ticket 1 has a recipient list only on response 1.
			Assert.True(CZalraDorCommon.IsExistTicketRecipientList(FDatabase.Adapter, 1, 1));
			Assert.False(CZalraDorCommon.IsExistTicketRecipientList(FDatabase.Adapter, 1, 2));
			Assert.Equal(2, CZalraDorCommon.GetMaxTicketProcessID(FDatabase.Adapter));
			// Attachment 1's content is read as bytes and compared as UTF-8 text.
			Assert.Equal("attached text", Encoding.UTF8.GetString(CZalraDorCommon.GetAttachmentFileContent(1)));
		}

		[Fact]
		public void OnlyPublishedArticlesNewsAndDownloadsAreListed()
		{
			// Each Load call here fills a static list that the next lines read.
			CZalraDorCommon.LoadKnowledgeBaseList(FDatabase.Adapter);
			Assert.Equal(new[] { "How do I sign in?" }, CZalraDorCommon.TicketKnowledgeBaseList.Select(A => A.ArticleSubject).ToArray());
			// Each listed article carries its category's title.
			Assert.Equal("Accounts", CZalraDorCommon.TicketKnowledgeBaseList[0].CategoryTitle);
			// Neither the draft nor the news released later.
			CZalraDorCommon.LoadNewsList(FDatabase.Adapter);
			Assert.Equal(new[] { "Help desk opened" }, CZalraDorCommon.TicketNewsList.Select(N => N.NewsSubject).ToArray());
			CZalraDorCommon.LoadDownloadList(FDatabase.Adapter);
			Assert.Equal(new[] { "guide.pdf" }, CZalraDorCommon.TicketDownloadList.Select(D => D.FileName).ToArray());
		}

		[Fact]
		public void SignedInUsersDepartmentsTheProjectsUsersAndTheActiveOnesAreLoaded()
		{
			// Signing in is needed for the user-dependent lookups below.
			Assert.Equal(CAuthenticationResult.Successfull, FDatabase.Adapter.Authenticate("admin", "admin").Result);
			try
			{
				// Only the departments of the signed-in admin come back.
				Assert.Equal(new[] { "Support" }, CZalraDorCommon.LoadUserDepartment(FDatabase.Adapter).Select(D => D.Name).ToArray());
				CZalraDorCommon.LoadTicketUser(FDatabase.Adapter);
				// The ticket user list holds the project's users, the admin and the staff user.
				Assert.Equal(new[] { "Admin User", "Staff User" }, CZalraDorCommon.TicketUserList.Select(U => U.Name).ToArray());
				CZalraDorCommon.LoadTicketActiveUser(FDatabase.Adapter);
				// Single also checks that the signed-in admin is the one and only active user.
				Assert.Equal("Admin User", CZalraDorCommon.TicketActiveUser.Single().Name);
			}
			finally
			{
				// Signed in, the admin's group may not use the registered users part (db/zalrador-site.changeable-datas.sql).
				FDatabase.Adapter.LogOut(false);
			}
		}
	}
}
