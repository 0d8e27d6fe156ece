/*
 * Builds and parses the key-exchange init packet that offers algorithm name lists, and picks the
 * agreed algorithms from two such packets. The config constructor turns SecureShellConfig flags
 * into ordered lists through GetAlgorithms, adjusted by the peer's welcome string, FIPS mode and
 * SHA-256 availability. The buffer constructor reads a received packet in the same field order
 * that Write emits. The negotiation methods treat this instance as the server side and their
 * argument as the client side, and each uses GetAlgorithm, so the first client entry the server
 * also lists wins.
 */
using System;
using System.Globalization;
using System.Text;
using SELLERIX.Helpers;
using SELLERIX.Security;
using SELLERIX.Security.Cryptography;
using SELLERIX.Utility;
namespace SELLERIX.NetPF3
{
	//http://tools.ietf.org/html/rfc4253
	internal class TransportKexInit : Packet
	{
		/// <summary>
		/// Sixteen bytes, random when built locally and copied verbatim when parsed.
		/// </summary>
		byte[] _cookie;
		string[] _kexAlgorithms;
		string[] _serverHostKeyAlgorithms;
		string[] _encryptionAlgorithmsClientToServer;
		string[] _encryptionAlgorithmsServerToClient;
		string[] _macAlgorithmsClientToServer;
		string[] _macAlgorithmsServerToClient;
		string[] _compressionAlgorithmsClientToServer;
		string[] _compressionAlgorithmsServerToClient;
		string[] _languagesClientToServer;
		string[] _languagesServerToClient;
		bool _firstKexPacketFollows;

		public bool FirstKexPacketFollows
		{
			get { return _firstKexPacketFollows; }
		}

		/// <summary>
		/// It compares only the first kex and first host key entries of both lists; either list
		/// being empty on either side counts as a wrong guess.
		/// </summary>
		public bool WasCorrectGuess(TransportKexInit clientKex)
		{
			if (_kexAlgorithms.Length == 0 || clientKex._kexAlgorithms.Length == 0)
				return false;
			if (_serverHostKeyAlgorithms.Length == 0 || clientKex._serverHostKeyAlgorithms.Length == 0)
				return false;
			if (_kexAlgorithms[0] != clientKex._kexAlgorithms[0])
				return false;
			if (_serverHostKeyAlgorithms[0] != clientKex._serverHostKeyAlgorithms[0])
				return false;
			return true;
		}

