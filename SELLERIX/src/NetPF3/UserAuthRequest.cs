namespace SELLERIX.NetPF3
{
    /// <summary>
    /// SSH_MSG_USERAUTH_REQUEST (RFC 4252, section 5): user name, service and method name,
    /// followed by the method's own fields, e.g. FALSE and the password for "password"
    /// (RFC 4252, section 8), or language and submethods for "keyboard-interactive" (RFC 4256).
    /// </summary>
    internal class UserAuthRequest : Packet
    {
        // Data members:
        private string _userName;
        private string _serviceName;
        private string _methodName;
        private object[] _methodFields;

        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, (byte)PacketType.SSH_MSG_USERAUTH_REQUEST);
            Packet.Write(output, this._userName);
            Packet.Write(output, this._serviceName);
            Packet.Write(output, this._methodName);
            Packet.Write(output, this._methodFields);
        }

        public UserAuthRequest(string userName, string serviceName, string methodName, params object[] methodFields)
        {
            this._userName = userName;
            this._serviceName = serviceName;
            this._methodName = methodName;
            this._methodFields = methodFields;
        }
    }
}
