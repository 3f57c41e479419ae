// Stand-in for MailBee.NET's ImapMail.Imap (not served here): the members the callers use,
// messages addressed by a set of numbers ("1:*", "3", "2,5") or of UIDs; the protocol work is MailKit's.
using System;
using System.Collections.Generic;
using MailBee.Mime;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;

namespace MailBee.ImapMail
{
	public class Imap : MailClient
	{
		private IMailFolder folder;

		public Imap() : base(new ImapClient())
		{
		}

		public void SelectFolder(string folderName)
		{
			folder = ((ImapClient)Client).GetFolder(folderName);
			folder.Open(FolderAccess.ReadWrite);
		}

		public MailMessageCollection DownloadMessageHeaders(string messageIndexSet, bool indexIsUid)
		{
			MailMessageCollection messages = new MailMessageCollection();
			foreach (int index in Indexes(messageIndexSet, indexIsUid))
				messages.Add(Read(folder.GetStream(index, "HEADER")));
			return messages;
		}

		public MailMessage DownloadEntireMessage(int index, bool indexIsUid)
		{
			IList<int> indexes = Indexes(Convert.ToString(index), indexIsUid);
			if (indexes.Count == 0)
				throw new ArgumentOutOfRangeException("index");
			return Read(folder.GetStream(indexes[0]));
		}

		/// <summary>Flags the messages deleted; they are expunged when the folder closes on Disconnect.</summary>
		public void DeleteMessages(string messageIndexSet, bool indexIsUid)
		{
			folder.AddFlags(Indexes(messageIndexSet, indexIsUid), MessageFlags.Deleted, true);
		}

		public override void Disconnect()
		{
			if (folder != null && folder.IsOpen && Client.IsConnected)
				folder.Close(true);
			base.Disconnect();
		}

		/// <summary>The 0-based indexes in the selected folder of the messages in the set (numbers from 1, or UIDs; "*" is the last).</summary>
		private IList<int> Indexes(string messageIndexSet, bool indexIsUid)
		{
			IList<UniqueId> uids = indexIsUid ? folder.Search(SearchQuery.All) : null;
			long last = indexIsUid ? (uids.Count > 0 ? uids[uids.Count - 1].Id : 0L) : folder.Count;
			List<int> indexes = new List<int>();

			foreach (string range in messageIndexSet.Split(','))
			{
				string[] ends = range.Split(':');
				long first = ends[0] == "*" ? last : long.Parse(ends[0]);
				long other = ends.Length < 2 ? first : (ends[1] == "*" ? last : long.Parse(ends[1]));

				for (long n = Math.Min(first, other); n <= Math.Min(Math.Max(first, other), last); n++)
				{
					int index = indexIsUid ? uids.IndexOf(new UniqueId((uint)n)) : (int)n - 1;
					if (index >= 0)
						indexes.Add(index);
				}
			}

			return indexes;
		}
	}
}
