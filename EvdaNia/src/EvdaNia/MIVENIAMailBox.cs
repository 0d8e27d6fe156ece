/*
 * Holds one mailbox message as public fields: sender and recipient ids as text, subject, body,
 * read times kept as strings, and flags. Defaults are StatusID 2, PriorityID 1, IsActive true and
 * UserID_SendNotifiactionTo "0"; everything else starts empty, zero or false.
 */
namespace EvdaNia
{
    public class ARCOSMailBox
    {
        public int ID = 0;
        public string UserID_MailTo = string.Empty;
        public string UserID_MailFrom = string.Empty;
        public int StatusID = 2;
        public int PriorityID = 1;
        public bool IsSucure = false;
        public string Subject = string.Empty;
        public string Body = string.Empty;
        public string ReceivedOn = string.Empty;
        public string LastReadOn = string.Empty;
        public string LastReadOn_UserLogID = string.Empty;
        public bool IsActive = true;
        public string Details = string.Empty;
        public string UserID_SendNotifiactionTo = "0";
        public int strViewPasswordID = 0;

        public string Freefield1 = string.Empty;
        public string Freefield2 = string.Empty;
        public string Freefield3 = string.Empty;
        public string Freefield4 = string.Empty;
    }
}
