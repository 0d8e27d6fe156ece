/*
 * Holds one approver's entry in a workflow: user identity, mode, approval level and contact
 * details, each behind a get/set property with no checks. The six-argument constructor fills the
 * identity, mode, level and workflow type. WorkflowConfigID, Email, Mobile and the five free
 * fields keep their defaults until set. ToString returns UserName, so anything that formats the
 * object as text shows the user name.
 */
namespace EvdaNia
{
    public class ARCOSApproverDetails
    {
        private int _WorkflowConfigID;
        private ARCOSWorkFlowType _WorkflowType;
        private string _UserName;
        private string _UserDisplayName;
        private int _UserID;
        private int _Mode;
        private int _ApprovalLevel;
        /// <summary>
        /// Email and Mobile have no initializer, so they read as null until set. The free fields
        /// below start as empty strings.
        /// </summary>
        private string _Email;
        private string _Mobile;
        string _freeField1 = string.Empty;
        string _freeField2 = string.Empty;
        string _freeField3 = string.Empty;
        string _freeField4 = string.Empty;
        string _freeField5 = string.Empty;

        /// <summary>
        /// Leaves the ints at zero, UserName, UserDisplayName, Email and Mobile at null, the free
        /// fields empty, and WorkflowType at the enum's zero value.
        /// </summary>
        public ARCOSApproverDetails() { }

        /// <summary>
        /// Mixes property setters (UserID, UserName, Mode) with direct field writes. The setters
        /// only assign, so both paths have the same effect. CurrentApprovalLevel is stored as
        /// ApprovalLevel.
        /// </summary>
        public ARCOSApproverDetails(int UserID,string UserName,string UserDisplayName, int Mode, int CurrentApprovalLevel, ARCOSWorkFlowType WorkflowType)
        {
            this.UserID = UserID;
            this.UserName = UserName;
            this._UserDisplayName = UserDisplayName;
            this.Mode = Mode;
            this._ApprovalLevel = CurrentApprovalLevel;
            this._WorkflowType = WorkflowType;
        }
         /// <summary>
         /// Returns the stored name as is, so an instance built with the parameterless constructor
         /// and never given a name yields null here.
         /// </summary>
         public override string ToString()
        {
            return UserName;          
        }

        /// <summary>
        /// Neither constructor sets WorkflowConfigID, so it stays zero until assigned.
        /// </summary>
        public int WorkflowConfigID
        {
            get
            {
                return _WorkflowConfigID;
            }
            set
            {
                _WorkflowConfigID = value;
            }
        }

        public ARCOSWorkFlowType WorkflowType
        {
            get
            {
                return _WorkflowType;
            }
            set
            {
                _WorkflowType = value;
            }
        }

        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }

        public int UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                _UserID = value;
            }
        }

        public string UserDisplayName
        {
            get
            {
                return _UserDisplayName;
            }
            set
            {
                _UserDisplayName = value;
            }
        }

        public int Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;
            }
        }

        /// <summary>
        /// FreeField1 to FreeField5 start as empty strings and no constructor touches them.
        /// Assigning null replaces that empty default.
        /// </summary>
        public string FreeField1
        {
            get
            {
                return _freeField1;
            }
            set
            {
                _freeField1 = value;
            }
        }

        public string FreeField2
        {
            get
            {
                return _freeField2;
            }
            set
            {
                _freeField2 = value;
            }
        }

        public string FreeField3
        {
            get
            {
                return _freeField3;
            }
            set
            {
                _freeField3 = value;
            }
        }

        public string FreeField4
        {
            get
            {
                return _freeField4;
            }
            set
            {
                _freeField4 = value;
            }
        }

        public string FreeField5
        {
            get
            {
                return _freeField5;
            }
            set
            {
                _freeField5 = value;
            }
        }
        /// <summary>
        /// ApprovalLevel holds whatever level the constructor or a caller supplies; no range is
        /// enforced.
        /// </summary>
        public int ApprovalLevel
        {
            get
            {
                return _ApprovalLevel;
            }
            set
            {
                _ApprovalLevel = value;
            }
        }
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
            }
        }
        /// <summary>
        /// The mobile number as stored, text like the other approver numbers.
        /// </summary>
        public string Mobile
        {
            get
            {
                return _Mobile;
            }
            set
            {
                _Mobile = value;
            }
        }
    }
}
