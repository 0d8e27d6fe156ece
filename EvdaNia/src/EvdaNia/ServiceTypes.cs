/*
 * Carries one service-type record: an action type, numeric ID, code, ID list, description,
 * validity date and shared common details.
 */
using System;

namespace EvdaNia
{
    public class ServiceTypes
    {
        //Variable Declaration
        string strActionType = string.Empty;
        int tbvId = -1;
        string strTbvCode = string.Empty;
        string strTbvIds = string.Empty;
        string strTbvDescription = string.Empty;
        DateTime TbvValidUntil = System.DateTime.Now;
        ObjectCommonProperties ocpCommonDetails = new ObjectCommonProperties();

        //Variable Description
        public string ActionType { get; set; }
        public int TBVID { get; set; }
        public string TbvIds { get; set; }
        public string TbvDescription { get; set; }
        public string TbvCode { get; set; }
        public System.DateTime ValidUntil { get; set; }
        /// <summary>
        /// This property reads and writes ocpCommonDetails, so it starts as a new
        /// ObjectCommonProperties rather than null, though the setter can store null.
        /// </summary>
        public ObjectCommonProperties CommonDetails { get { return ocpCommonDetails; } set { ocpCommonDetails = value; } }
    }
}
