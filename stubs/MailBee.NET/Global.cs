// Stand-in for MailBee.NET's Global settings (not served here). Only the licence-key setter the
// callers use: the stand-in keeps the value and neither checks nor makes a key.
namespace MailBee
{
	public static class Global
	{
		public static string LicenseKey { get; set; }
	}
}
