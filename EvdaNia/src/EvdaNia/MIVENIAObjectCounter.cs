/*
 * Carries an ActionType, twelve text parameters and a LOBID, all held as text that starts empty,
 * except LOBID, which starts as "0".
 */
namespace EvdaNia
{
    public class ARCOSObjectCounter
    {
        public string ActionType = "";
        public string Param1 = "";
        public string Param2 = "";
        public string Param3 = "";
        public string Param4 = "";
        public string Param5 = "";
        public string Param6 = "";
        public string Param7 = "";
        public string Param8 = "";
        public string Param9 = "";
        public string Param10 = "";
        public string Param11 = "";
        public string Param12 = "";
        public string LOBID = "0";
        public ARCOSObjectCounter()
        { }
        /// <summary>
        /// Sets only ActionType; Param1 to Param12 stay empty and LOBID stays "0".
        /// </summary>
        public ARCOSObjectCounter(string pActionType)
        {
            this.ActionType = pActionType;
        }

    }
}
