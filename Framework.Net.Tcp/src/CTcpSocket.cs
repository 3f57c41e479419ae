/*
 * Base component for TCP endpoints that holds one stream socket, its endpoint, an active flag, a
 * Secure flag and a key table. Open only marks the component active and raises OnConnect, and
 * derived types override it to bind or connect before calling it. Close raises OnDisconnect, shuts
 * the socket down and swaps in a new one so the component can be opened again. Static helpers look
 * up local IP and MAC addresses.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Framework.Utils;

namespace Framework.Net.Tcp
{
	public abstract class CTcpSocket : System.ComponentModel.Component
	{
		/// <summary>
		/// Loopback, used for the initial endpoint and when a host name resolves to no address.
		/// </summary>
		public static IPAddress DefaultIPAddress = IPAddress.Parse("127.0.0.1");
		public const int BUFFERSIZE = 65536;

		protected Socket FSocket = null;
		protected IPEndPoint FIEP = null;
		protected Boolean FActive = false;
		protected object FTag = null;
		protected Boolean FSecure = false;
		// Replace with the key table shared by both ends of the connection.
		protected byte[] FKeys = new byte[] {
			0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08
		};

		public CTcpSocket()
		{
			// Blocking mode, with loopback and port 0 until Address and Port are set.
			this.FSocket = this.GetDefaultSocket();
			this.FSocket.Blocking = true;
			this.IEP = new IPEndPoint(DefaultIPAddress, 0);
		}

		protected override void Dispose(Boolean disposing)
		{
			// Setting Active to false calls Close, so disposing an open component raises
			// OnDisconnect and closes the socket.
			if (disposing)
				this.Active = false;
			base.Dispose(disposing);
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPEndPoint IEP { 
			get { return this.FIEP; }
			set { this.FIEP = value; }
		}

		[System.ComponentModel.DefaultValue("")]
		public String Address {
			get { return this.IEP.Address.ToString(); }
			set { 
				try {
					this.IEP.Address = IPAddress.Parse(value);
				} catch {
					IPHostEntry IpHostInfo = System.Net.Dns.Resolve(value);
					if (IpHostInfo.AddressList.Length > 0)
						this.IEP.Address = IpHostInfo.AddressList[0];
					else
						this.IEP.Address = DefaultIPAddress;
				}
			}
		}

		[System.ComponentModel.DefaultValue(0)]
		public int Port {
			get { return this.IEP.Port; }
			set { this.IEP.Port = value; }
		}

		[DefaultValue(false)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Boolean Active { 
			get { return this.FActive; }
			// Only a change of state does anything: true on an inactive component calls the
			// virtual Open, false on an active one calls Close, and a repeated value is ignored.
			set { 
				if (!this.Active && value)
					this.Open();
				else if (this.Active && !value)
					this.Close(); 
			} 
		}

		[DefaultValue(null)]
		public object Tag {
			get { return this.FTag; }
			set { this.FTag = value; }
		}

		[DefaultValue(false)]
		public Boolean Secure {
			get { return this.FSecure; }
			set { this.FSecure = value; }
		}

		[DefaultValue(null)]
		public byte[] Keys {
			get { return this.FKeys; }
			set { this.FKeys = value; }
		}

		/// <summary>
		/// Each event is stored in Component.Events under its own static key. The protected getters
		/// below return the combined delegate, or null when nothing is subscribed.
		/// </summary>
		protected static readonly object ConnectEventKey = new object();
		public event System.EventHandler OnConnect {
			add { Events.AddHandler(ConnectEventKey, value); }
			remove { Events.RemoveHandler(ConnectEventKey, value); }
		}
		protected static readonly object DisconnectEventKey = new object();
		public event System.EventHandler OnDisconnect {
			add { Events.AddHandler(DisconnectEventKey, value); }
			remove { Events.RemoveHandler(DisconnectEventKey, value); }
		}
		protected static readonly object ReceiveEventKey = new object();
		public event CDataEventHandler OnReceive {
			add { Events.AddHandler(ReceiveEventKey, value); }
			remove { Events.RemoveHandler(ReceiveEventKey, value); }
		}
		protected static readonly object SendEventKey = new object();
		public event CDataEventHandler OnSend {
			add { Events.AddHandler(SendEventKey, value); }
			remove { Events.RemoveHandler(SendEventKey, value); }
		}
		protected static readonly object ExceptionEventKey = new object();
		public event CExceptionEventHandler OnException {
			add { Events.AddHandler(ExceptionEventKey, value); }
			remove { Events.RemoveHandler(ExceptionEventKey, value); }
		}

		protected EventHandler OnConnectEvent {
			get { return Events[ConnectEventKey] as EventHandler; }
		}
		protected EventHandler OnDisconnectEvent {
			get { return Events[DisconnectEventKey] as EventHandler; }
		}
		protected CDataEventHandler OnReceiveEvent {
			get { return Events[ReceiveEventKey] as CDataEventHandler; }
		}
		protected CDataEventHandler OnSendEvent {
			get { return Events[SendEventKey] as CDataEventHandler; }
		}
		protected CExceptionEventHandler OnExceptionEvent {
			get { return Events[ExceptionEventKey] as CExceptionEventHandler; }
		}

		public virtual void Open()
		{
			if (this.FActive)
				return;

			this.FActive = true;
			if (this.OnConnectEvent != null)
				this.OnConnectEvent(this, new EventArgs());
		}

		public virtual void Close()
		{
			if (!this.Active)
				return;

			// Cleared before OnDisconnect is raised, so a handler that calls Close again stops at
			// the guard.
			this.FActive = false;
			if (this.OnDisconnectEvent != null)
				this.OnDisconnectEvent(this, new EventArgs());
			if (this.FSocket.Connected)
				this.FSocket.Shutdown(SocketShutdown.Both);
			this.FSocket.Close();
			// A closed Socket cannot be reopened, so a new one replaces it for the next Open.
			this.FSocket = this.GetDefaultSocket();
		}

		#region Utils
		protected Socket GetDefaultSocket()
		{
			return new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		}

		public static IPAddress[] GetLocalIPAddresses()
		{
			return Dns.GetHostAddresses(Dns.GetHostName());
		}

		public static IPAddress GetLocalIPAddress()
		{
			IPAddress[] arrIP = GetLocalIPAddresses();
			if (arrIP == null)
				return null;
			foreach (IPAddress IP in arrIP)
				if (IP.AddressFamily == AddressFamily.InterNetwork)
					return IP;
			if (arrIP.Length> 0)
				return arrIP[0];
			return null;
		}

		public static String GetLocalIPAddressAsString()
		{
			IPAddress IP = GetLocalIPAddress();
			if (IP != null)
				return IP.ToString();
			return "";
		}

		public static PhysicalAddress GetMACAddress()
		{
			// Returns the first interface that is up and whose physical address prints as
			// non-empty, or null when none does.
			foreach (NetworkInterface NI in NetworkInterface.GetAllNetworkInterfaces())
				if (NI.OperationalStatus == OperationalStatus.Up) {
					PhysicalAddress Result = NI.GetPhysicalAddress();
					if (!String.IsNullOrEmpty(Result.ToString()))
						return Result;
				}
			return null;
		}

		public static String GetMACAddressAsString()
		{
			PhysicalAddress PA = GetMACAddress();
			if (PA != null)
				return PA.ToString();
			return "";
		}
		#endregion

		#region Loging
		protected void Log(byte[] Data, int Size)
		{
		}
		#endregion
	}
}
