/*
 * Carries one server connection's host, account, type, grouping, description and password-age
 * values as mutable strings, and builds two display strings from them on demand. Every property
 * passes straight through to its own backing field, with no validation or side effects on other
 * fields, so values can be set in any order. ToString and ToString_Domain read the fields at call
 * time, so they reflect the latest assignments. The System.ComponentModel attributes only shape
 * how a property grid or designer shows each member; code can still read and write all of them.
 */
using System;

namespace EllaVex
{
    /// <summary>
    /// ServerConnectionProperties derives from BaseObject, but this type has no base class and no
    /// conversion to it. Values move between the two only by copying properties one at a time, and
    /// this type has no HostIP_Original, PublicKey, PrivateKey or authentication type.
    /// </summary>
    public class ServerConnectionPropertiesWithAge
    {
        /// <summary>
        /// Every backing string except _ConnectionPort starts as null. The DefaultValue("")
        /// attributes below do not initialize them; they only tell designers which value counts as
        /// default.
        /// </summary>
        private string _HostName;
        private string _HostIP;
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
        private string _PasswordAge;
        private string _InstanceName;

        /// <summary>
        /// Backs TitleDescription only. ToString never reads it, so setting TitleDescription does
        /// not change ToString output.
        /// </summary>
        private string _toString;

        public string TitleDescription
        {
            get { return _toString; }
            set { _toString = value; }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return _HostIP + "@" + _ConnectionType + ":" + _HostName;
        }

        /// <summary>
        /// To_s the domain.
        /// </summary>
        /// <returns></returns>
        public string ToString_Domain()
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
            // The port is stored as text and is not range-checked, so non-numeric or empty values
            // pass through unchanged.
            set { _ConnectionPort = value; }
            // Returns "" rather than null before any assignment, because _ConnectionPort is
            // initialized at its declaration.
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
            // Any non-empty value here, even whitespace, makes ToString_Domain append the
            // parenthesised instance suffix.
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
            // Stored in _ServerID. Browsable(false) hides it from a property grid, but callers can
            // still assign it.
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
            // Kept as plain text in memory. Browsable(false) keeps it out of a property grid, and
            // neither display string includes it.
            set { _UserPassword = value; }
            get { return _UserPassword; }
        }

        /// <summary>
        /// Gets or sets the type ID of the connection.
        /// </summary>
        /// <value>The type ID of the connection.</value>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("Connection Type ID")]
        public string ConnectionTypeID
        {
            // Browsable(false) here, while the matching property in ServerConnectionProperties is
            // Browsable(true), so a grid shows it for that type but not for this one.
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
            // ToString puts this value between "@" and ":"; no other display string uses it.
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
            // Appears only at the end of ToString; ToString_Domain does not use it.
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
            // Comes first in both ToString and ToString_Domain output, before the "@".
            set { _HostIP = value; }
            get { return _HostIP; }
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
            // Returned exactly as set. This type has no counterpart of
            // UpdateUserNameForDomainUser, so any "user@domain" form must already be in the value.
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
            // Only this setter writes _Description; no other member here derives or overwrites it.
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
            // Independent of Description and of the other numbered descriptions. All five share
            // the "Connection Description" label in a property grid, so only the property name
            // tells them apart there.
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
            // A plain assignment that leaves Description alone. The Description4 setter in
            // ServerConnectionProperties instead overwrites Description with ToString().
            set { _Description4 = value; }
            get { return _Description4; }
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
            // Shown in ToString_Domain after the ":". Nothing here compares it with HostName as
            // IsDomainUserAccount does in ServerConnectionProperties.
            set { _DomainName = value; }
            get { return _DomainName; }
        }

        /// <summary>
        /// This property has no XML summary. Its attributes place it in the same "Connection"
        /// category, shown but read-only in a property grid.
        /// </summary>
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(true)]
        [System.ComponentModel.Description("User Password Age")]
        public string PasswordAge
        {
            // Password age is kept as text exactly as assigned, so a caller comparing ages must
            // parse the value in whatever unit or format it expects.
            set { _PasswordAge = value; }
            get { return _PasswordAge; }
        }

        /// <summary>
        /// Declared after the properties but initialized during construction before any member
        /// runs, so ConnectionPort never starts as null.
        /// </summary>
        private string _ConnectionPort = "";
    }
}
