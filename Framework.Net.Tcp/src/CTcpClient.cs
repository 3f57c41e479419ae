/*
 * Wraps a socket as a byte-stream client that counts bytes in each direction and, when Secure is
 * set, XORs each byte with a key picked by its stream position. Open connects, resets the counters
 * and starts a receive loop that decodes, counts, raises OnReceiveEvent and re-arms. Send encodes
 * a copy and sends asynchronously. A zero-byte or failed completion closes the client.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using Framework.Utils;

namespace Framework.Net.Tcp
{
	[ToolboxBitmap(typeof(CTcpClient), "TcpClient.bmp")]
	public class CTcpClient : CTcpSocket
	{
		/// <summary>
		/// Stream positions that pick the key for the next byte in each direction.
		/// </summary>
		protected UInt64 FSentBytes = 0;
		protected UInt64 FReceivedBytes = 0;

		/// <summary>
		/// Single receive buffer reused by every read and passed straight to OnReceiveEvent.
		/// </summary>
		private byte[] DataBuffer = new byte[BUFFERSIZE]; // recieved data buffer
		private AsyncCallback OnReceiveCallback;
		private AsyncCallback OnSendCallback;

		public CTcpClient()
		{
			this.OnReceiveCallback = new AsyncCallback(this.OnReceive_);
			this.OnSendCallback = new AsyncCallback(this.OnSend_);
		}

		#region Properties
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public Socket Socket { 
			get { return this.FSocket; }
			set { this.FSocket = value; }
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public UInt64 SentBytes {
			get { return this.FSentBytes; }
			set { this.FSentBytes = value; }
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public UInt64 ReceivedBytes {
			get { return this.FReceivedBytes; }
			set { this.FReceivedBytes = value; }
		}
		#endregion

		public override void Open()
		{
			// Counters reset only on a new connection, so reopening a connected socket keeps the
			// key positions running.
			if (!Socket.Connected) {
				this.SentBytes = 0;
				this.ReceivedBytes = 0;
				Socket.Connect(IEP);
			}
			base.Open();
			WaitForData();
		}

		#region Send
		public IAsyncResult Send(byte[] Data, int Size, AsyncCallback Callback, object State)
		{
			// A clone is encoded so the caller's array is unchanged, and the caller's original
			// array is what OnSendEvent later receives as state.
			if (this.Secure)
				Data = Encode((byte[])Data.Clone(), Size, this.SentBytes);
			// The counter advances even when the socket is disconnected and null is returned.
			this.SentBytes += (UInt64)Size;
			ControlPosition(ref this.FSentBytes);
			if (this.Socket.Connected)
				return this.Socket.BeginSend(Data, 0, Size, SocketFlags.None, Callback, State);
			else
				return null;
		}

		public IAsyncResult Send(byte[] Data, int Size)
		{
			return this.Send(Data, Size, this.OnSendCallback, Data);
		}
		public IAsyncResult Send(byte[] Data)
		{
			return this.Send(Data, Data.Length);
		}
		#endregion

		#region OnReceive
		private IAsyncResult WaitForData()
		{
			return this.Socket.BeginReceive(DataBuffer, 0, DataBuffer.Length, SocketFlags.None, OnReceiveCallback, DataBuffer);
		}

		private void OnReceive_(IAsyncResult ar)
		{
			int RecievedDataSize = 0;
			lock (this) {
				try {
					if (this.Socket.Connected)
						RecievedDataSize = this.Socket.EndReceive(ar);
				} catch (Exception e) {
					if (this.OnExceptionEvent != null)
						this.OnExceptionEvent(this, new CExceptionEventArgs(e));
				}
				if (RecievedDataSize != 0) {
					if (this.Secure)
						Encode(DataBuffer, RecievedDataSize, this.ReceivedBytes);
					this.ReceivedBytes += (UInt64)RecievedDataSize;
					ControlPosition(ref this.FReceivedBytes);
					if (this.OnReceiveEvent != null)
						this.OnReceiveEvent(this, DataBuffer, RecievedDataSize);
					if (this.Socket.Connected)
						WaitForData();
				}
			}
			// A zero size means nothing was read, the socket was disconnected or EndReceive threw;
			// Close runs outside the lock.
			if (RecievedDataSize == 0)
				Close();
		}
		#endregion
		#region OnSend
		private void OnSend_(IAsyncResult ar)
		{
			lock (this) {
				int SendedSize = 0;
				byte[] Data = null;
				try {
					if (this.Socket.Connected) {
						SendedSize = Socket.EndSend(ar);
						Data = ar.AsyncState as byte[];
					}
				} catch (Exception e) {
					if (this.OnExceptionEvent != null)
						this.OnExceptionEvent(this, new CExceptionEventArgs(e));
				}
				if (SendedSize == 0)
					Close();
				else {
					if (this.OnSendEvent != null)
						this.OnSendEvent(this, Data, SendedSize);
				}
			}
		}
		#endregion

		#region Encode
		private byte[] Encode(byte[] Data, int Size, UInt64 Position)
		{
			for (int i = 0; i < Size; i++)
				Data[i] = (byte)(Data[i] ^ this.Keys[(Position + (UInt64)i) % (UInt64)(this.Keys.Length-1)]);
			return Data;
		}

		private void ControlPosition(ref UInt64 Position)
		{
			// Reducing by the same divisor Encode uses keeps later key indexes unchanged, but the
			// byte total is lost.
			if (Position > UInt32.MaxValue)
				Position = Position % (UInt64)(this.Keys.Length-1);
		}
		#endregion
	}
}
