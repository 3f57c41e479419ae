// Stand-in for MailBee.NET's Pop3Mail.Pop3 (not served here): the members the callers use,
// messages addressed by their number on the server (from 1); the protocol work is MailKit's.
using MailBee.Mime;
using MailKit.Net.Pop3;

namespace MailBee.Pop3Mail
{
	public class Pop3 : MailClient
	{
		public Pop3() : base(new Pop3Client())
		{
		}

		private Pop3Client Pop3Client
		{
			get { return (Pop3Client)Client; }
		}

		public MailMessageCollection DownloadMessageHeaders()
		{
			MailMessageCollection messages = new MailMessageCollection();
			for (int i = 0; i < Pop3Client.Count; i++)
				messages.Add(Read(Pop3Client.GetStream(i, true)));
			return messages;
		}

		public MailMessage DownloadEntireMessage(int messageIndex)
		{
			return Read(Pop3Client.GetStream(messageIndex - 1));
		}

		/// <summary>Marks the message; the server removes it when the session ends with Disconnect.</summary>
		public void DeleteMessage(int messageIndex)
		{
			Pop3Client.DeleteMessage(messageIndex - 1);
		}
	}
}
