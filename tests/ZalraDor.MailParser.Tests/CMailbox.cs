/*
 * Sets up a test mailbox over IMAP with MailKit. Host, user, password and ports come from
 * environment variables, or from the defaults when a variable is unset. PutOne empties INBOX and
 * appends one message. Count reads how many messages INBOX holds. Both go through Use, which opens
 * a fresh connection for each call, so no connection or state carries over between calls.
 */
using System;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MimeKit;
using Xunit;
using ZalraDor.Staff.MailParser.Library;

// One mailbox serves every test here.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalraDor.MailParser.Tests
{
	/// <summary>The test mailbox on the project's dovecot (scripts/dovecot.sh), reached by the settings in the environment.</summary>
	internal static class CMailbox
	{
		public static readonly string Host = Setting("MAIL_HOST", "127.0.0.1");
		public static readonly string User = Setting("MAIL_USER", "staff");
		public static readonly string Password = Setting("MAIL_PASSWORD", "staff");

		public static int Port(CMailProtocolType protocol)
		{
			// Any protocol other than Imap gets the POP3 port. int.Parse throws if the variable
			// holds text that is not a number.
			return protocol == CMailProtocolType.Imap
				? int.Parse(Setting("MAIL_IMAP_PORT", "10143"))
				: int.Parse(Setting("MAIL_POP3_PORT", "10110"));
		}

		/// <summary>Empties INBOX and puts one message in it; returns its subject.</summary>
		public static string PutOne(string body)
		{
			// The Guid in "N" format has 32 hex digits and no hyphens, so each call gets a subject
			// no earlier message shares.
			string subject = "Ticket " + Guid.NewGuid().ToString("N");
			MimeMessage message = new MimeMessage();
			message.From.Add(new MailboxAddress("Customer", "customer@example.com"));
			message.To.Add(new MailboxAddress("Staff", "staff@example.com"));
			message.Subject = subject;
			message.Body = new TextPart("plain") { Text = body };

			Use(inbox =>
			{
				// Every message is flagged Deleted and then expunged, so afterwards the appended
				// message is the only one in INBOX. An empty folder skips the search.
				if (inbox.Count > 0)
				{
					inbox.AddFlags(inbox.Search(SearchQuery.All), MessageFlags.Deleted, true);
					inbox.Expunge();
				}
				inbox.Append(message);
			});
			return subject;
		}

		public static int Count()
		{
			int count = 0;
			// The lambda runs inside Use before it returns, so count is set by the time it is
			// read.
			Use(inbox => count = inbox.Count);
			return count;
		}

		private static void Use(Action<IMailFolder> action)
		{
			// The timeout is 10000 ms, and the connection uses no TLS. ReadWrite access is what
			// lets PutOne flag and expunge.
			using (ImapClient client = new ImapClient { Timeout = 10000 })
			{
				client.Connect(Host, Port(CMailProtocolType.Imap), MailKit.Security.SecureSocketOptions.None);
				client.Authenticate(User, Password);
				client.Inbox.Open(FolderAccess.ReadWrite);
				action(client.Inbox);
				client.Disconnect(true);
			}
		}

		private static string Setting(string name, string fallback)
		{
			return Environment.GetEnvironmentVariable(name) ?? fallback;
		}
	}
}
