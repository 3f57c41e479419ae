/*
 * Does the same kind of mailbox work with MailBee POP3 and IMAP clients, addressing messages by
 * their index on the server rather than by UID. Init sets the MailBee license key and creates a
 * Limilabs MailBuilder, and ConnectTo then creates one client. Failures are recorded in IsLogin,
 * IsError and ErrorMsg instead of being thrown. Headers come back as a MailBee collection, while
 * each full download is returned as a CSelnoviaMail carrying the MailBee message, its raw text and
 * a Limilabs IMail re-parsed from that text. Every method dispatches on whichever client field is
 * non-null, testing POP3 first.
 */
using System;
using System.Text;
using Limilabs.Mail;

using ZalraDor.Staff.Worker.Library;
using MailBee.Pop3Mail;
using MailBee.ImapMail;
using MailBee.Security;
using MailBee.Mime;

namespace ZalraDor.Staff.MailParser.Library
{
    public class CSelnoviaMailParser : CWorker
    {
        protected Pop3 pop3 = null;
        protected Imap imap = null;

        protected CMailProtocolType mailProtocolType;

        protected string ConnectedErrorMsg = "HostName or IpAddress is Wrong !";
        protected string LoginErrorMsg = "UserName or Password Wrong !";

        /// <summary>
        /// There is no stored connection flag here; connection state is read live from the client
        /// through the IsConnected property below, and ConnectTo's result uses that property.
        /// </summary>
        public bool IsLogin = false;

        public bool IsError = false;
        public string ErrorMsg;

        public override void Init()
        {
            base.Init();

            Name = "SelnoviaMailParser";

            // This is set on the MailBee global settings before ConnectTo constructs any client,
            // so Init has to come first.
            MailBee.Global.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";  
            MailBuilder = new MailBuilder();
        }

