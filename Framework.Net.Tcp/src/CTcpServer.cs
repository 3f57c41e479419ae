/*
 * Accepts TCP connections and wraps each accepted socket in a CTcpClient that shares the server's
 * Secure flag and key table. Open binds and listens, then keeps one asynchronous accept pending,
 * and each accept callback re-arms it. Each client's events route back through the server, which
 * keeps Clients in step and re-raises them with the client as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using Framework.Utils;


namespace Framework.Net.Tcp
{
	[ToolboxBitmap(typeof(CTcpServer), "TcpServer.bmp")]
	public class CTcpServer : CTcpSocket
	{
		/// <summary>
		/// Changed only under a lock on itself, since connect and disconnect callbacks can arrive
		/// from asynchronous accept completions.
		/// </summary>
		private List<CTcpClient> FClients = new List<CTcpClient>();

		private AsyncCallback OnClientConnectCallback;

		#region Properties
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public List<CTcpClient> Clients {
			get { return this.FClients; }
		}
		#endregion

		public event EventHandler OnClientConnect;
		public event EventHandler OnClientDisconnect;

		public CTcpServer()
		{
			this.OnClientConnectCallback = new AsyncCallback(this.OnClientConnect_);
		}

		private void OnClientConnect_(object sender, EventArgs e)
		{
			lock (this.FClients)
				this.Clients.Add(sender as CTcpClient);
			if (this.OnClientConnect != null)
				this.OnClientConnect(sender, e);
		}

		/// <summary>
		/// Raises the event before removing the client, so handlers still find the client in
		/// Clients.
		/// </summary>
		private void OnClientDisconnect_(object sender, EventArgs e)
		{
			if (this.OnClientDisconnect != null)
				this.OnClientDisconnect(sender, e);
			lock (this.FClients)
				this.Clients.Remove(sender as CTcpClient);
		}

		private void OnReceive_(object sender, byte[] Data, int Size)
		{
			if (this.OnReceiveEvent != null)
				this.OnReceiveEvent(sender, Data, Size);
		}

		private void OnSend_(object sender, byte[] Data, int Size)
		{
			if (this.OnSendEvent != null)
				this.OnSendEvent(sender, Data, Size);
		}

		private void OnException_(object sender, CExceptionEventArgs e)
		{
			if (this.OnExceptionEvent != null)
				this.OnExceptionEvent(sender, e);
		}

		public override void Open()
		{
			if (Active)
				return;
			FSocket.Bind(IEP);
			// The backlog is 50 connections waiting to be accepted. Binding to port 0 lets the
			// system choose a free port.
			FSocket.Listen(50); // 50 max incoming queue of tcp clients
			base.Open();
			WaitForClient();
		}

		private IAsyncResult WaitForClient()
		{
			return FSocket.BeginAccept(this.OnClientConnectCallback, this);
		}

		private void OnClientConnect_(IAsyncResult ar)
		{
			// A completion that arrives after Close ends here, without calling EndAccept or
			// re-arming the accept.
			if (!Active)
				return;

			lock (this) {
				try {
					Socket STCP = FSocket.EndAccept(ar);
					// Re-arms the accept before this client is set up, so a slow setup does not
					// hold up the next connection.
					WaitForClient();
					if (STCP.Connected) {
						CTcpClient TCPSocket = new CTcpClient();
						TCPSocket.Socket = STCP;
						TCPSocket.Secure = this.Secure;
						TCPSocket.Keys = this.Keys;
						TCPSocket.IEP = (IPEndPoint)STCP.RemoteEndPoint;
						TCPSocket.OnConnect += this.OnClientConnect_;
						TCPSocket.OnDisconnect += this.OnClientDisconnect_;
						TCPSocket.OnReceive += this.OnReceive_;
						TCPSocket.OnSend += this.OnSend_;
						TCPSocket.OnException += this.OnException_;
						TCPSocket.Open();
					}
				} catch (Exception e) {
					// Errors from accept or client setup are raised with the server, not a client,
					// as sender.
					if (this.OnExceptionEvent != null)
						this.OnExceptionEvent(this, new CExceptionEventArgs(e));
				}
			}
		}

		public override void Close()
		{
			lock (this) {
				// Iterates a snapshot because each Close raises the client's disconnect, whose
				// handler removes it from Clients, and that would break enumeration of the live
				// list.
				foreach (CTcpClient TCPClient in this.Clients.ToArray()) {
					TCPClient.Close();
				}
			}
			base.Close();
		}
	}
}
