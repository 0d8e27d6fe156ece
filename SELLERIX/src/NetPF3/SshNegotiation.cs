/*
 * Base for SSH key-exchange methods, where a subclass's Negotiate yields the shared secret K, hash
 * H and the server key. Protected helpers let subclasses hash length-prefixed data, pad big
 * integers and check the host key against the expected algorithm and its SHA-1 signature over H.
 */
using System;
using SELLERIX.Security.Cryptography;

namespace SELLERIX.NetPF3 {

	internal abstract class SshNegotiation {
		private readonly string _hostKeyAlgorithm;

		public abstract void Negotiate(SecureShellConnection session, byte[] V_C, byte[] V_S, byte[] I_C, byte[] I_S, out byte[] K, out byte[] H, out SecureShellPublicKey serverKey);

		public SshNegotiation(string hostKeyAlgorithm) {
			_hostKeyAlgorithm = hostKeyAlgorithm;
		}

		protected static void TransformBlock(IHashTransform hash, byte[] data) {
			// Hashes a 4-byte big-endian length before the data, e.g. a 5-byte array is preceded
			// by 00 00 00 05.
			byte[] lenBuf = BitConverter.GetBytes(data.Length);
			if (BitConverter.IsLittleEndian)
				Array.Reverse(lenBuf, 0, lenBuf.Length);
			hash.Process(lenBuf, 0, lenBuf.Length);
			hash.Process(data, 0, data.Length);
		}

		protected void Validate(byte[] K_S, byte[] H, byte[] signature, out SecureShellPublicKey serverKey) {
			serverKey = new SecureShellPublicKey(K_S);
			if (serverKey.KeyAlgorithmId != _hostKeyAlgorithm)
				throw new SecureShellException(SshDisconnectReason.KeyExchangeFailed, "Host key algorithm mismatch.");
			bool keyOk = serverKey.VerifySignature(H, signature, SELLERIX.Security.Certificates.HashAlgorithmType.SHA1);
			if (!keyOk)
				throw new SecureShellException(SshDisconnectReason.KeyExchangeFailed, "Server signature is not valid.");
		}

		protected static byte[] Format(byte[] F) {
			// A set top bit would read as negative, so a zero byte is prepended, e.g. {0x80, 0x01}
			// becomes {0x00, 0x80, 0x01}.
			if (F[0] < 128)
				return F;
			byte[] ret = new byte[F.Length + 1];
			F.CopyTo(ret, 1);
			return ret;
		}
	}
}
