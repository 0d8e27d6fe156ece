using System;
using System.ComponentModel;
using System.Diagnostics;

namespace TalveRel.ARCOSWebDT
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ARCOS/")]
    public class ARCOSWebDTParams
    {
        private int commandTypeValueField;

        private string aRCOSQueryField;

        private ARCOSSqlParameter[] aRCOSSqlParameterField;

        public int CommandTypeValue
        {
            get
            {
                return this.commandTypeValueField;
            }
            set
            {
                this.commandTypeValueField = value;
            }
        }

        public string ARCOSQuery
        {
            get
            {
                return this.aRCOSQueryField;
            }
            set
            {
                this.aRCOSQueryField = value;
            }
        }

        public ARCOSSqlParameter[] ARCOSSqlParameter
        {
            get
            {
                return this.aRCOSSqlParameterField;
            }
            set
            {
                this.aRCOSSqlParameterField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ARCOS/")]
    public class ARCOSSqlParameter
    {
        private int dBTypeField;

        private int sizeField;

        private string parameterNameField;

        private string valueField;

        private int sqlDBTypeField;

        private string sqlValueField;

        private int directionField;

        private string xmlSchemaCollectionDatabaseField;

        private string xmlSchemaCollectionNameField;

        private string xmlSchemaCollectionOwningSchemaField;

        private string udtTypeNameField;

        private string typeNameField;

        private byte[] byteDataField;

        public int DBType
        {
            get
            {
                return this.dBTypeField;
            }
            set
            {
                this.dBTypeField = value;
            }
        }

        public int Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }

        public string ParameterName
        {
            get
            {
                return this.parameterNameField;
            }
            set
            {
                this.parameterNameField = value;
            }
        }

        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        public int SqlDBType
        {
            get
            {
                return this.sqlDBTypeField;
            }
            set
            {
                this.sqlDBTypeField = value;
            }
        }

        public string SqlValue
        {
            get
            {
                return this.sqlValueField;
            }
            set
            {
                this.sqlValueField = value;
            }
        }

        public int Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }

        public string XmlSchemaCollectionDatabase
        {
            get
            {
                return this.xmlSchemaCollectionDatabaseField;
            }
            set
            {
                this.xmlSchemaCollectionDatabaseField = value;
            }
        }

        public string XmlSchemaCollectionName
        {
            get
            {
                return this.xmlSchemaCollectionNameField;
            }
            set
            {
                this.xmlSchemaCollectionNameField = value;
            }
        }

        public string XmlSchemaCollectionOwningSchema
        {
            get
            {
                return this.xmlSchemaCollectionOwningSchemaField;
            }
            set
            {
                this.xmlSchemaCollectionOwningSchemaField = value;
            }
        }

        public string UdtTypeName
        {
            get
            {
                return this.udtTypeNameField;
            }
            set
            {
                this.udtTypeNameField = value;
            }
        }

        public string TypeName
        {
            get
            {
                return this.typeNameField;
            }
            set
            {
                this.typeNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] ByteData
        {
            get
            {
                return this.byteDataField;
            }
            set
            {
                this.byteDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ARCOS/")]
    public class ObjectCommonProperties
    {
        private int idField;

        private string createdByField;

        private System.DateTime createdOnField;

        private string modifiedByField;

        private System.DateTime modifiedOnField;

        private System.DateTime validUntilField;

        private RecordStatus getRecordStatusField;

        private PriorityMaster priorityStatusField;

        private bool isActiveField;

        private bool isImapActiveField;

        private bool isSendToGroupAdminField;

        private int userIDField;

        public int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string CreatedBy
        {
            get
            {
                return this.createdByField;
            }
            set
            {
                this.createdByField = value;
            }
        }

        public System.DateTime CreatedOn
        {
            get
            {
                return this.createdOnField;
            }
            set
            {
                this.createdOnField = value;
            }
        }

        public string ModifiedBy
        {
            get
            {
                return this.modifiedByField;
            }
            set
            {
                this.modifiedByField = value;
            }
        }

        public System.DateTime ModifiedOn
        {
            get
            {
                return this.modifiedOnField;
            }
            set
            {
                this.modifiedOnField = value;
            }
        }

        public System.DateTime ValidUntil
        {
            get
            {
                return this.validUntilField;
            }
            set
            {
                this.validUntilField = value;
            }
        }

        public RecordStatus GetRecordStatus
        {
            get
            {
                return this.getRecordStatusField;
            }
            set
            {
                this.getRecordStatusField = value;
            }
        }

        public PriorityMaster PriorityStatus
        {
            get
            {
                return this.priorityStatusField;
            }
            set
            {
                this.priorityStatusField = value;
            }
        }

        public bool IsActive
        {
            get
            {
                return this.isActiveField;
            }
            set
            {
                this.isActiveField = value;
            }
        }

        public bool IsImapActive
        {
            get
            {
                return this.isImapActiveField;
            }
            set
            {
                this.isImapActiveField = value;
            }
        }

        public bool IsSendToGroupAdmin
        {
            get
            {
                return this.isSendToGroupAdminField;
            }
            set
            {
                this.isSendToGroupAdminField = value;
            }
        }

        public int UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ARCOS/")]
    public class UserDualFactorOTP
    {
        private string actionTypeField;

        private string userIDField;

        private string userNameField;

        private bool isEnabledField;

        private int dualFactorIDField;

        private string mobileNoField;

        private string iMEIMACField;

        private string validationPasswordField;

        private string validationKeyField;

        private string validationCodeField;

        private ObjectCommonProperties commonDetailsField;

        private string assignedByField;

        public string ActionType
        {
            get
            {
                return this.actionTypeField;
            }
            set
            {
                this.actionTypeField = value;
            }
        }

        public string UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }

        public string UserName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this.isEnabledField;
            }
            set
            {
                this.isEnabledField = value;
            }
        }

        public int DualFactorID
        {
            get
            {
                return this.dualFactorIDField;
            }
            set
            {
                this.dualFactorIDField = value;
            }
        }

        public string MobileNo
        {
            get
            {
                return this.mobileNoField;
            }
            set
            {
                this.mobileNoField = value;
            }
        }

        public string IMEIMAC
        {
            get
            {
                return this.iMEIMACField;
            }
            set
            {
                this.iMEIMACField = value;
            }
        }

        public string ValidationPassword
        {
            get
            {
                return this.validationPasswordField;
            }
            set
            {
                this.validationPasswordField = value;
            }
        }

        public string ValidationKey
        {
            get
            {
                return this.validationKeyField;
            }
            set
            {
                this.validationKeyField = value;
            }
        }

        public string ValidationCode
        {
            get
            {
                return this.validationCodeField;
            }
            set
            {
                this.validationCodeField = value;
            }
        }

        public ObjectCommonProperties CommonDetails
        {
            get
            {
                return this.commonDetailsField;
            }
            set
            {
                this.commonDetailsField = value;
            }
        }

        public string AssignedBy
        {
            get
            {
                return this.assignedByField;
            }
            set
            {
                this.assignedByField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ARCOS/")]
    public class ARCOSSessionLog
    {
        private string sessionIDField;

        private string commandTypedField;

        private string commandResponseField;

        private bool isCommandLogDataField;

        private byte[] imageLogField;

        private string logNoField;

        private bool isCustomLogDateTimeField;

        private System.DateTime logDateTimeField;

        public string SessionID
        {
            get
            {
                return this.sessionIDField;
            }
            set
            {
                this.sessionIDField = value;
            }
        }

        public string CommandTyped
        {
            get
            {
                return this.commandTypedField;
            }
            set
            {
                this.commandTypedField = value;
            }
        }

        public string CommandResponse
        {
            get
            {
                return this.commandResponseField;
            }
            set
            {
                this.commandResponseField = value;
            }
        }

        public bool IsCommandLogData
        {
            get
            {
                return this.isCommandLogDataField;
            }
            set
            {
                this.isCommandLogDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] ImageLog
        {
            get
            {
                return this.imageLogField;
            }
            set
            {
                this.imageLogField = value;
            }
        }

        public string LogNo
        {
            get
            {
                return this.logNoField;
            }
            set
            {
                this.logNoField = value;
            }
        }

        public bool IsCustomLogDateTime
        {
            get
            {
                return this.isCustomLogDateTimeField;
            }
            set
            {
                this.isCustomLogDateTimeField = value;
            }
        }

        public System.DateTime LogDateTime
        {
            get
            {
                return this.logDateTimeField;
            }
            set
            {
                this.logDateTimeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ARCOS/")]
    public class ARCOSServiceValidationBAParam
    {
        private string lOBProfileNameField;

        private string iPAddressField;

        private string hostNameField;

        private string serviceTypeField;

        private string userNameField;

        private string webReferenceURLField;

        private string xwdField;

        private bool isValidateLOBProfileField;

        private bool isValidateServiceTypeField;

        private bool isValidateUserNameField;

        public string LOBProfileName
        {
            get
            {
                return this.lOBProfileNameField;
            }
            set
            {
                this.lOBProfileNameField = value;
            }
        }

        public string IPAddress
        {
            get
            {
                return this.iPAddressField;
            }
            set
            {
                this.iPAddressField = value;
            }
        }

        public string HostName
        {
            get
            {
                return this.hostNameField;
            }
            set
            {
                this.hostNameField = value;
            }
        }

        public string ServiceType
        {
            get
            {
                return this.serviceTypeField;
            }
            set
            {
                this.serviceTypeField = value;
            }
        }

        public string UserName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }

        public string WebReferenceURL
        {
            get
            {
                return this.webReferenceURLField;
            }
            set
            {
                this.webReferenceURLField = value;
            }
        }

        public string xwd
        {
            get
            {
                return this.xwdField;
            }
            set
            {
                this.xwdField = value;
            }
        }

        public bool IsValidateLOBProfile
        {
            get
            {
                return this.isValidateLOBProfileField;
            }
            set
            {
                this.isValidateLOBProfileField = value;
            }
        }

        public bool IsValidateServiceType
        {
            get
            {
                return this.isValidateServiceTypeField;
            }
            set
            {
                this.isValidateServiceTypeField = value;
            }
        }

        public bool IsValidateUserName
        {
            get
            {
                return this.isValidateUserNameField;
            }
            set
            {
                this.isValidateUserNameField = value;
            }
        }
    }
}
