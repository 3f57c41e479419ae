// Stand-in for Limilabs Mail (not served here): the part its POP3 and IMAP clients share.
// Only what the callers use; the protocol work is MailKit's.
using System;
using System.IO;
using System.Text;
using MailKit;
using MailKit.Security;

namespace Limilabs.Client
{
	public abstract class ClientBase : IDisposable
	{
		protected readonly MailService Client;

		protected ClientBase(MailService client)
		{
			Client = client;
		}

		public void Connect(string host, int port)
		{
			Client.Connect(host, port, SecureSocketOptions.None);
		}

		/// <summary>TLS from the first byte (implicit SSL).</summary>
		public void ConnectSSL(string host, int port)
		{
			Client.Connect(host, port, SecureSocketOptions.SslOnConnect);
		}

		/// <summary>Logs in with the strongest mechanism both sides offer.</summary>
		public void UseBestLogin(string user, string password)
		{
			Client.Authenticate(user, password);
		}

		/// <summary>false: ends the session politely (QUIT/LOGOUT, so POP3 deletions are kept); true: drops the line.</summary>
		public void Close(bool force)
		{
			if (Client.IsConnected)
				Client.Disconnect(!force);
		}

		public void Dispose()
		{
			Client.Dispose();
		}

		/// <summary>The raw message text, read as UTF-8.</summary>
		protected static string Read(Stream stream)
		{
			using (stream)
			using (MemoryStream memory = new MemoryStream())
			{
				stream.CopyTo(memory);
				return Encoding.UTF8.GetString(memory.ToArray());
			}
		}
	}
}
