/*
 * Holds one group's name, description, type, video-disable flag and shared common properties as a
 * mutable bag. Every field is reached through a plain get/set property, and ToString returns the
 * name so a group can be shown directly in lists.
 */
using System.Xml.Serialization;

namespace EvdaNia
{
    public class Groups
    {
        private string strGroupName = string.Empty;
        private string strGroupDescription = string.Empty;
        private bool DisableVideo = false;
        /// <summary>
        /// New groups start as GroupType.Others until a caller assigns another type.
        /// </summary>
        private GroupType grtGroupType = GroupType.Others;
        private ObjectCommonProperties ocpCommonDetails = new ObjectCommonProperties();

        public override string ToString()
        {
            return GroupName;
        }

        public string GroupName
        {
            get { return strGroupName; }
            set { strGroupName = value; }
        }

        public GroupType GroupType
        {
            get { return grtGroupType; }
            set { grtGroupType = value; }
        }

        public string GroupDescription
        {
            get { return strGroupDescription; }
            set { strGroupDescription = value; }
        }

        public ObjectCommonProperties CommonDetails
        {
            get { return ocpCommonDetails; }
            set { ocpCommonDetails = value; }
        }
        public bool VDisableVideo
        {
            get { return DisableVideo; }
            set { DisableVideo = value; }
        }
    }
}
