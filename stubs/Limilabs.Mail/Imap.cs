// Stand-in for Limilabs Mail's IMAP client (not served here): the members the callers use,
// messages addressed by UID in INBOX; the protocol work is MailKit's.
using System.Collections.Generic;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;

namespace Limilabs.Client.IMAP
{
	public class Imap : ClientBase
	{
		public Imap() : base(new ImapClient())
		{
		}

		private IMailFolder Inbox
		{
			get { return ((ImapClient)Client).Inbox; }
		}

		public void SelectInbox()
		{
			Inbox.Open(FolderAccess.ReadWrite);
		}

		/// <summary>The UIDs of all messages in the selected INBOX.</summary>
		public List<long> GetAll()
		{
			List<long> uids = new List<long>();
			foreach (UniqueId uid in Inbox.Search(SearchQuery.All))
				uids.Add(uid.Id);
			return uids;
		}

		public string GetMessageByUID(long uid)
		{
			return Read(Inbox.GetStream(new UniqueId((uint)uid)));
		}

		/// <summary>Flags the message deleted and expunges it at once.</summary>
		public void DeleteMessageByUID(long uid)
		{
			UniqueId id = new UniqueId((uint)uid);
			Inbox.AddFlags(id, MessageFlags.Deleted, true);
			Inbox.Expunge(new[] { id });
		}
	}
}
