/*
 * Holds the three status strings that DB2.StartPasswordReconciliation can return, alongside raw
 * exception messages.
 */
namespace SELLERIX.PIMUD
{
    public class PIMPRStatus
    {
        public string ConnectionFailed = "Connection Failed";
        public string AuthenticationFailed = "Authentication Failed";
        public string AuthenticationSuccessful = "Authentication Successful";

        public PIMPRStatus()
        {
        }
    }
}
