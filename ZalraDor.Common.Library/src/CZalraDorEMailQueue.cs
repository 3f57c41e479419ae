/*
 * Carries what is needed to reach one mailbox: the protocol, server, port, address and login. It
 * also holds the department, status, priority and type ids tied to that mailbox. The connection
 * flag starts false, and no parser is attached until one is assigned.
 */
using ZalraDor.Staff.MailParser.Library;

namespace ZalraDor.Common.Library {
    public class CZalraDorEMailQueue {
        public bool IsConnected=false;        
        public CMailProtocolType ProtocolType;
        public string MailServer;
        public int PortNumber;
        public int EMailAddressID;
        public string EMailAddress;
        public string UserName;
        public string Password;
        public int DepartmentID;
        public int StatusId;
        public int PriorityId;
        public int TypeId;
        public CSelnoviaMailParser MailParser=null;
    }
}
