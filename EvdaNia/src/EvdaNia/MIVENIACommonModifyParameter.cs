/*
 * Bundles the inputs of a modify call: an ActionType, thirty free text fields, the operator name,
 * a LOB number and an optional byte array. Every property is a plain pass-through to its backing
 * field, with no validation or conversion. The thirty free fields and OperationBy start as empty
 * strings and LOBID starts at zero. ActionType and pic start as null, so reading them before they
 * are set gives null.
 */
namespace EvdaNia
{
    public   class ARCOSCommonModifyParameter
    {
        /// <summary>
        /// ActionType has no initializer. It and pic are the only members here that read as null
        /// without being explicitly set to null.
        /// </summary>
        private string _ActionType;
        /// <summary>
        /// The free fields are positional. Nothing in this class ties a field number to a meaning,
        /// so their use depends on the ActionType a caller chooses.
        /// </summary>
        private string _Freefield1 ="";
        private string _Freefield2 = "";
        private string _Freefield3 = "";
        private string _Freefield4 = "";
        private string _Freefield5 = "";
        private string _Freefield6 = "";
        private string _Freefield7 = "";
        private string _Freefield8 = "";
        private string _Freefield9 = "";
        private string _Freefield10 = "";
        private string _Freefield11 = "";
        private string _Freefield12 = "";
        private string _Freefield13 = "";
        private string _Freefield14 = "";
        private string _Freefield15 = "";
        private string _Freefield16 = "";
        private string _Freefield17 = "";
        private string _Freefield18 = "";
        private string _Freefield19 = "";
        private string _Freefield20 = "";
        private string _Freefield21 = "";
        private string _Freefield22 = "";
        private string _Freefield23 = "";
        private string _Freefield24 = "";
        private string _Freefield25 = "";
        private string _Freefield26 = "";
        private string _Freefield27 = "";
        private string _Freefield28 = "";
        private string _Freefield29 = "";
        private string _Freefield30 = "";
        private string _OperationBy = "";
        private int _LOBID = 0;
        /// <summary>
        /// Left without an initializer, so no byte array exists until a caller assigns one.
        /// </summary>
        private byte[] _pic;

        /// <summary>
        /// The setter stores any text, including null or empty. No list of allowed action names is
        /// checked here.
        /// </summary>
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
        /// Freefield1 through Freefield30 all follow one pattern: the getter returns the stored
        /// string and the setter replaces it. Assigning null overwrites the empty default.
        /// </summary>
        public string Freefield1
        {
            get
            {
                return _Freefield1;
            }
            set
            {
                _Freefield1 = value;
            }
        }
        public string Freefield2
        {
            get
            {
                return _Freefield2;
            }
            set
            {
                _Freefield2 = value;
            }
        }
        public string Freefield3
        {
            get
            {
                return _Freefield3;
            }
            set
            {
                _Freefield3 = value;
            }
        }
        public string Freefield4
        {
            get
            {
                return _Freefield4;
            }
            set
            {
                _Freefield4 = value;
            }
        }
        public string Freefield5
        {
            get
            {
                return _Freefield5;
            }
            set
            {
                _Freefield5 = value;
            }
        }
        public string Freefield6
        {
            get
            {
                return _Freefield6;
            }
            set
            {
                _Freefield6 = value;
            }
        }
        public string Freefield7
        {
            get
            {
                return _Freefield7;
            }
            set
            {
                _Freefield7 = value;
            }
        }
        public string Freefield8
        {
            get
            {
                return _Freefield8;
            }
            set
            {
                _Freefield8 = value;
            }
        }
        public string Freefield9
        {
            get
            {
                return _Freefield9;
            }
            set
            {
                _Freefield9 = value;
            }
        }
        /// <summary>
        /// Freefield10 to Freefield19 behave the same way. Slots left unset read back as empty
        /// strings, not null.
        /// </summary>
        public string Freefield10
        {
            get
            {
                return _Freefield10;
            }
            set
            {
                _Freefield10 = value;
            }
        }
        public string Freefield11
        {
            get
            {
                return _Freefield11;
            }
            set
            {
                _Freefield11 = value;
            }
        }
        public string Freefield12
        {
            get
            {
                return _Freefield12;
            }
            set
            {
                _Freefield12 = value;
            }
        }
        public string Freefield13
        {
            get
            {
                return _Freefield13;
            }
            set
            {
                _Freefield13 = value;
            }
        }
        public string Freefield14
        {
            get
            {
                return _Freefield14;
            }
            set
            {
                _Freefield14 = value;
            }
        }
        public string Freefield15
        {
            get
            {
                return _Freefield15;
            }
            set
            {
                _Freefield15 = value;
            }
        }
        public string Freefield16
        {
            get
            {
                return _Freefield16;
            }
            set
            {
                _Freefield16 = value;
            }
        }
        public string Freefield17
        {
            get
            {
                return _Freefield17;
            }
            set
            {
                _Freefield17 = value;
            }
        }
        public string Freefield18
        {
            get
            {
                return _Freefield18;
            }
            set
            {
                _Freefield18 = value;
            }
        }
        public string Freefield19
        {
            get
            {
                return _Freefield19;
            }
            set
            {
                _Freefield19 = value;
            }
        }
        /// <summary>
        /// Freefield20 begins the third group of ten. Like the others, it has no length or format
        /// limit at this level.
        /// </summary>
        public string Freefield20
        {
            get
            {
                return _Freefield20;
            }
            set
            {
                _Freefield20 = value;
            }
        }
        public string Freefield21
        {
            get
            {
                return _Freefield21;
            }
            set
            {
                _Freefield21 = value;
            }
        }
        public string Freefield22
        {
            get
            {
                return _Freefield22;
            }
            set
            {
                _Freefield22 = value;
            }
        }
        public string Freefield23
        {
            get
            {
                return _Freefield23;
            }
            set
            {
                _Freefield23 = value;
            }
        }
        public string Freefield24
        {
            get
            {
                return _Freefield24;
            }
            set
            {
                _Freefield24 = value;
            }
        }
        public string Freefield25
        {
            get
            {
                return _Freefield25;
            }
            set
            {
                _Freefield25 = value;
            }
        }
        public string Freefield26
        {
            get
            {
                return _Freefield26;
            }
            set
            {
                _Freefield26 = value;
            }
        }
        public string Freefield27
        {
            get
            {
                return _Freefield27;
            }
            set
            {
                _Freefield27 = value;
            }
        }
        public string Freefield28
        {
            get
            {
                return _Freefield28;
            }
            set
            {
                _Freefield28 = value;
            }
        }
        public string Freefield29
        {
            get
            {
                return _Freefield29;
            }
            set
            {
                _Freefield29 = value;
            }
        }
        /// <summary>
        /// Freefield30 is the last slot. There is no indexer or array behind the free fields, so
        /// each slot is reached only through its own named property.
        /// </summary>
        public string Freefield30
        {
            get
            {
                return _Freefield30;
            }
            set
            {
                _Freefield30 = value;
            }
        }
        /// <summary>
        /// OperationBy is free text; an unset value reads as an empty string.
        /// </summary>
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
        /// LOBID is an int here, while ARCOSCPCSConfig and ARCOSObjectCounter keep LOBID as text.
        /// Values moving between these classes need conversion, for example int.Parse on "-100".
        /// </summary>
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
        /// The getter returns the stored array reference and the setter keeps the reference it is
        /// given, with no copy. Bytes changed through a reference the caller holds are therefore
        /// seen through pic as well.
        /// </summary>
        public byte[] pic
        {
            get
            {
                return _pic;
            }
            set
            {
                _pic = value;
            }
        }
    }
}
