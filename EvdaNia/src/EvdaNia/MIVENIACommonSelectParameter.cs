/*
 * Bundles the filter and context values for a select call: an ActionType plus user, server,
 * date-range, search and session identifiers, an operator name, an access-type text and an Output
 * slot. Each property only stores and returns its field. None of the fields has an initializer, so
 * numbers read as zero and strings read as null until set.
 */
namespace EvdaNia
{
    public class ARCOSCommonSelectParameter
    {
        private string _ActionType;
        private int _UserID;
        private int _ServerID;
        private int _ServerTypeID;
        private int _ServerGroupID;
        private string _ServerCommand;
        private string _UserTypes;
        private string _SearchData1;
        private string _SearchData2;
        private int _sad_id;
        private string _sad_domain_name;
        private int _sad_isactive;
        private int _pcc_pcm_id;
        private string _pIPAddress;
        /// <summary>
        /// FromDate and ToDate are strings, so no date parsing happens here. A range whose start
        /// falls after its end is stored as given.
        /// </summary>
        private string _FromDate;
        private string _ToDate;
        private int _sph_id;
        private int _tbv_id;
        private string _tbv_value;
        private int _sws_connection_id;
        private string _UserName;
        private int _wft_trans_id;
        private int _ProfileID;
        private int _SessionLogID;
        private string _OperationBy;
        /// <summary>
        /// Unlike its neighbours, this field is public. Writing _LOBID directly and writing the
        /// LOBID property change the same storage.
        /// </summary>
        public int _LOBID;
        private string _Output;
        private string _ust_access_type;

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
        /// UserID and the other int properties default to zero. A zero read back cannot be told
        /// apart from one a caller set on purpose.
        /// </summary>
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
        public int ServerID
        {
            get
            {
                return _ServerID;
            }
            set
            {
                _ServerID = value;
            }
        }
        public int ServerTypeID
        {
            get
            {
                return _ServerTypeID;
            }
            set
            {
                _ServerTypeID = value;
            }
        }
        public int ServerGroupID
        {
            get
            {
                return _ServerGroupID;
            }
            set
            {
                _ServerGroupID = value;
            }
        }
        /// <summary>
        /// ServerCommand is stored verbatim; this class does no trimming or escaping.
        /// </summary>
        public string ServerCommand
        {
            get
            {
                return _ServerCommand;
            }
            set
            {
                _ServerCommand = value;
            }
        }

        public string UserTypes
        {
            get
            {
                return _UserTypes;
            }
            set
            {
                _UserTypes = value;
            }
        }

        /// <summary>
        /// SearchData1 and SearchData2 are independent text values; either may be null when unset.
        /// </summary>
        public string SearchData1
        {
            get
            {
                return _SearchData1;
            }
            set
            {
                _SearchData1 = value;
            }
        }
        public string SearchData2
        {
            get
            {
                return _SearchData2;
            }
            set
            {
                _SearchData2 = value;
            }
        }

        public int sad_id
        {
            get
            {
                return _sad_id;
            }
            set
            {
                _sad_id = value;
            }
        }
        public string sad_domain_name
        {
            get
            {
                return _sad_domain_name;
            }
            set
            {
                _sad_domain_name = value;
            }
        }
        public int sad_isactive
        {
            get
            {
                return _sad_isactive;
            }
            set
            {
                _sad_isactive = value;
            }
        }
        public int pcc_pcm_id
        {
            get
            {
                return _pcc_pcm_id;
            }
            set
            {
                _pcc_pcm_id = value;
            }
        }

        /// <summary>
        /// The address is kept as plain text with no format check.
        /// </summary>
        public string pIPAddress
        {
            get
            {
                return _pIPAddress;
            }
            set
            {
                _pIPAddress = value;
            }
        }

        public string FromDate
        {
            get
            {
                return _FromDate;
            }
            set
            {
                _FromDate = value;
            }
        }
        public string ToDate
        {
            get
            {
                return _ToDate;
            }
            set
            {
                _ToDate = value;
            }
        }
        public int sph_id
        {
            get
            {
                return _sph_id;
            }
            set
            {
                _sph_id = value;
            }
        }
        public int tbv_id
        {
            get
            {
                return _tbv_id;
            }
            set
            {
                _tbv_id = value;
            }
        }
        public string tbv_value
        {
            get
            {
                return _tbv_value;
            }
            set
            {
                _tbv_value = value;
            }
        }
        public int sws_connection_id
        {
            get
            {
                return _sws_connection_id;
            }
            set
            {
                _sws_connection_id = value;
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
        /// <summary>
        /// The property name starts with a capital W while its field is lower case. Callers must
        /// use Wft_trans_id.
        /// </summary>
        public int Wft_trans_id
        {
            get
            {
                return _wft_trans_id;
            }
            set
            {
                _wft_trans_id = value;
            }
        }

        public int ProfileID
        {
            get
            {
                return _ProfileID;
            }
            set
            {
                _ProfileID = value;
            }
        }
        
        public int SessionLogID
        {
            get
            {
                return _SessionLogID;
            }
            set
            {
                _SessionLogID = value;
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

        public int LOBID
        {
            get
            {
                return _LOBID;
            }
            set
            {
                _LOBID = value;
            }
        }
        /// <summary>
        /// Output starts as null, so reading it before anything sets it gives null rather than an
        /// empty string.
        /// </summary>
        public string Output
        {
            get
            {
                return _Output;
            }
            set
            {
                _Output = value;
            }
        }
        /// <summary>
        /// ust_access_type is plain text; this class enforces no fixed set of values.
        /// </summary>
        public string ust_access_type
        {
            get
            {
                return _ust_access_type;
            }
            set
            {
                _ust_access_type = value;
            }
        }
    }
}
