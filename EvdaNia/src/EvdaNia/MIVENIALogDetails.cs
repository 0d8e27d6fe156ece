/*
 * Holds one log or audit row as fifty-four generic string columns plus an ID, a reference id, a
 * reference type and reference details. GetObjectReferance turns an ARCOSObjectTypes value into a
 * display label. Some types get a fixed text, others return one of the generic columns, and any
 * type not listed falls back to Property_1. The columns must be filled before the call, because
 * the method reads them at call time and returns null for any column left unset.
 */
using System.Net.Configuration;

namespace EvdaNia
{
    public class ARCOSLogDetails
    {
        /// <summary>
        /// ID is held as text, while ReferenceID below is an int.
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// Property_1 to Property_54 are positional columns. Only GetObjectReferance gives some of
        /// them a role in this class.
        /// </summary>
        public string Property_1 { get; set; }
        public string Property_2 { get; set; }
        public string Property_3 { get; set; }
        public string Property_4 { get; set; }
        public string Property_5 { get; set; }
        public string Property_6 { get; set; }
        public string Property_7 { get; set; }
        public string Property_8 { get; set; }
        public string Property_9 { get; set; }
        public string Property_10 { get; set; }

        public string Property_11 { get; set; }
        public string Property_12 { get; set; }
        public string Property_13 { get; set; }
        public string Property_14 { get; set; }
        public string Property_15 { get; set; }
        public string Property_16 { get; set; }
        public string Property_17 { get; set; }
        public string Property_18 { get; set; }
        public string Property_19 { get; set; }
        public string Property_20 { get; set; }


        public string Property_21 { get; set; }
        public string Property_22 { get; set; }
        public string Property_23 { get; set; }
        public string Property_24 { get; set; }
        public string Property_25 { get; set; }
        public string Property_26 { get; set; }
        public string Property_27 { get; set; }
        public string Property_28 { get; set; }
        public string Property_29 { get; set; }
        public string Property_30 { get; set; }


        public string Property_31 { get; set; }
        public string Property_32 { get; set; }
        public string Property_33 { get; set; }
        public string Property_34 { get; set; }
        public string Property_35 { get; set; }
        public string Property_36 { get; set; }
        public string Property_37 { get; set; }
        public string Property_38 { get; set; }
        public string Property_39 { get; set; }
        public string Property_40 { get; set; }


        public string Property_41 { get; set; }
        public string Property_42 { get; set; }
        public string Property_43 { get; set; }
        public string Property_44 { get; set; }
        public string Property_45 { get; set; }
        public string Property_46 { get; set; }
        public string Property_47 { get; set; }
        public string Property_48 { get; set; }
        public string Property_49 { get; set; }
        public string Property_50 { get; set; }


        public string Property_51 { get; set; }
        public string Property_52 { get; set; }
        public string Property_53 { get; set; }
        public string Property_54 { get; set; }


        /// <summary>
        /// GetObjectReferance does not read ReferenceID, ReferenceType or ReferenceDetails; they
        /// are only stored alongside the columns.
        /// </summary>
        public int ReferenceID { get; set; }
        public string ReferenceType { get; set; }

        public string ReferenceDetails
        {
            get;
            set;
        }

        /// <summary>
        /// Walks an if/else chain from the top and returns on the first matching type. For example,
        /// DEFCONF_SMTP_Configuration returns the fixed text "SMTP Configuration", while a type
        /// absent from the chain returns Property_1, which may be null. A newly added object type
        /// with no branch therefore gets Property_1 without any error.
        /// </summary>
        public string GetObjectReferance(ARCOSObjectTypes objType)
        {
            // Column choices in this chain: Property_2 for VPN configuration; Property_3 for the
            // hardware token radius entry, LOB profile configuration and command profile;
            // Property_10 for the LOB password policy; Property_1 for the three PEDM types, the
            // VPN server details and the final else. Every other listed type returns a fixed
            // label.
            if (objType == ARCOSObjectTypes.DEFCONF_VPN_Configuration)
                return Property_2;
            else if (objType == ARCOSObjectTypes.DEFCONF_User_Account_Policy)
                        return "User Account Policy";
            else if (objType == ARCOSObjectTypes.DEFCONF_Application_Configuration)
                        return "Application Configuration";
            else if (objType == ARCOSObjectTypes.DEFCONF_Voice_Biometric)
                        return "Voice Biometric";
            else if (objType == ARCOSObjectTypes.DEFCONF_Log_Manager_Service)
                        return "Log Manager Service";
            else if (objType == ARCOSObjectTypes.DEFCONF_Password_Change_Defaults)
                        return "Password Change Defaults";
            else if (objType == ARCOSObjectTypes.DEFCONF_MessageBoard)
                        return "Message Board";
            else if (objType ==ARCOSObjectTypes.DEFCONF_SMS_Gateway)
                        return "SMS Gateway";
            else if (objType == ARCOSObjectTypes.DEFCONF_Service_Reference_Template)
                        return "Service Reference Template";
            else if (objType == ARCOSObjectTypes.DEFCONF_Service_Reference_Template_LOB)
                        return "Service Reference Template LOB";
            else if (objType == ARCOSObjectTypes.DEFCONF_HardwareToken_Radius)
                        return Property_3;
            else if (objType == ARCOSObjectTypes.DEFCONF_SMTP_Configuration)
                        return "SMTP Configuration";
            else if(objType == ARCOSObjectTypes.DEFCONF_Service_Reference_Predefined_Template)
                return "Service Reference Predefined Templates";
            else if (objType == ARCOSObjectTypes.Approver_Delegation)
                return "Approver Delegation";
            else if (objType == ARCOSObjectTypes.PEDM_Profile)
                return Property_1;
             else if (objType == ARCOSObjectTypes.PEDM_Application)
                return Property_1;
            else if (objType == ARCOSObjectTypes.PEDM_Assign_Profile)
                return Property_1;
            else if(objType == ARCOSObjectTypes.LOBProfile_PasswordPolicy)
                return Property_10;
             else if (objType == ARCOSObjectTypes.LOBProfile_VPNServerDetails)
                return Property_1;
            else if (objType == ARCOSObjectTypes.LOBProfile_Configuration)
                return Property_3;
            else if (objType == ARCOSObjectTypes.LOBProfile_CommandProfile)
                return Property_3;
            else if (objType == ARCOSObjectTypes.DEFCONF_APIServiceMapping)
                return "API Reference Mapping";
            else
                return Property_1;
        }
    }
}
