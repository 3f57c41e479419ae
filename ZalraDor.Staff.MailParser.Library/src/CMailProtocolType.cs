/*
 * Chooses the mail protocol and its transport security for ConnectTo in both parser classes.
 */
namespace ZalraDor.Staff.MailParser.Library
{
    public enum CMailProtocolType : int
    {
        Pop3 = 0,
        Pop3_SSL = 1,
        Pop3_TLS = 2,
        Imap = 3,
        Imap_SSL = 4,
        Imap_TLS = 5
    }
}
