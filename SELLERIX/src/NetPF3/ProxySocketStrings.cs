/*
 * Holds fixed message texts for errors in proxy socket handling: checks on socket state and kind,
 * SOCKS4 and SOCKS5 replies, HTTP proxy replies and timeouts. The class has no state or methods. A
 * few texts carry composite-format placeholders and must be filled through string.Format before
 * they are shown.
 */
namespace SELLERIX.NetPF3 {
    /// <summary>
    /// Each const text is a compile-time constant copied into the code that reads it, so a change
    /// takes effect only once that code is rebuilt.
    /// </summary>
    internal class ProxySocketStrings {

        public const string ControlSocketNotConnected   = "Control socket is not connected.";
        public const string SocketNotConnected				= "Socket is not connected.";
        public const string UnsupportedProtocol					= "Unsupported protocol.";
        public const string AlreadyConnected				= "Socket is already connected.";
        public const string InvalidOperation				= "Operation is not allowed in the current state.";
        public const string ResolveFailed					= "Unable to resolve hostname.";

        public const string DifferentSocketType = "A socket of a same socket type and settings must be used as a control sockat.";
        public const string NotStreamSocket = "Only stream sockets are supported.";
        public const string NotBlockingSocket = "Non-blocking sockets are not supported.";
        public const string NotTcpSocket = "Only TCP sockets are supported.";
        public const string UnsupportedAddressFamily = "Unsupported address family.";
        public const string SocksUnsupportedIpv6 = "Socks4/Socks5 does not support IPv6 protocol.";
        /// <summary>
        /// The single placeholder {0} takes the SOCKS4 failure code, so this text needs one format
        /// argument.
        /// </summary>
        public const string Socks4RequestFailed = "Socks4 request failed with code {0}.";
        /// <summary>
        /// The next eight texts follow the order of the SOCKS5 reply codes 1 to 8 defined by that
        /// protocol, from general server failure to address type not supported. The texts after
        /// them describe replies and negotiation outcomes that cannot be used.
        /// </summary>
        public const string Socks5GeneralFailure = "General server failure.";
        public const string Socks5ConnectionNotAllowed = "Connection not allowed by ruleset.";
        public const string Socks5NetworkUnreachable = "Network unreachable.";
        public const string Socks5HostUnreachable = "Host unreachable.";
        public const string Socks5ConnectionRefused = "Connection refused.";
        public const string Socks5TtlExpired = "TTL expired.";
        public const string Socks5CommandNotSupported = "Command not supported.";
        public const string Socks5AddressTypeNotSupported = "Address type not supported.";
        public const string Socks5UnknownError = "Unknown error.";
        public const string Socks5DomainResponseInsteadIp = "Server returned domain name, but IPv4 address was expected.";
        public const string Socks5NewIpResponse = "Server returned IPv6 address, which is not supported yet.";
        public const string Socks5UnknownAddressType = "Unknown address type.";
        public const string Socks5InvalidResponse = "Invalid Socks5 response.";
        public const string Socks5AuthenticationFailed = "Authentication failed.";
        public const string Socks5NoAcceptableMethods = "No acceptable authentication method found.";
        public const string Socks5NotSupported = "Socks5 not supported by the Socks server.";

        public const string HttpNotSupported = "This method is not supported by a HTTP proxy.";
        public const string HttpInvalidResponse = "Invalid HTTP response.";
        /// <summary>
        /// The placeholders are out of text order: the second format argument is printed first,
        /// after "Error", and the first goes inside the parentheses, so callers must pass them in
        /// that order.
        /// </summary>
        public const string HttpError = "Error {1} returned by a HTTP proxy ({0}).";

        public const string SendRetryTimeout = "An incomplete block of data was sent.";
        public const string Timeout = "An operation timed out.";

    }
}