        public override void Dispose()
        {
            if (pop3 != null) 
            {
                pop3.Dispose();
                pop3 = null;
            }

            if (imap != null)
            {
                imap.Dispose();
                imap = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Plain Pop3 uses a three-argument Connect. The secured variants set SslMode before
        /// Connect, because Connect opens the socket and the mode must already be chosen by then.
        /// Login is attempted after the connect block whatever its outcome. The return value reads
        /// the live IsConnected property, so a client that connected and then dropped reports
        /// false.
        /// </summary>
        public bool ConnectTo(CMailProtocolType ProtocolType, string HostName, int PortNumber, string UserName, string Password)
        {
            if (ProtocolType == CMailProtocolType.Pop3 || ProtocolType == CMailProtocolType.Pop3_SSL || 
                ProtocolType == CMailProtocolType.Pop3_TLS)
            {
                pop3 = new Pop3();

                try
                {
                    if (ProtocolType == CMailProtocolType.Pop3)
                    {
                        pop3.Connect(HostName, PortNumber, true);
                    }
                    else 
                    {
                        // Pop3_SSL negotiates TLS as soon as the socket opens; Pop3_TLS takes the STARTTLS path.
                        pop3.SslMode = ProtocolType == CMailProtocolType.Pop3_SSL ? SslStartupMode.OnConnect : SslStartupMode.UseStartTls;
                        pop3.Connect(HostName, PortNumber);
                    }      
                }
                catch (Exception e) 
                {
                    IsError = true;
                    ErrorMsg = ConnectedErrorMsg;
                }

                try
                {
                    pop3.Login(UserName, Password);
                    IsLogin = true;
                }
                catch (Exception e)
                {
                    IsError = true;
                    ErrorMsg = LoginErrorMsg;
                }
            }
            else if (ProtocolType == CMailProtocolType.Imap || ProtocolType == CMailProtocolType.Imap_SSL
                || ProtocolType == CMailProtocolType.Imap_TLS)
            { 
                imap = new Imap();

                try
                {
                    if (ProtocolType == CMailProtocolType.Imap)
                    {
                        imap.Connect(HostName, PortNumber);
                    }
                    else
                    {
                        // Imap_SSL negotiates TLS as soon as the socket opens; Imap_TLS takes the STARTTLS path.
                        imap.SslMode = ProtocolType == CMailProtocolType.Imap_SSL ? SslStartupMode.OnConnect : SslStartupMode.UseStartTls;
                        imap.Connect(HostName, PortNumber);
                    }           
                }
                catch (Exception e)
                {
                    IsError = true;
                    ErrorMsg = ConnectedErrorMsg;
                }

                try
                {
                    imap.Login(UserName, Password);
                    IsLogin = true;
                }
                catch (Exception e)
                {
                    IsError = true;
                    ErrorMsg = LoginErrorMsg;
                }
            }

            mailProtocolType = ProtocolType;

            return (IsConnected && IsLogin);
        }

        /// <summary>
        /// POP3 downloads the headers of every message. IMAP selects INBOX and requests the range
        /// "1:*", which means first through last message; false makes that a set of sequence
        /// numbers, not UIDs. Returns null when no client exists.
        /// </summary>
        public MailMessageCollection GetMessageHeaders()
        {
            MailMessageCollection messages = null;

            if (pop3 != null)
            {
                messages = pop3.DownloadMessageHeaders();
            }
            else if (imap != null)
            {
                imap.SelectFolder("INBOX");
                messages = imap.DownloadMessageHeaders("1:*", false);
            }

            return messages;
        }

        /// <summary>
        /// The index is the message's 1-based position on the server, as in POP3 and IMAP sequence
        /// numbering. Removing earlier messages can therefore change which message a given index
        /// refers to.
        /// </summary>
        public CSelnoviaMail GetMessageByIndexOnServer(int MessageIndexOnServer)
        {
            CSelnoviaMail selnovia = null;

            if (pop3 != null)
            {
                selnovia = new CSelnoviaMail();

                // Message 조회 전체
                selnovia.Mail = pop3.DownloadEntireMessage(MessageIndexOnServer);
                // With automatic HTML-to-plain conversion set to Never, the parser does not
                // produce a plain-text body from the HTML part.
                selnovia.Mail.Parser.HtmlToPlainMode = MailBee.Mime.HtmlToPlainAutoConvert.Never;
                // The raw bytes are decoded as UTF-8, and Limilabs then parses that same string,
                // so MailLimiLabs is built from exactly the text stored in MailRawFormat. Any byte
                // sequences that are not valid UTF-8 become U+FFFD.
                selnovia.MailRawFormat = Encoding.UTF8.GetString(selnovia.Mail.GetMessageRawData());

                // LimiLabs 사용함
                selnovia.MailLimiLabs = MailBuilder.CreateFromEml(selnovia.MailRawFormat);
            }
            else if (imap != null)
            {
                selnovia = new CSelnoviaMail();

                // Message 조회 전체
                selnovia.Mail = imap.DownloadEntireMessage(MessageIndexOnServer, false);
                selnovia.Mail.Parser.HtmlToPlainMode = MailBee.Mime.HtmlToPlainAutoConvert.Never;
                selnovia.MailRawFormat = Encoding.UTF8.GetString(selnovia.Mail.GetMessageRawData());

                // LimiLabs 사용함
                selnovia.MailLimiLabs = MailBuilder.CreateFromEml(selnovia.MailRawFormat);
            }
            
            return selnovia;
        }

        /// <summary>
        /// The index has the same meaning as in GetMessageByIndexOnServer. For IMAP it is sent as a
        /// one-item set string (7 becomes "7"), with false again meaning a sequence number. Does
        /// nothing when no client exists.
        /// </summary>
        public void DeleteMessageByIndexOnServer(int IndexOnServer)
        {
            if (pop3 != null)
            {
                pop3.DeleteMessage(IndexOnServer);
            }
            else if (imap != null)
            {
                imap.DeleteMessages(Convert.ToString(IndexOnServer), false);
            }
        }

        /// <summary>
        /// Computed from the active client on every read rather than stored; false when neither
        /// client exists.
        /// </summary>
        public bool IsConnected
        {
            get 
            {
                bool isConnected = false;

                if (pop3 != null) isConnected = pop3.IsConnected;
                else if (imap != null) isConnected = imap.IsConnected;

                return isConnected;
            }
        }

        /// <summary>
        /// The client field stays set after disconnecting, so IsConnected still consults it and
        /// Dispose still releases it.
        /// </summary>
        public void Disconnect()
        {
            if (pop3 != null) pop3.Disconnect();
            else if (imap != null) imap.Disconnect();
        }

        /// <summary>
        /// Backing field for MailBuilder; it is created in Init and used only to re-parse
        /// downloaded raw text.
        /// </summary>
        private MailBuilder b;
        public MailBuilder MailBuilder
        {
            get { return b; }
            set { b = value; }
        }
    }

    /// <summary>
    /// Holds one downloaded message in three forms: the MailBee object, its raw text decoded as
    /// UTF-8, and the Limilabs parse of that text. GetMessageByIndexOnServer fills all three
    /// together.
    /// </summary>
    public class CSelnoviaMail
    {
        public MailBee.Mime.MailMessage Mail;
        public string MailRawFormat;
        public Limilabs.Mail.IMail MailLimiLabs;
    }
}
