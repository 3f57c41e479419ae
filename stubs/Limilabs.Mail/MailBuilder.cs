// Stand-in for Limilabs Mail's MailBuilder and IMail (not served here): the members the callers use;
// the MIME parsing is MimeKit's.
using System.IO;
using System.Text;
using MimeKit;

namespace Limilabs.Mail
{
	/// <summary>A parsed message.</summary>
	public interface IMail
	{
		string Subject { get; }
	}

	public class MailBuilder
	{
		/// <summary>Parses the raw message text (UTF-8, as the clients return it).</summary>
		public IMail CreateFromEml(string eml)
		{
			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(eml)))
				return new Mail(MimeMessage.Load(stream));
		}

		private class Mail : IMail
		{
			private readonly MimeMessage message;

			public Mail(MimeMessage message)
			{
				this.message = message;
			}

			public string Subject
			{
				get { return message.Subject; }
			}
		}
	}
}
