// Stand-in for Limilabs Mail's POP3 client (not served here): the members the callers use,
// messages addressed by UID; the protocol work is MailKit's.
using System;
using System.Collections.Generic;
using MailKit.Net.Pop3;

namespace Limilabs.Client.POP3
{
	public class Pop3 : ClientBase
	{
		public Pop3() : base(new Pop3Client())
		{
		}

		private Pop3Client Pop3Client
		{
			get { return (Pop3Client)Client; }
		}

		/// <summary>The UIDs of all messages in the mailbox.</summary>
		public List<string> GetAll()
		{
			return new List<string>(Pop3Client.GetMessageUids());
		}

		public string GetHeadersByUID(string uid)
		{
			return Read(Pop3Client.GetStream(IndexOf(uid), true));
		}

		public string GetMessageByUID(string uid)
		{
			return Read(Pop3Client.GetStream(IndexOf(uid)));
		}

		/// <summary>Marks the message; the server removes it when the session ends with Close(false).</summary>
		public void DeleteMessageByUID(string uid)
		{
			Pop3Client.DeleteMessage(IndexOf(uid));
		}

		private int IndexOf(string uid)
		{
			int index = Pop3Client.GetMessageUids().IndexOf(uid);
			if (index < 0)
				throw new ArgumentException("No message with UID " + uid, "uid");
			return index;
		}
	}
}
