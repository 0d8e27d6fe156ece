/*
 * Records one login attempt: who, from where, for which module, whether it succeeded, the
 * dual-factor type and the attempt number.
 */
using System;

namespace EvdaNia
{
    public class UserLoginAttempt
    {
        public int ID = 0;
        public string UserName = "";
        public string Domain = "";
        public string IPAddress = "";
        public string Modulename = "";
        public bool IsUser = false;
        public int UserID = 0;
        public bool IsSuccess = false;
        public int DualfactortypeID = 0;
        /// <summary>
        /// Defaults to the text "0", not an empty string.
        /// </summary>
        public string Comment = "0";
        public int AttemptNo = 0;
        public DateTime TimeStamp = System.DateTime.Now;
    }
}
