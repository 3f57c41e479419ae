/*
 * Wraps the Limilabs POP3 and IMAP clients behind one set of calls for listing, fetching, parsing
 * and deleting mailbox messages by UID. Init creates the shared MailBuilder, and ConnectTo then
 * creates one protocol client. After that, the list, fetch, delete and disconnect methods dispatch
 * on whichever of pop3 or imap is non-null, testing pop3 first. Each fetched message comes back as
 * a CMail holding both its raw EML text and the IMail parsed from it. Connect and login failures
 * are not thrown; they are recorded in IsConnected, IsLogin, IsError and ErrorMsg.
 */
using System;
using System.Collections.Generic;
using Limilabs.Client.IMAP;
using Limilabs.Client.POP3;
using Limilabs.Mail;

using ZalraDor.Staff.Worker.Library;

namespace ZalraDor.Staff.MailParser.Library
{
    /// <summary>
    /// Every method tests pop3 before imap, so if both fields were ever set, the POP3 client would
    /// be the one used.
    /// </summary>
    public class CMailParser : CWorker
    {
        /// <summary>
        /// ConnectTo sets one of these per call, depending on the protocol family; the other
        /// methods tell which protocol is active by which field is non-null.
        /// </summary>
        protected Pop3 pop3 = null;
        protected Imap imap = null;

        protected CMailProtocolType mailProtocolType;

        protected string ConnectedErrorMsg = "HostName or IpAddress is Wrong !";
        protected string LoginErrorMsg = "UserName or Password Wrong !";

        /// <summary>
        /// ConnectTo sets these to true when the connect step and the login step succeed,
        /// respectively; its return value is both of them combined with a logical AND.
        /// </summary>
        public bool IsConnected = false;
        public bool IsLogin = false;

        /// <summary>
        /// IsError is set by either failure, but ErrorMsg keeps only the last text written. So a
        /// failed connect followed by a failed login reports LoginErrorMsg.
        /// </summary>
        public bool IsError = false;
        public string ErrorMsg;

        public override void Init()
        {
            base.Init();

            Name = "MailParser";

            // Init must run before any fetch method, because each fetch parses raw EML through
            // this builder.
            MailBuilder = new MailBuilder();
        }

