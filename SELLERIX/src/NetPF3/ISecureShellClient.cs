/*
 * Public contract for an SSH client. Six Authenticate overloads cover GSSAPI settings, passwords,
 * private keys and keyboard-interactive handlers. Alongside them are password change, keep-alive
 * and reuse of an existing connection.
 */
using System;

namespace SELLERIX.NetPF3
{
    public interface ISecureShellClient
    {
        void Authenticate(GssApiAuthenticationSettings gssApiAuthenticationSettings);
        void Authenticate(string userName, EventHandler<KeyboardInteractiveAuthenticationEventArgs> keyboardInteractiveAuthenticationHandler);
        void Authenticate(string userName, string password, EventHandler<KeyboardInteractiveAuthenticationEventArgs> keyboardInteractiveAuthenticationHandler);
        void Authenticate(string userName, string password, SecureShellPrivateKey privateKey);
        void Authenticate(string userName, SecureShellPrivateKey privateKey);
        void Authenticate(string userName, string password);
        SecureShellChangePasswordResult ChangePassword(string userName, string oldPassword, string newPassword);
        void KeepAlive();
        /// <summary>
        /// A connection can be reused either from a SecureShellConnection or from another client
        /// implementing this interface. Connection can also be set directly.
        /// </summary>
        void ReuseConnection(SecureShellConnection connection);
        void ReuseConnection(ISecureShellClient sshClient);
        /// <summary>
        /// Events for the banner, host key checks, password change requests and
        /// keyboard-interactive prompts.
        /// </summary>
        event EventHandler<BannerEventArgs> Banner;
        event EventHandler<HostKeyVerifyingEventArgs> HostKeyVerifying;
        event EventHandler<PasswordChangeRequestEventArgs> PasswordChangeRequest;
        event EventHandler<KeyboardInteractiveAuthenticationEventArgs> KeyboardInteractiveAuthentication;
        string ServerId { get; }
        string HostKey { get; }
        bool IsAuthenticated { get; }
        SecureShellConnection Connection { get; set; }
    }
}
