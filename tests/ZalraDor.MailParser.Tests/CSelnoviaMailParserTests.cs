/*
 * Tests CSelnoviaMailParser against the CMailbox inbox, with each test running once for POP3 and
 * once for IMAP. The first test seeds one message and connects after Init. It reads headers only,
 * then the full message at index 1, then deletes it. The second test checks that a wrong password
 * is refused with an error state and message.
 */
using System.Text;
using MailBee.Mime;
using Xunit;
using ZalraDor.Staff.MailParser.Library;

namespace ZalraDor.MailParser.Tests
{
	public class CSelnoviaMailParserTests
	{
		[Theory]
		[InlineData(CMailProtocolType.Pop3)]
		[InlineData(CMailProtocolType.Imap)]
		public void ReadsHeadersAndMessageByIndexThenDeletes(CMailProtocolType protocol)
		{
			string subject = CMailbox.PutOne("Please reset my password.");

			using (CSelnoviaMailParser parser = new CSelnoviaMailParser())
			{
				parser.Init();
				Assert.True(parser.ConnectTo(protocol, CMailbox.Host, CMailbox.Port(protocol), CMailbox.User, CMailbox.Password));

				MailMessageCollection headers = parser.GetMessageHeaders();
				// Exactly one header is expected because PutOne emptied INBOX before appending.
				Assert.Single(headers);
				string header = Encoding.UTF8.GetString(headers[0].GetMessageRawData());
				Assert.Contains("Subject: " + subject, header);
				// The header data must not include the body text.
				Assert.DoesNotContain("Please reset my password.", header);

				// Index 1 is the single message PutOne left.
				CSelnoviaMail mail = parser.GetMessageByIndexOnServer(1);
				Assert.Equal(subject, mail.MailLimiLabs.Subject);
				Assert.Contains("Please reset my password.", mail.MailRawFormat);

				parser.DeleteMessageByIndexOnServer(1);
				parser.Disconnect();
				Assert.False(parser.IsConnected);
			}

			// This is checked on a new IMAP connection after the parser has disconnected and been
			// disposed.
			Assert.Equal(0, CMailbox.Count());
		}

		[Theory]
		[InlineData(CMailProtocolType.Pop3)]
		[InlineData(CMailProtocolType.Imap)]
		public void WrongPasswordIsRefused(CMailProtocolType protocol)
		{
			using (CSelnoviaMailParser parser = new CSelnoviaMailParser())
			{
				parser.Init();
				// Appending "-wrong" guarantees the password does not match.
				Assert.False(parser.ConnectTo(protocol, CMailbox.Host, CMailbox.Port(protocol), CMailbox.User, CMailbox.Password + "-wrong"));
				Assert.True(parser.IsError);
				Assert.Equal("UserName or Password Wrong !", parser.ErrorMsg);
			}
		}
	}
}