        public override void Dispose()
        {
            // Each client is disposed and set to null, so a repeated Dispose skips it; the base
            // class is disposed last.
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
        /// Plain Pop3 and Imap use Connect, while both the _SSL and _TLS variants go through
        /// ConnectSSL on the given port. The login try block runs after the connect block whether
        /// or not connect succeeded, and a login exception only changes the flags. A protocol value
        /// outside the six known ones creates no client and returns the flags as they already
        /// stand.
        /// </summary>
        public bool ConnectTo(CMailProtocolType ProtocolType, string HostName, int PortNumber, string UserName, string Password)
        {
            if (ProtocolType == CMailProtocolType.Pop3 ||
                ProtocolType == CMailProtocolType.Pop3_SSL ||
                ProtocolType == CMailProtocolType.Pop3_TLS)
            {
                pop3 = new Pop3();

                try
                {
                    if (ProtocolType == CMailProtocolType.Pop3)
                        pop3.Connect(HostName, PortNumber);
                    else
                        pop3.ConnectSSL(HostName, PortNumber);

                    IsConnected = true;
                }
                catch (Exception e)
                {
                    IsError = true;
                    ErrorMsg = ConnectedErrorMsg;
                }

                try
                {
                    pop3.UseBestLogin(UserName, Password);
                    IsLogin = true;
                }
                catch (Exception e)
                {
                    IsError = true;
                    ErrorMsg = LoginErrorMsg;
                }
            }
            else if (ProtocolType == CMailProtocolType.Imap ||
                ProtocolType == CMailProtocolType.Imap_SSL ||
                ProtocolType == CMailProtocolType.Imap_TLS)
            { 
                imap = new Imap();

                try
                {
                    if (ProtocolType == CMailProtocolType.Imap)
                        imap.Connect(HostName, PortNumber);
                    else
                        imap.ConnectSSL(HostName, PortNumber);

                    IsConnected = true;
                }
                catch (Exception e)
                {
                    IsError = true;
                    ErrorMsg = ConnectedErrorMsg;
                }

                try
                {
                    imap.UseBestLogin(UserName, Password);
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
        /// For POP3 the UIDs arrive as strings directly. The IMAP branch first selects INBOX, then
        /// converts each numeric UID with Convert.ToString, so both protocols yield a
        /// List&lt;string&gt;; for example, IMAP UID 42 becomes "42". Whenever pop3 is null,
        /// control goes to the IMAP branch.
        /// </summary>
        public List<string> GetMessageUIdList()
        {
            List<string> messages = null;

            if (pop3 != null)
            {
                messages = pop3.GetAll();    
            }
            else
            {
                imap.SelectInbox();
                List<long> msgIds = imap.GetAll();

                messages = new List<string>();

                foreach (var item in msgIds)
                {
                    messages.Add(Convert.ToString(item));
                }
            }

            return messages;
        }

        /// <summary>
        /// The POP3 branch downloads only the headers for the UID, so the parsed IMail has headers
        /// but no body. The IMAP branch calls GetMessageByUID, after parsing the string with
        /// Convert.ToInt64, so an id such as "abc" throws FormatException. Returns null when
        /// neither client exists.
        /// </summary>
        public CMail GetMessageHeaderByUId(string msgId)
        {
            CMail selnovia = null;

            if (pop3 != null)
            {
                selnovia = new CMail();

                // Message 조회
                selnovia.MailRawFormat = pop3.GetHeadersByUID(msgId);

                // LimiLabs 사용함
                selnovia.Mail = MailBuilder.CreateFromEml(selnovia.MailRawFormat);
            }
            else if (imap != null)
            {
                selnovia = new CMail();

                // Message 조회
                selnovia.MailRawFormat = imap.GetMessageByUID(Convert.ToInt64(msgId));

                // LimiLabs 사용함
                selnovia.Mail = MailBuilder.CreateFromEml(selnovia.MailRawFormat);
            }

            return selnovia;
        }

        /// <summary>
        /// Same flow as GetMessageHeaderByUId, except that the POP3 branch downloads the entire
        /// message. Both the raw text and the parsed IMail are returned together in one CMail.
        /// </summary>
        public CMail GetMessageByUId(string msgId)
        {
            CMail selnovia = null;

            if (pop3 != null)
            {
                selnovia = new CMail();

                // Message 조회 전체
                selnovia.MailRawFormat = pop3.GetMessageByUID(msgId);

                // LimiLabs 사용함
                selnovia.Mail = MailBuilder.CreateFromEml(selnovia.MailRawFormat);
            }
            else if (imap != null)
            {
                selnovia = new CMail();

                // Message 조회 전체
                selnovia.MailRawFormat = imap.GetMessageByUID(Convert.ToInt64(msgId));

                // LimiLabs 사용함
                selnovia.Mail = MailBuilder.CreateFromEml(selnovia.MailRawFormat);
            }

            return selnovia;
        }

        /// <summary>
        /// Takes the UIDs produced by GetMessageUIdList; for IMAP they go through Convert.ToInt64,
        /// as in the fetch methods. Does nothing when no client exists.
        /// </summary>
        public void DeleteMessageById(string msgId)
        {
            if (pop3 != null)
            {
                pop3.DeleteMessageByUID(msgId);
            }
            else if (imap != null)
            {
                imap.DeleteMessageByUID(Convert.ToInt64(msgId));
            }
        }

        /// <summary>
        /// Closes whichever client exists but leaves the field assigned, so Dispose still releases
        /// it afterwards.
        /// </summary>
        public void Disconnect()
        {
            if (pop3 != null)
            {
                pop3.Close(false);
            }
            else if (imap != null)
            {
                imap.Close(false);
            }
        }

        /// <summary>
        /// Backing field for MailBuilder; it is created in Init, can be replaced through the
        /// setter, and is shared by every fetch method.
        /// </summary>
        private MailBuilder b;
        public MailBuilder MailBuilder
        {
            get { return b; }
            set { b = value; }
        }
    }

    /// <summary>
    /// Pairs the raw EML string with the IMail parsed from it; the fetch methods fill both fields
    /// together.
    /// </summary>
    public class CMail
    {
        public IMail Mail;
        public string MailRawFormat;
    }
}
