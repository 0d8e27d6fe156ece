using System;
using CYSALIOUtil;

namespace EllaVex
{
    /// <summary>
    /// Holds one server account's connection details for display in a property grid. Most
    /// properties are marked ReadOnly there, and ID and UserPassword are hidden with
    /// Browsable(false).
    /// </summary>
    [System.ComponentModel.DefaultProperty("Title")]
    [System.ComponentModel.Description("Connection Properties")]
    public class ServerConnectionProperties : BaseObject
    {
        /// <summary>
        /// PublicKey and PrivateKey carry no ComponentModel attributes, so a property grid lists
        /// them with its default settings and lets them be edited, unlike the other properties.
        /// Both start as empty strings, not null.
        /// </summary>
        public string PublicKey
        {
            get { return _PublicKey; }
            set { _PublicKey = value; }
        }

        public string PrivateKey
        {
            get { return _PrivateKey; }
            set { _PrivateKey = value; }
        }

        /// <summary>
        /// AuthenticationType starts as PrivateKey because it is the first member and so the zero
        /// value. Reordering the members changes the default for every new instance.
        /// </summary>
        public enum AuthType { PrivateKey, Password }
        private string _HostName;
        private string _HostIP;
        private string _HostIP_Original;
        private string _UserName;
        private string _DomainName;
        private string _ConnectionType;
        private string _ConnectionTypeID;
        private string _ConnectionGroup;
        private string _Description;
        private string _Description1;
        private string _Description2;
        private string _Description3;
        private string _Description4;
        private string _ServerID;
        private string _UserPassword;
        private string _InstanceName;
        private string _titleDescription;
        private bool _IsKeyEnabled;

        private AuthType _AuthType;
        private string _PublicKey = "";
        private string _PrivateKey = "";

        public AuthType AuthenticationType
        {
            get { return _AuthType; }
            set { _AuthType = value; }
        }

        

        /// <summary>
        /// Gets or sets the title description.
        /// </summary>
        /// <value>The title description.</value>
        public string TitleDescription
        {
            get { return _titleDescription; }
            set { _titleDescription = value; }
        }




        public override string ToString()
        {
            if (!string.IsNullOrEmpty(InstanceName))
                return HostIP + "@" + UserName + ":" + DomainName + " (" + InstanceName + ")";
            else
                return HostIP + "@" + UserName + ":" + DomainName;
        }

        

