/*
 * Holds one message-board entry with its text, font size and an optional time window; ToString
 * returns Message.
 */
using System;

namespace EvdaNia
{
    public class ARCOSMessageBoard
    {
        public string Message = string.Empty;
        public int FontSize = 1;
        public bool IsSpecifiedTime = false;
        /// <summary>
        /// Both ends of the window read DateTime.Now when the object is built, so an unset window
        /// starts and ends at about the same moment.
        /// </summary>
        public DateTime FromDateTime = DateTime.Now;
        public DateTime ToDateTime = DateTime.Now;
        public string FreeField1 = "";
        public string FreeField2 = "";
        public string FreeField3 = "";
        public string FreeField4 = "";
        public ObjectCommonProperties Properties = new ObjectCommonProperties();
        public override string ToString()
        {
            return Message;
        }

    }
}
