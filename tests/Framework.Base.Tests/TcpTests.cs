/*
 * Runs CTcpClient and CTcpServer over loopback: one helper returns what the server's OnReceive
 * handler got from the client, another reads the client's first four sent bytes through a plain
 * socket. Tests cover plain and secure round trips, the send counter's wrap, and the caller's
 * buffer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Framework.Net.Tcp;
using Xunit;

namespace Framework.Base.Tests
{
	public class TcpTests
	{
		private static string SendOneMessage(bool Secure, string Message)
		{
			// Binding port 0 lets the system pick a free port, which is read and then released for
			// the server.
			TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
			Probe.Start();
			int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
			Probe.Stop();
			string Received = null;
			// Done lets the test wait, up to ten seconds, for the handler to set Received instead
			// of reading it too soon.
			ManualResetEvent Done = new ManualResetEvent(false);
			using (CTcpServer Server = new CTcpServer { Address = "127.0.0.1", Port = Port, Secure = Secure })
			using (CTcpClient Client = new CTcpClient { Address = "127.0.0.1", Port = Port, Secure = Secure })
			{
				Server.OnReceive += (sender, Data, Size) => { Received = Encoding.UTF8.GetString(Data, 0, Size); Done.Set(); };
				Server.Open();
				Client.Open();
				Client.Send(Encoding.UTF8.GetBytes(Message));
				Assert.True(Done.WaitOne(TimeSpan.FromSeconds(10)), "no message arrived");
				Client.Close();
				Server.Close();
			}
			return Received;
		}

		[Fact]
		public void ClientMessageReachesServer()
		{
			Assert.Equal("merhaba", SendOneMessage(false, "merhaba"));
		}

		[Fact]
		public void SecureMessageIsDecodedByServer()
		{
			// Longer than the key table, so the key position wraps around on both ends.
			Assert.Equal("şifreli mesaj 0123456789", SendOneMessage(true, "şifreli mesaj 0123456789"));
		}

		private static byte[] SecureBytesOnTheWire(params string[] Parts)
		{
			TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
			Listener.Start();
			try
			{
				using (CTcpClient Client = new CTcpClient { Address = "127.0.0.1", Port = ((IPEndPoint)Listener.LocalEndpoint).Port, Secure = true })
				{
					Client.Open();
					Socket Peer = Listener.AcceptSocket();
					// As after 4 GiB sent, where the key position is brought back down.
					Client.SentBytes = UInt32.MaxValue - 1;
					foreach (string Part in Parts)
						Client.Send(Encoding.ASCII.GetBytes(Part));
					byte[] Result = new byte[4];
					Peer.ReceiveTimeout = 10000;
					// Receive may return fewer bytes than asked, so it loops until all four
					// arrive; the timeout makes a missing byte fail rather than hang.
					for (int Read = 0; Read < Result.Length; )
						Read += Peer.Receive(Result, Read, Result.Length - Read, SocketFlags.None);
					Client.Close();
					Peer.Close();
					return Result;
				}
			}
			finally
			{
				Listener.Stop();
			}
		}

		[Fact]
		public void SecureBytesPastFourGigabytesDoNotDependOnHowTheDataIsSplit()
		{
			Assert.Equal(SecureBytesOnTheWire("abcd"), SecureBytesOnTheWire("ab", "cd"));
		}

		[Fact]
		public void SecureSendLeavesTheCallersDataAsItWas()
		{
			byte[] Data = Encoding.UTF8.GetBytes("merhaba");
			// The client is never opened; the test needs Send to return and leave the array as it
			// was.
			using (CTcpClient Client = new CTcpClient { Secure = true })
				Client.Send(Data);
			Assert.Equal("merhaba", Encoding.UTF8.GetString(Data));
		}
	}
}