        /// <summary>
        /// Gets or sets the database instancename port number.
        /// </summary>
        /// <value>The database instancename port number.</value>
        [System.ComponentModel.Category("PortNumber")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Database InstanceName Port Number")]
        public string ConnectionPort
        {
            // The port is kept as text and never parsed here. It starts as an empty string, not
            // null.
            set { _ConnectionPort = value; }
            get { return _ConnectionPort; }
        }

        /// <summary>
        /// Gets or sets the database instancename name.
        /// </summary>
        /// <value>The database instancename name.</value>
        [System.ComponentModel.Category("InstanceName")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Database InstanceName Name")]
        public string InstanceName
        {
            set { _InstanceName = value; }
            get { return _InstanceName; }
        }


        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection ID")]
        public string ID
        {
            set { _ServerID = value; }
            get { return _ServerID; }
        }


        /// <summary>
        /// Gets or sets the user password.
        /// </summary>
        /// <value>The user password.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection User Password")]
        public string UserPassword
        {
            set { _UserPassword = value; }
            get { return _UserPassword; }
        }


        /// <summary>
        /// Gets or sets the type ID of the connection.
        /// </summary>
        /// <value>The type ID of the connection.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Type ID")]
        public string ConnectionTypeID
        {
            set { _ConnectionTypeID = value; }
            get { return _ConnectionTypeID; }
        }

        /// <summary>
        /// Gets or sets the group of the connection.
        /// </summary>
        /// <value>The group of the connection.</value>
        [System.ComponentModel.Category("Connection Group")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Group")]
        public string ConnectionGroup
        {
            set { _ConnectionGroup = value; }
            get { return _ConnectionGroup; }
        }


        /// <summary>
        /// Gets or sets the type of the connection.
        /// </summary>
        /// <value>The type of the connection.</value>
        [System.ComponentModel.Category("Connection Type")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Type")]
        public string ConnectionType
        {
            set { _ConnectionType = value; }
            get { return _ConnectionType; }
        }



        /// <summary>
        /// Gets or sets the name of the host.
        /// </summary>
        /// <value>The name of the host.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Host Name")]
        public string HostName
        {
            set { _HostName = value; }
            get { return _HostName; }
        }

        /// <summary>
        /// Gets or sets the hostip.
        /// </summary>
        /// <value>The hostip.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Host IP")]
        public string HostIP
        {
            // ToString shows HostIP, while IsDomainUserAccount compares against HostIP_Original.
            // The two are stored separately, and nothing here keeps them in step.
            set { _HostIP = value; }
            get { return _HostIP; }
        }


        /// <summary>
        /// Gets or sets the hostip_ original.
        /// </summary>
        /// <value>The hostip_ original.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Host IP")]
        public string HostIP_Original
        {
            // Must be non-null whenever IsDomainUserAccount reaches its last comparison, which
            // calls ToLower on it.
            set { _HostIP_Original = value; }
            get { return _HostIP_Original; }
        }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection User Name")]
        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }



        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Description")]
        public string Description
        {
            set { _Description = value; }
            get { return _Description; }
        }

        /// <summary>
        /// Gets or sets the description1.
        /// </summary>
        /// <value>The description1.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Description")]
        public string Description1
        {
            set { _Description1 = value; }
            get { return _Description1; }
        }

        /// <summary>
        /// Gets or sets the description2.
        /// </summary>
        /// <value>The description2.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Description")]
        public string Description2
        {
            set { _Description2 = value; }
            get { return _Description2; }

        }

        /// <summary>
        /// Gets or sets the description3.
        /// </summary>
        /// <value>The description3.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Description")]
        public string Description3
        {
            set { _Description3 = value; }
            get { return _Description3; }
        }

        /// <summary>
        /// Gets or sets the description4.
        /// </summary>
        /// <value>The description4.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Description")]
        public string Description4
        {
            get { return _Description4; }
            // Description is overwritten with ToString() on every set, before the new value is
            // stored. HostIP, UserName, DomainName and InstanceName must therefore be set first,
            // or Description keeps their earlier values. The value passed in never reaches
            // Description.
            set
            {
                Description = ToString();
                _Description4 = value;
            }
        }


        /// <summary>
        /// Gets or sets the name of the domain.
        /// </summary>
        /// <value>The name of the domain.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Domain Name")]
        public string DomainName
        {
            set { _DomainName = value; }
            get { return _DomainName; }
        }

        /// <summary>
        /// Gets or sets the old password.
        /// </summary>
        /// <value>The old password.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Domain Name")]
        public string OldPassword
        {
            set { _OldPassword = value; }
            get { return _OldPassword; }
        }

        /// <summary>
        /// Updates the name of the user name for domain user.
        /// </summary>
        /// <param name="pValue">The P value.</param>
        /// <returns></returns>
        public ServerConnectionProperties UpdateUserNameForDomainUser(ServerConnectionProperties pValue)
        {
            // Works on pValue, not on this instance, and changes it in place; the object returned
            // is the one passed in. Each call appends again, so calling it twice with UserName
            // "admin" and DomainName "CORP" gives "admin@CORP@CORP". Local accounts come back
            // unchanged.
            try
            {
                if (IsDomainUserAccount(pValue))
                {
                    // Example: UserName "admin" with DomainName "CORP" becomes "admin@CORP".
                    pValue.UserName = pValue.UserName + "@" + pValue.DomainName;
                }
                return pValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Determines whether [is domain user account] [the specified p value].
        /// </summary>
        /// <param name="pValue">The P value.</param>
        /// <returns>
        /// <c>true</c> if [is domain user account] [the specified p value]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDomainUserAccount(ServerConnectionProperties pValue)
        {
            // A domain counts as local when it is empty, ".", the host name or the original host
            // IP. The comparisons ignore case through ToLower, so "SRV01" and "srv01" match.
            try
            {
                // DomainName must not be null. HostName is read only when the domain is neither
                // empty nor ".". HostIP_Original is read only when the domain also differs from
                // HostName. Either one being null at that point throws NullReferenceException.
                // Example: DomainName "SRV01" with HostName "srv01" returns false, and DomainName
                // "CORP" on a differently named host returns true.
                if (pValue.DomainName.ToLower() == "" || pValue.DomainName.ToLower() == "." || pValue.DomainName.ToLower() == pValue.HostName.ToLower() || pValue.DomainName.ToLower() == pValue.HostIP_Original.ToLower())
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or sets the ers admin.
        /// </summary>
        /// <value>The ers admin.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection ERS Admin")]
        public string ErsAdmin
        {
            get { return _ErsAdmin; }
            set { _ErsAdmin = value; }
        }

        /// <summary>
        /// Gets or sets the ers password.
        /// </summary>
        /// <value>The ers password.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection ERS Password")]
        public string ErsPassword
        {
            get { return _ErsPassword; }
            set { _ErsPassword = value; }
        }

        /// <summary>
        /// These four start as empty strings, so their getters return "" rather than null on a new
        /// instance. Apart from the keys, the other string fields start as null.
        /// </summary>
        private string _ConnectionPort = "";
        private string _OldPassword = "";
        private string _ErsAdmin = "";
        private string _ErsPassword = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnectionProperties"/> class.
        /// </summary>
        public ServerConnectionProperties()
        {
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is key enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is key enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsKeyEnabled
        {
            get { return _IsKeyEnabled; }
            set { _IsKeyEnabled = value; }
        }
    }
}
