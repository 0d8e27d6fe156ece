/*
 * Describes a group of servers through private backing fields exposed by plain get/set properties
 * that do no checking or conversion. Strings start empty, the three dates start at
 * DateTime.MinValue, and the server list starts null.
 */
using System;
using System.Collections.Generic;

namespace EvdaNia
{
    public class ServerGroup
    {
        /// <summary>
        /// The group ID starts at 0 until set.
        /// </summary>
        int intServiceGroupID = 0;
        string strServiceGroupName = string.Empty;
        string strServiceGroupDesc = string.Empty;
        string strServiceGroupCreatedBy = string.Empty;
        string strServiceGroupModifedBy = string.Empty;
        /// <summary>
        /// With no initializer these hold DateTime.MinValue until set, which cannot be told apart
        /// from an explicit minimum date.
        /// </summary>
        DateTime dtServiceGroupValidUntil;
        DateTime dtServiceGroupModifiedOn;
        DateTime dtServiceGroupCreatedOn;
        /// <summary>
        /// No list is created here, so adding through Servers before assigning a list throws
        /// NullReferenceException.
        /// </summary>
        List<Servers> lstServers;

        public int ServiceGroupID
        {
            get { return intServiceGroupID; }
            set { intServiceGroupID = value; }
        }
        public string ServiceGroupName
        {
            get { return strServiceGroupName; }
            set { strServiceGroupName = value; }
        }
        public string ServiceGroupDesc
        {
            get { return strServiceGroupDesc; }
            set { strServiceGroupDesc = value; }
        }
        public string ServiceGroupCreatedBy
        {
            get { return strServiceGroupCreatedBy; }
            set { strServiceGroupCreatedBy = value; }
        }
        public string ServiceGroupModifedBy
        {
            get { return strServiceGroupModifedBy; }
            set { strServiceGroupModifedBy = value; }
        }
        public DateTime ServiceGroupValidUntil
        {
            get { return dtServiceGroupValidUntil; }
            set { dtServiceGroupValidUntil = value; }
        }
        public DateTime ServiceGroupModifiedOn
        {
            get { return dtServiceGroupModifiedOn; }
            set { dtServiceGroupModifiedOn = value; }
        }
        public DateTime ServiceGroupCreatedOn
        {
            get { return dtServiceGroupCreatedOn; }
            set { dtServiceGroupCreatedOn = value; }
        }
        /// <summary>
        /// The setter stores the caller's list reference itself, not a copy, so later changes
        /// through either reference are seen by both.
        /// </summary>
        public List<Servers> Servers
        {
            get { return lstServers; }
            set { lstServers = value; }
        }

    }
}
