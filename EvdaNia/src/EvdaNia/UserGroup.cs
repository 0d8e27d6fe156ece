/*
 * Describes one user group: its ID, name, description, creator and modifier, validity and audit
 * dates, and the server groups linked to it, each exposed through a property over a private field.
 */
using System;
using System.Collections.Generic;

namespace EvdaNia
{
    public class UserGroup
    {
        //Variable Declaration
        int intUserGroupID = 0;
        string strUserGroupName = string.Empty;
        string strUserGroupDesc = string.Empty;
        string strUserGroupCreatedBy = string.Empty;
        string strUserGroupModifiedBy = string.Empty;
        /// <summary>
        /// The three DateTime fields have no initializer, so they read as DateTime.MinValue until
        /// set.
        /// </summary>
        DateTime dtUserGroupValidUntil;
        DateTime dtUserGroupCreatedOn;
        DateTime dtUserGroupModifiedOn;
        /// <summary>
        /// Null until ServerGroups is assigned, so code must set a list before adding to or
        /// enumerating it.
        /// </summary>
        List<ServerGroup> lstServerGroup;

        //Variable Description
        public int UserGroupID { get { return intUserGroupID; } set { intUserGroupID = value; } }
        public string UserGroupName { get { return strUserGroupName; } set { strUserGroupName = value; } }
        public string UserGroupDesc { get { return strUserGroupDesc; } set { strUserGroupDesc = value; } }
        public string UserGroupCreatedBy { get { return strUserGroupCreatedBy; } set { strUserGroupCreatedBy = value; } }
        public string UserGroupModifiedBy { get { return strUserGroupModifiedBy; } set { strUserGroupModifiedBy = value; } }
        public DateTime UserGroupValidUntil { get { return dtUserGroupValidUntil; } set { dtUserGroupValidUntil = value; } }
        public DateTime UserGroupCreatedOn { get { return dtUserGroupCreatedOn; } set { dtUserGroupCreatedOn = value; } }
        public DateTime UserGroupModifiedOn { get { return dtUserGroupModifiedOn; } set { dtUserGroupModifiedOn = value; } }
        public List<ServerGroup> ServerGroups { get { return lstServerGroup; } set { lstServerGroup = value; } }
    }
}
