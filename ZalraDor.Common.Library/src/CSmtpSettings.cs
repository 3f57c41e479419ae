/*
 * Holds the server address, port and optional login details used to send mail over SMTP.
 */
namespace ZalraDor.Common.Library {
    public class CSmtpSettings {
        public string SmtpServer;
        public int Port;
        public bool Authentication;        
        
        public string UserName;
        public string Password;
    }
}
