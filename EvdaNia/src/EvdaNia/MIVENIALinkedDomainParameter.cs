/*
 * Carries a request about linking two domains: ActionType, a domain id, a linked domain id, five
 * free text fields, the operator name and an active flag. Every property just reads or writes its
 * backing field. Text fields start empty, the two ids start at zero and IsActive starts false, so
 * an untouched instance reads back no nulls.
 */
namespace EvdaNia
{
    public class ARCOSLinkedDomainParameter
    {
        private string _ActionType = string.Empty;
        private int _domainId;
        private int _LinkedDomainId;
        private string _FreeField1 = string.Empty;
        private string _FreeField2 = string.Empty;
        private string _FreeField3 = string.Empty;
        private string _FreeField4 = string.Empty;
        private string _FreeField5 = string.Empty;
        private string _OperationBy = string.Empty;
        private bool _IsActive = false;

        public string ActionType
        {
            get
            {
                return _ActionType;
            }
            set
            {
                _ActionType = value;
            }
        }
        /// <summary>
        /// Domain and LinkedDomain expose the fields _domainId and _LinkedDomainId. The property
        /// names drop the Id suffix but still carry int ids, not names.
        /// </summary>
        public int Domain
        {
            get
            {
                return _domainId;
            }
            set
            {
                _domainId = value;
            }
        }
        public int LinkedDomain
        {
            get
            {
                return _LinkedDomainId;
            }
            set
            {
                _LinkedDomainId = value;
            }
        }
        /// <summary>
        /// The five free fields have no fixed meaning in this class. Setting one to null replaces
        /// its empty default, and it then reads back as null.
        /// </summary>
        public string FreeField1
        {
            get
            {
                return _FreeField1;
            }
            set
            {
                _FreeField1 = value;
            }
        }
        public string FreeField2
        {
            get
            {
                return _FreeField2;
            }
            set
            {
                _FreeField2 = value;
            }
        }
        public string FreeField3
        {
            get
            {
                return _FreeField3;
            }
            set
            {
                _FreeField3 = value;
            }
        }
        public string FreeField4
        {
            get
            {
                return _FreeField4;
            }
            set
            {
                _FreeField4 = value;
            }
        }
        public string FreeField5
        {
            get
            {
                return _FreeField5;
            }
            set
            {
                _FreeField5 = value;
            }
        }
        public string OperationBy
        {
            get
            {
                return _OperationBy;
            }
            set
            {
                _OperationBy = value;
            }
        }
        /// <summary>
        /// IsActive defaults to false, so an instance built without setting it carries false.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }
    }
}
