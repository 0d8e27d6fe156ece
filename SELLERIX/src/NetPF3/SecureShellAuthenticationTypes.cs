namespace SELLERIX.NetPF3
{
    // Types that ISecureShellClient names for the authentication forms that nothing here uses
    // (public key, GSSAPI, password change); they carry no members because none is called.

    /// <summary>
    /// A private key for public key authentication.
    /// </summary>
    public class SecureShellPrivateKey
    {
    }

    /// <summary>
    /// GSSAPI (Kerberos) authentication settings.
    /// </summary>
    public class GssApiAuthenticationSettings
    {
    }

    /// <summary>
    /// Provides data for the server's request to change an expired password.
    /// </summary>
    public class PasswordChangeRequestEventArgs : System.EventArgs
    {
    }
}
