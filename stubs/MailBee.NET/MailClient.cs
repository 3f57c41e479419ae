// Stand-in for MailBee.NET (not served here): the part its POP3 and IMAP clients share.
// Only what the callers use; the protocol work is MailKit's.
using System;
using System.IO;
using MailBee.Mime;
using MailBee.Security;
using MailKit;
using MailKit.Security;

namespace MailBee
{
	public abstract class MailClient : IDisposable
	{
		protected readonly MailService Client;

		protected MailClient(MailService client)
		{
			Client = client;
		}

		public SslStartupMode SslMode { get; set; }

		public bool IsConnected
		{
			get { return Client.IsConnected; }
		}

		/// <summary>Connects with the TLS of SslMode; the stand-in always connects before returning.</summary>
		public void Connect(string serverName, int port, bool synchronous = true)
		{
			SecureSocketOptions options = SecureSocketOptions.None;
			if (SslMode == SslStartupMode.OnConnect)
				options = SecureSocketOptions.SslOnConnect;
			else if (SslMode == SslStartupMode.UseStartTls)
				options = SecureSocketOptions.StartTls;

			Client.Connect(serverName, port, options);
		}

		public void Login(string accountName, string password)
		{
			Client.Authenticate(accountName, password);
		}

		/// <summary>Ends the session politely (QUIT/LOGOUT), so deletions are kept.</summary>
		public virtual void Disconnect()
		{
			if (Client.IsConnected)
				Client.Disconnect(true);
		}

		public void Dispose()
		{
			Client.Dispose();
		}

		protected static MailMessage Read(Stream stream)
		{
			using (stream)
			using (MemoryStream memory = new MemoryStream())
			{
				stream.CopyTo(memory);
				return new MailMessage(memory.ToArray());
			}
		}
	}
}
