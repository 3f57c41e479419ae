// Stand-in for MailBee.NET's SslStartupMode (not served here): the members the callers use.
namespace MailBee.Security
{
	public enum SslStartupMode
	{
		/// <summary>No TLS (the default).</summary>
		None,
		/// <summary>TLS from the first byte.</summary>
		OnConnect,
		/// <summary>Plain connect, then STARTTLS/STLS.</summary>
		UseStartTls
	}
}
