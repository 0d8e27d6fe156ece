/*
 * Carries a user's ID, name, domain and optionally a description and SMS mobile number, with
 * ToString returning the user name.
 */
namespace EvdaNia
{
    public class ViewPasswordUserData
    {
        private string _UserName;
        private int _UserID;
        private string _DomainName;
        private string _UserDescription;
        private string _SMSMobileNO;

        /// <summary>
        /// The three-argument form leaves UserDescription and SMSMobileNO null.
        /// </summary>
        public ViewPasswordUserData(int UserID,string UserName,string DomainName)
        {
            this.UserID = UserID;
            this.UserName = UserName;
            this.DomainName = DomainName;
           
        }
        /// <summary>
        /// Requires UserDescription; SMSMobileNO is optional and defaults to an empty string, so a
        /// four-argument call stores "" rather than the null left by the three-argument
        /// constructor. A three-argument call always picks the other constructor, since this one
        /// needs at least four.
        /// </summary>
        public ViewPasswordUserData(int UserID, string UserName, string DomainName,string UserDescription,string SMSMobileNO="")
        {
            this.UserID = UserID;
            this.UserName = UserName;
            this.DomainName = DomainName;
            this.UserDescription = UserDescription;
            this.SMSMobileNO = SMSMobileNO;
        }

        public override string ToString()
        {
            // Returns null if UserName was set to null, since no fallback is applied.
            return UserName;
        }
        /// <summary>
        /// Each property below is a plain pass-through to its private field.
        /// </summary>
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
        public string DomainName
        {
            get
            {
                return _DomainName;
            }
            set
            {
                _DomainName = value;
            }
        }
        public string UserDescription
        {
            get
            {
                return _UserDescription;
            }
            set
            {
                _UserDescription = value;
            }
        }
        public string SMSMobileNO
        {
            get
            {
                return _SMSMobileNO;
            }
            set
            {
                _SMSMobileNO = value;
            }
        }
    }
}