		/// <summary>
		/// The client order decides: for client {a, b} and server {b, a} the result is a. It
		/// returns null when nothing matches, including when either list is empty.
		/// </summary>
		static string GetAlgorithm(string[] clientList, string[] serverList)
		{
			for (int i = 0; i < clientList.Length; i++)
			{
				for (int j = 0; j < serverList.Length; j++)
				{
					if (clientList[i] == serverList[j])
					{
						return serverList[j];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// It returns null with kex and hostKey set to None when no common kex or host key name
		/// exists. An unknown common host key name throws NotSupportedException, while an unknown
		/// kex name returns null after hostKey is already set. A nonzero group size selects the
		/// fixed-group negotiation, and zero selects group exchange with the hash transform passed
		/// in.
		/// </summary>
		public SshNegotiation GetNegotiation(TransportKexInit clientKex, out SecureShellKeyExchangeAlgorithm kex, out SecureShellHostKeyAlgorithm hostKey, out IHashTransform hashAlg)
		{
			string kexAlgorithm = GetAlgorithm(clientKex._kexAlgorithms, this._kexAlgorithms);
			string hostKeyAlgorithms = GetAlgorithm(clientKex._serverHostKeyAlgorithms, this._serverHostKeyAlgorithms);
			if (kexAlgorithm == null || hostKeyAlgorithms == null)
			{
				kex = SecureShellKeyExchangeAlgorithm.None;
				hostKey = SecureShellHostKeyAlgorithm.None;
				hashAlg = null;
				return null;
			}
			switch (hostKeyAlgorithms)
			{
				case "ssh-rsa":
					hostKey = SecureShellHostKeyAlgorithm.RSA;
					break;

				case "ssh-dss":
					hostKey = SecureShellHostKeyAlgorithm.DSS;
					break;

				default:
					throw new NotSupportedException();
			}
			// SHA1 stays the hash for every case except the SHA-256 group exchange, and groupSize
			// stays 0 for both group-exchange names.
			var hashAlgId = HashingAlgorithmId.SHA1;
			int groupSize = 0;
			switch (kexAlgorithm)
			{
				case "diffie-hellman-group1-sha1":
					kex = SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup1SHA1;
					groupSize = 2;
					break;

				case "diffie-hellman-group14-sha1":
					kex = SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup14SHA1;
					groupSize = 14;
					break;

				case "diffie-hellman-group-exchange-sha1":
					kex = SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA1;
					break;

				case "diffie-hellman-group-exchange-sha256":
					kex = SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA256;
					hashAlgId = HashingAlgorithmId.SHA256;
					break;

				default:
					kex = SecureShellKeyExchangeAlgorithm.None;
					hashAlg = null;
					return null;
			}
			// The transform is created for every matched kex and handed back through the out
			// parameter, even on the fixed-group path.
			hashAlg = (new HashingAlgorithm(hashAlgId)).CreateTransform();
			if (groupSize == 0)
				return new SshDiffieHellmanGroupExchangeNegotiation(hostKeyAlgorithms, hashAlg);
			return new SshDiffieHellmanOakleyNegotiation(groupSize, hostKeyAlgorithms);
		}

		public SshSymmetricAlgorithm GetClientToServerEncryption(TransportKexInit clientKex)
		{
			// encAlg is null when the two lists share nothing, and it is passed on regardless; the
			// missing CipherId then signals no usable cipher.
			string encAlg = GetAlgorithm(clientKex._encryptionAlgorithmsClientToServer, this._encryptionAlgorithmsClientToServer);

			SshSymmetricAlgorithm algorithm = new SshSymmetricAlgorithm(encAlg, true);
			if (algorithm.CipherId == null)
				return null;
			return algorithm;
		}

		public SshSymmetricAlgorithm GetServerToClientEncryption(TransportKexInit clientKex)
		{
			string encAlg = GetAlgorithm(clientKex._encryptionAlgorithmsServerToClient, this._encryptionAlgorithmsServerToClient);
			// The false flag is the only difference from the client-to-server construction.
			SshSymmetricAlgorithm algorithm = new SshSymmetricAlgorithm(encAlg, false);
			if (algorithm.CipherId == null)
				return null;
			return algorithm;
		}

		public SshHashAlgorithm GetClientToServerMac(TransportKexInit clientKex)
		{
			// An unmatched or unlisted MAC name makes GetKeyedHashAlgorithm return null.
			string macAlg = GetAlgorithm(clientKex._macAlgorithmsClientToServer, this._macAlgorithmsClientToServer);
			return GetKeyedHashAlgorithm(macAlg);
		}

		public SshHashAlgorithm GetServerToClientMac(TransportKexInit clientKex)
		{
			string macAlg = GetAlgorithm(clientKex._macAlgorithmsServerToClient, this._macAlgorithmsServerToClient);
			return GetKeyedHashAlgorithm(macAlg);
		}

		public string GetClientToServerCompression(TransportKexInit clientKex)
		{
			string compAlg = GetAlgorithm(clientKex._compressionAlgorithmsClientToServer, this._compressionAlgorithmsClientToServer);
			return GetCompressionAlgorithm(compAlg);
		}

		public string GetServerToClientCompression(TransportKexInit clientKex)
		{
			string compAlg = GetAlgorithm(clientKex._compressionAlgorithmsServerToClient, this._compressionAlgorithmsServerToClient);
			return GetCompressionAlgorithm(compAlg);
		}

		/// <summary>
		/// Only the two zlib names pass through; "none", any other name and null all map to null.
		/// </summary>
		static string GetCompressionAlgorithm(string alg)
		{
			switch (alg)
			{
				case "zlib":
				case "zlib@openssh.com":
					return alg;

				default:
					return null;
			}
		}

		/// <summary>
		/// The last two arguments are the full hash length and the MAC length sent; hmac-sha1-96
		/// keeps 12 of the 20 digest bytes. Names not listed return null.
		/// </summary>
		static SshHashAlgorithm GetKeyedHashAlgorithm(string alg)
		{
			//Hint: Mac length < length of the hash alg implies we need to truncate the result of the mac
			switch (alg)
			{
				case "hmac-md5":
					return new SshHashAlgorithm(alg, HashingAlgorithmId.MD5, SecureShellMacAlgorithm.MD5, 16, 16);

				case "hmac-md5-96":
					return new SshHashAlgorithm(alg, HashingAlgorithmId.MD5, SecureShellMacAlgorithm.MD5, 16, 12);

				case "hmac-sha1":
					return new SshHashAlgorithm(alg, HashingAlgorithmId.SHA1, SecureShellMacAlgorithm.SHA1, 20, 20);

				case "hmac-sha1-96":
					return new SshHashAlgorithm(alg, HashingAlgorithmId.SHA1, SecureShellMacAlgorithm.SHA1, 20, 12);
			}
			return null;
		}

		public override void Write(EnhancedMemoryStream output)
		{
			// The field order must match the parsing constructor exactly, since neither side
			// carries field tags.
			Write(output, (byte)PacketType.SSH_MSG_KEXINIT);
			Write(output, _cookie, true);
			Write(output, _kexAlgorithms);
			Write(output, _serverHostKeyAlgorithms);
			Write(output, _encryptionAlgorithmsClientToServer);
			Write(output, _encryptionAlgorithmsServerToClient);
			Write(output, _macAlgorithmsClientToServer);
			Write(output, _macAlgorithmsServerToClient);
			Write(output, _compressionAlgorithmsClientToServer);
			Write(output, _compressionAlgorithmsServerToClient);
			Write(output, _languagesClientToServer);
			Write(output, _languagesServerToClient);
			Write(output, _firstKexPacketFollows);
			// This trailing zero uint32 is what the parsing constructor reads and discards.
			Write(output, (uint)0);
		}

		/// <summary>
		/// names and enums are parallel arrays, and a name is kept when its enum flag shares a bit
		/// with v. With a null filter the result follows names order. With a filter it follows
		/// filter order, dropping names not in names and any repeats. For example, filter
		/// {"aes128-ctr", "x", "aes128-ctr"} with AES set in v yields {"aes128-ctr"}.
		/// </summary>
		static string[] GetAlgorithms(Enum v, string[] names, Enum[] enums, string[] filter)
		{
			if (names.Length != enums.Length)
				throw new ArgumentException(string.Format("Array length mismatch ({0}).", string.Join(",", names)));
			if (filter == null)
				filter = names;
			var ret = new System.Collections.Generic.List<string>();
			for (int i = 0; i < filter.Length; i++)
			{
				var index = i;
				// The reference test tells a caller-given filter from the null case; only a
				// caller-given filter needs the index lookup and the duplicate check.
				if (!object.ReferenceEquals(filter, names))
				{
					var name = filter[i];
					index = Array.IndexOf(names, name);
					if (index < 0)
						continue;
					if (ret.Contains(name))
						continue;
				}
				if ((Convert.ToInt64(enums[index], CultureInfo.InvariantCulture) & Convert.ToInt64(v, CultureInfo.InvariantCulture)) != 0L)
					ret.Add(names[index]);
			}
			return ret.ToArray();
		}

		public TransportKexInit(SecureShellConfig parameters, string welcome)
		{
			// Filled with random bytes so each locally built packet carries a fresh cookie.
			_cookie = new byte[16];
			Utils.RandomFill(_cookie, 0, _cookie.Length);
			var kexAlgorithms = parameters.KeyExchangeAlgorithms;
			var encAlgorithmsC2S = parameters.EncryptionAlgorithms;
			var encAlgorithms = parameters.GetEncryptionAlgorithms();
			//Workaround for VShell servers: no DH-SHA256, use SHA1 instead
			if (welcome.IndexOf("VShell") >= 0)
			{
				// If removing SHA-256 leaves no kex flag at all, SHA1 group exchange is forced so
				// the list is not empty.
				kexAlgorithms &= ~SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA256;
				if (kexAlgorithms == SecureShellKeyExchangeAlgorithm.None)
					kexAlgorithms = SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA1;
			}
			bool cbcMode = (parameters.EncryptionModes & SecureShellEncryptionMode.CBC) != 0;
			bool ctrMode = (parameters.EncryptionModes & SecureShellEncryptionMode.CTR) != 0;
			// CTR is turned off for peers whose welcome string contains the checked marker, so
			// only CBC or stream ciphers remain offered.
			if (ctrMode)
			{
				//Broken ctr mode in openSSH-4.x http://marc.info/?l=openssh-unix-dev&m=111825490031106 
				if (welcome.IndexOf("OpenSSH_4") >= 0)
					ctrMode = false;
			}
			// The probe only tests whether a SHA-256 hash object can be created; a null result
			// drops the SHA-256 group exchange from the offer.
			bool sha256support;
			using(var h = CryptoHelper.CreateAlgorithm("SHA256") as System.Security.Cryptography.HashAlgorithm)
			{
				sha256support = h != null;
			}
			if (sha256support)
			{
				// Array order is the preference order sent to the peer, strongest kex first.
				_kexAlgorithms = GetAlgorithms(kexAlgorithms,
					new[] { "diffie-hellman-group-exchange-sha256", "diffie-hellman-group-exchange-sha1", "diffie-hellman-group14-sha1", "diffie-hellman-group1-sha1" },
					new Enum[] { SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA256, SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA1, SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup14SHA1, SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup1SHA1 },
					null);
			}
			else
			{
				_kexAlgorithms = GetAlgorithms(kexAlgorithms,
					new[] { "diffie-hellman-group-exchange-sha1", "diffie-hellman-group14-sha1", "diffie-hellman-group1-sha1" },
					new Enum[] { SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA1, SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup14SHA1, SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup1SHA1 },
					null);
			}
			// Any preference other than RSA, including None, puts ssh-dss first.
			if (parameters.PreferredHostKeyAlgorithm != SecureShellHostKeyAlgorithm.RSA)
			{
				_serverHostKeyAlgorithms = GetAlgorithms(parameters.HostKeyAlgorithms, new[] { "ssh-dss", "ssh-rsa" }, new Enum[] { SecureShellHostKeyAlgorithm.DSS, SecureShellHostKeyAlgorithm.RSA }, null);
			}
			else
			{
				_serverHostKeyAlgorithms = GetAlgorithms(parameters.HostKeyAlgorithms, new[] { "ssh-rsa", "ssh-dss" }, new Enum[] { SecureShellHostKeyAlgorithm.RSA, SecureShellHostKeyAlgorithm.DSS }, null);
			}
			// Outside FIPS mode, the encAlgorithms name list acts as a filter and ordering for the
			// cipher names, while encAlgorithmsC2S supplies the enabled flags. With both modes
			// off, only the arcfour names are offered.
			if (!SecuritySettings.FipsAlgorithmsOnly)
			{
				if (ctrMode && cbcMode)
				{
					_encryptionAlgorithmsClientToServer = GetAlgorithms(encAlgorithmsC2S,
						new[] { "aes256-ctr", "aes192-ctr", "aes128-ctr", "aes256-cbc", "aes192-cbc", "aes128-cbc", "3des-ctr", "3des-cbc", "twofish256-ctr", "twofish192-ctr", "twofish128-ctr", "twofish256-cbc", "twofish192-cbc", "twofish128-cbc", "twofish-cbc", "blowfish-ctr", "blowfish-cbc", "arcfour256", "arcfour128", "arcfour" },
							new Enum[] { SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.TripleDES, SecureShellEncryptionAlgorithm.TripleDES, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Blowfish, SecureShellEncryptionAlgorithm.Blowfish, SecureShellEncryptionAlgorithm.RC4, SecureShellEncryptionAlgorithm.RC4, SecureShellEncryptionAlgorithm.RC4 },
						encAlgorithms);
				}
				else if (cbcMode)
				{
					_encryptionAlgorithmsClientToServer = GetAlgorithms(encAlgorithmsC2S,
						new[] { "aes256-cbc", "aes192-cbc", "aes128-cbc", "3des-cbc", "twofish256-cbc", "twofish192-cbc", "twofish128-cbc", "twofish-cbc", "blowfish-cbc", "arcfour256", "arcfour128", "arcfour" },
						new Enum[] { SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.TripleDES, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Blowfish, SecureShellEncryptionAlgorithm.RC4, SecureShellEncryptionAlgorithm.RC4, SecureShellEncryptionAlgorithm.RC4 },
							encAlgorithms);
				}
				else if (ctrMode)
				{
					_encryptionAlgorithmsClientToServer = GetAlgorithms(encAlgorithmsC2S,
						new[] { "aes256-ctr", "aes192-ctr", "aes128-ctr", "3des-ctr", "twofish256-ctr", "twofish192-ctr", "twofish128-ctr", "blowfish-ctr", "arcfour256", "arcfour128", "arcfour" },
						new Enum[] { SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.TripleDES, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Twofish, SecureShellEncryptionAlgorithm.Blowfish, SecureShellEncryptionAlgorithm.RC4, SecureShellEncryptionAlgorithm.RC4, SecureShellEncryptionAlgorithm.RC4 },
							encAlgorithms);
				}
				else
				{
					_encryptionAlgorithmsClientToServer = GetAlgorithms(encAlgorithmsC2S,
						new[] { "arcfour256", "arcfour128", "arcfour" },
						new Enum[] { SecureShellEncryptionAlgorithm.RC4, SecureShellEncryptionAlgorithm.RC4, SecureShellEncryptionAlgorithm.RC4 },
						encAlgorithms);
				}
			}
			else
			{
				//CBC Mode
				if (cbcMode)
				{
					// In FIPS mode only CBC names are offered and the name filter is ignored; AES
					// names are included only if the platform supports AES.
					if (SELLERIX.Security.Cryptography.SymmetricKeyAlgorithm.IsSupported(SymmetricKeyAlgorithmId.AES))
						_encryptionAlgorithmsClientToServer = GetAlgorithms(encAlgorithmsC2S,
							new[] { "aes256-cbc", "aes192-cbc", "aes128-cbc", "3des-cbc", },
							new Enum[] { SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionAlgorithm.TripleDES },
							null);
					else
						_encryptionAlgorithmsClientToServer = GetAlgorithms(encAlgorithmsC2S,
							new[] { "3des-cbc", },
							new Enum[] { SecureShellEncryptionAlgorithm.TripleDES },
							null);
				}
				else
				{
					// With CBC disabled under FIPS no cipher is offered, so negotiation finds no
					// common encryption algorithm.
					_encryptionAlgorithmsClientToServer = new string[] { };
				}
			}
			// FIPS mode drops the MD5 MACs and keeps only the SHA1 ones.
			if (!SecuritySettings.FipsAlgorithmsOnly)
			{
				_macAlgorithmsClientToServer = GetAlgorithms(parameters.MacAlgorithms,
					new[] { "hmac-sha1", "hmac-md5", "hmac-sha1-96", "hmac-md5-96" },
					new Enum[] { SecureShellMacAlgorithm.SHA1, SecureShellMacAlgorithm.MD5, SecureShellMacAlgorithm.SHA1, SecureShellMacAlgorithm.MD5 },
					null);
			}
			else
			{
				_macAlgorithmsClientToServer = GetAlgorithms(parameters.MacAlgorithms,
					new[] { "hmac-sha1", "hmac-sha1-96" },
					new Enum[] { SecureShellMacAlgorithm.SHA1, SecureShellMacAlgorithm.SHA1 },
					null);
			}
			// Both orders offer all three names; the setting only decides whether "none" or zlib
			// is preferred.
			if (!parameters.CompressionEnabled)
			{
				_compressionAlgorithmsClientToServer = new string[] { "none", "zlib", "zlib@openssh.com" };
			}
			else
			{
				_compressionAlgorithmsClientToServer = new string[] { "zlib", "zlib@openssh.com", "none" };
			}
			_languagesClientToServer = new string[0];
			// Server-to-client fields share the same arrays as client-to-server, so both
			// directions advertise identical lists and changing one array changes both.
			_encryptionAlgorithmsServerToClient = _encryptionAlgorithmsClientToServer;
			_macAlgorithmsServerToClient = _macAlgorithmsClientToServer;
			_compressionAlgorithmsServerToClient = _compressionAlgorithmsClientToServer;
			_languagesServerToClient = _languagesClientToServer;
		}

		/// <summary>
		/// Reads fields in the same order that Write emits them; any type byte other than the init
		/// type throws before any field is read.
		/// </summary>
		public TransportKexInit(byte[] buffer, int offset, int count, Encoding encoding)
		{
			var parser = new PacketParser(buffer, offset, count, encoding);
			byte packetType = parser.ReadByte();
			if (packetType != (byte)PacketType.SSH_MSG_KEXINIT)
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, "Unexpected packet {0}.", packetType));
			// The cookie is read as exactly 16 raw bytes, not as a length-prefixed string.
			_cookie = parser.ReadBytes(16);
			_kexAlgorithms = parser.ReadNameList();
			_serverHostKeyAlgorithms = parser.ReadNameList();
			_encryptionAlgorithmsClientToServer = parser.ReadNameList();
			_encryptionAlgorithmsServerToClient = parser.ReadNameList();
			_macAlgorithmsClientToServer = parser.ReadNameList();
			_macAlgorithmsServerToClient = parser.ReadNameList();
			_compressionAlgorithmsClientToServer = parser.ReadNameList();
			_compressionAlgorithmsServerToClient = parser.ReadNameList();
			_languagesClientToServer = parser.ReadNameList();
			_languagesServerToClient = parser.ReadNameList();
			_firstKexPacketFollows = parser.ReadBoolean();
			parser.ReadUInt32();
		}
	}
}
