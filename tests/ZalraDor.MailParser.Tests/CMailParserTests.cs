/*
 * Tests a mail client that reads over POP3 or IMAP from a test mailbox filled by CMailbox. A
 * message is listed by UID, fetched header-only and then whole, and deleted. Failed logins are
 * checked for a wrong password and for a port with no server, and both report the same error
 * message.
 */
using System.Collections.Generic;
using Xunit;
using ZalraDor.Staff.MailParser.Library;

namespace ZalraDor.MailParser.Tests
{
	public class CMailParserTests
	{
		[Theory]
		[InlineData(CMailProtocolType.Pop3)]
		[InlineData(CMailProtocolType.Imap)]
		public void ReadsHeaderAndMessageByUIdThenDeletes(CMailProtocolType protocol)
		{
			// PutOne returns the subject it gave the message, which both fetches are matched
			// against.
			string subject = CMailbox.PutOne("Printer on floor 3 is broken.");

			using (CMailParser parser = new CMailParser())
			{
				parser.Init();
				Assert.True(parser.ConnectTo(protocol, CMailbox.Host, CMailbox.Port(protocol), CMailbox.User, CMailbox.Password));

				List<string> uids = parser.GetMessageUIdList();
				Assert.Single(uids);

				CMail header = parser.GetMessageHeaderByUId(uids[0]);
				Assert.Equal(subject, header.Mail.Subject);
				// Only for POP3 does the test check that the header fetch leaves the body out.
				if (protocol == CMailProtocolType.Pop3)
					Assert.DoesNotContain("Printer on floor 3", header.MailRawFormat);

				CMail whole = parser.GetMessageByUId(uids[0]);
				Assert.Equal(subject, whole.Mail.Subject);
				Assert.Contains("Printer on floor 3 is broken.", whole.MailRawFormat);

				parser.DeleteMessageById(uids[0]);
				parser.Disconnect();
			}

			// The count is taken after disconnecting, when POP3 deletions take effect.
			Assert.Equal(0, CMailbox.Count());
		}

		[Theory]
		[InlineData(CMailProtocolType.Pop3)]
		[InlineData(CMailProtocolType.Imap)]
		public void WrongPasswordIsRefused(CMailProtocolType protocol)
		{
			using (CMailParser parser = new CMailParser())
			{
				parser.Init();
				Assert.False(parser.ConnectTo(protocol, CMailbox.Host, CMailbox.Port(protocol), CMailbox.User, CMailbox.Password + "-wrong"));
				// With a wrong password the connection stays open and only the login fails.
				Assert.True(parser.IsConnected);
				Assert.False(parser.IsLogin);
				Assert.Equal("UserName or Password Wrong !", parser.ErrorMsg);
			}
		}

		[Fact]
		public void NoServerEndsWithTheLoginMessage()
		{
			using (CMailParser parser = new CMailParser())
			{
				parser.Init();
				// With no server on the port, the connection itself fails, yet ErrorMsg still
				// carries the login message.
				Assert.False(parser.ConnectTo(CMailProtocolType.Pop3, CMailbox.Host, 1, CMailbox.User, CMailbox.Password));
				Assert.False(parser.IsConnected);
				Assert.True(parser.IsError);
				Assert.Equal("UserName or Password Wrong !", parser.ErrorMsg);
			}
		}
	}
}
