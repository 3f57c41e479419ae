// Stand-in for MailBee.NET's Mime.MailMessage, MailMessageCollection and HtmlToPlainAutoConvert
// (not served here): the members the callers use.
using System.Collections.ObjectModel;

namespace MailBee.Mime
{
	/// <summary>The stand-in makes no plain text from HTML bodies.</summary>
	public enum HtmlToPlainAutoConvert
	{
		Never
	}

	public class MailMessageParser
	{
		public HtmlToPlainAutoConvert HtmlToPlainMode { get; set; }
	}

	/// <summary>A message as downloaded (the whole message, or its header only).</summary>
	public class MailMessage
	{
		private readonly byte[] rawData;
		private readonly MailMessageParser parser = new MailMessageParser();

		public MailMessage(byte[] rawData)
		{
			this.rawData = rawData;
		}

		public MailMessageParser Parser
		{
			get { return parser; }
		}

		public byte[] GetMessageRawData()
		{
			return rawData;
		}
	}

	public class MailMessageCollection : Collection<MailMessage>
	{
	}
}
