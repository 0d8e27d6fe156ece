/*
 * Creates cryptographic algorithm objects from name strings, choosing between platform crypto
 * service providers, objects from SecuritySettings._core and the library's own managed classes
 * according to SecuritySettings flags and name suffixes. The typed Create*Algorithm wrappers all
 * go through CreateAlgorithm(name, bool) into CreateAlgorithm(string), which maps a name to an
 * instance or null; a true failIfNotAvailable turns null into a CryptographicException. The class
 * also holds key and IV checks for symmetric ciphers, 32-bit endian conversion and a random
 * generator that a shared static field can replace. It also encodes and decodes DSA signatures and
 * has RSA sign and verify helpers that reach non-public framework members by reflection for
 * "MD5SHA1" and otherwise fall back to RSAManaged.
 */
using System;
using System.Security.Cryptography;
using System.Globalization;
using System.Reflection;
using SELLERIX.Security.Certificates;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Cryptography
{
	internal static class CryptoHelper
	{
		/// <summary>
		/// Stripped from incoming names in CreateAlgorithm and prepended to provider type names in
		/// TryCreateEnhancedCspObject.
		/// </summary>
		private const string	ns = "System.Security.Cryptography.";
		/// <summary>
		/// Set through SetRandomNumberGenerator and shared by all callers because it is static;
		/// while null, CreateRandomNumberGenerator makes a new generator on each call.
		/// </summary>
		private static RandomNumberGenerator		_rng;

		public static AsymmetricAlgorithm CreateAsymmetricAlgorithm (string name)
		{
			// Passes true, so an unknown name throws "not available" first; the check below only
			// fires when the name resolves to a non-asymmetric object, e.g. "SHA1".
			AsymmetricAlgorithm	a = CreateAlgorithm (name, true) as AsymmetricAlgorithm;

			if (a == null)
				throw new CryptographicException (string.Format ("Algorithm '{0}' is not asymmetric cipher.", name));

			return	a;
		}

		public static HashAlgorithm CreateHashAlgorithm (string name)
		{
			return	CreateHashAlgorithm (name, true);
		}

		public static HashAlgorithm CreateHashAlgorithm (string name, bool failIfNotAvailable)
		{
			// With failIfNotAvailable false, both an unknown name and a non-hash result such as
			// "DES" come back as null instead of throwing.
			HashAlgorithm	hash = CreateAlgorithm (name, failIfNotAvailable) as HashAlgorithm;

			if (hash == null && failIfNotAvailable)
				throw new CryptographicException (string.Format ("Algorithm '{0}' is not hash algorithm.", name));

			return	hash;
		}

		public static SymmetricAlgorithm CreateSymmetricAlgorithm (string name, CipherMode cipherMode,
			PaddingMode paddingMode)
		{
			return	CreateSymmetricAlgorithm (name, cipherMode, paddingMode, true);
		}

		public static SymmetricAlgorithm CreateSymmetricAlgorithm (string name, CipherMode cipherMode,
			PaddingMode paddingMode, bool failIfNotAvailable)
		{
			SymmetricAlgorithm	a = CreateAlgorithm (name, failIfNotAvailable) as SymmetricAlgorithm;

			if (a == null) {
				if (failIfNotAvailable) {
					throw new CryptographicException (string.Format ("Algorithm '{0}' is not symmetric cipher.", name));
				}
				return null;
			}

			// No named member of the standard CipherMode or PaddingMode enums has value zero, so
			// default here means "not specified" and the algorithm keeps its own Mode or Padding.
			if (cipherMode != default (CipherMode)) {
				a.Mode = cipherMode;
			}

			if (paddingMode != default (PaddingMode)) {
				a.Padding = paddingMode;
			}

			return	a;
		}

		public static object CreateAlgorithm (string name, bool failIfNotAvailable)
		{
			object	o = CreateAlgorithm (name);

			if (o == null && failIfNotAvailable)
				throw new CryptographicException (string.Format ("Algorithm '{0}' is not available.", name));

			return	o;
		}

		/// <summary>
		/// Resolves a name in three passes: a first switch for names with a fixed answer, a second
		/// that normalizes the names handled below and rejects all others, then
		/// TryCreateEnhancedCspObject with managed classes as the last resort. String switches are
		/// case-sensitive ordinal, so "sha1" returns null.
		/// </summary>
		public static object CreateAlgorithm (string name)
		{
			// A qualified name such as "System.Security.Cryptography.SHA1" becomes "SHA1" so both
			// forms reach the same cases.
			if (name.StartsWith (ns, StringComparison.Ordinal))
				name = name.Substring (ns.Length);

			// Detect special suffixes which specify preference for using managed/Microsoft implementation
			bool	forceManaged		= name.EndsWith ("!", StringComparison.OrdinalIgnoreCase);
			// TrimEnd drops every trailing '!', so "MD4!!" becomes "MD4". Since '!' is tested
			// before '#', "RSA!#" keeps "RSA!" and resolves to null.
			if (forceManaged)
				name = name.TrimEnd ('!');

			bool	forceCrypto			= name.EndsWith ("#", StringComparison.OrdinalIgnoreCase);
			if (forceCrypto)
				name = name.TrimEnd ('#');

			// When set, several cases below return null unless '!' was given, and the managed
			// SHA-2 and AES fallbacks at the end are skipped.
			bool	useManagedOnly		= SecuritySettings.FipsAlgorithmsOnly;

			switch (name) {
				// Generic names map to fixed choices: "HashAlgorithm" to SHA-1, and below
				// "SymmetricAlgorithm" to Triple DES and "AsymmetricAlgorithm" to RSA; these cases
				// ignore both suffixes and FipsAlgorithmsOnly.
				case "SHA":
			    case "SHA1":
			    case "HashAlgorithm":
					return	SHA1.Create ();
				// This and the other cases testing "!useManagedOnly || forceManaged" return the
				// library's managed class when either holds, else null.
				case "MD4":
					if (!useManagedOnly || forceManaged)
						return	new MD4Managed (true);
					return	null;
				// MD5 and RC2 prefer the platform factory while FipsAlgorithmsOnly is off; with it
				// on, only a '!' suffix yields the managed class.
				case "MD5":
					if (!useManagedOnly)
						return	MD5.Create ();
					if (forceManaged)
						return	new MD5Managed (true);
					return	null;
				case "DES":
					return	DES.Create ();
				case "3DES":
				case "TripleDES":
				case "Triple DES":
				case "SymmetricAlgorithm":
					return	TripleDES.Create ();
				case "RC2":
					if (!useManagedOnly)
						return	RC2.Create ();
					if (forceManaged)
						return	new ArcTwoManaged (true);
					return	null;
				case "RC4":
				case "ArcFour":
					if (!useManagedOnly || forceManaged)
						return	new ArcFourManaged (true);
					return	null;
				case "Blowfish":
					if (!useManagedOnly || forceManaged)
						return	new BlowfishManaged (true);
					return	null;

				case "Twofish":
					if (!useManagedOnly || forceManaged)
						return	new TwofishManaged (true);
					return	null;
				case "AsymmetricAlgorithm":
				case "RSA":
#pragma warning disable 612
					// '#' avoids the CSP only while FipsAlgorithmsOnly is off; with it on the CSP
					// class is returned regardless. E.g. "RSA#" with the flag off gives
					// RSAManaged, and plain "RSA" depends on UsableCsp.
					if ((!forceCrypto && SecuritySettings.UsableCsp) || useManagedOnly)
						return	new RSACryptoServiceProvider ();
#pragma warning restore 612
					return	new RSAManaged ();
				case "DSA":
#pragma warning disable 612
					if ((!forceCrypto && SecuritySettings.UsableCsp) || useManagedOnly)
						return	new DSACryptoServiceProvider ();
#pragma warning restore 612
					return	new DSAManaged ();
				case "DH":
#pragma warning disable 612
					// Same rule as RSA and DSA, but keyed on CryptoBase.IsEnhancedDsa() instead of
					// UsableCsp.
					if ((!forceCrypto && CryptoBase.IsEnhancedDsa ()) || useManagedOnly)
						return	new DiffieHellmanCryptoServiceProvider ();
#pragma warning restore 612
					return	new DiffieHellmanManaged ();
				case "AES":
				case "Rijndael":
					// Returns RijndaelManaged here only when ForceManagedAes is set and
					// FipsAlgorithmsOnly is not; otherwise control falls through to the second
					// switch.
					if (!useManagedOnly && SecuritySettings.ForceManagedAes)
						return	new RijndaelManaged ();
					break;
			}

			// Convert names as needed by .NET 2.0
			switch (name) {
				case "SHA-256":
				case "SHA-384":
				case "SHA-512":
					// "SHA-256" becomes "SHA256", the spelling used for the provider type name and
					// the managed cases below.
					name = name.Replace ("-", "");
					break;
				case "Rijndael":
				case "AES":
					name = "Aes";
					// With ForceManagedAes set, this point is reached only when FipsAlgorithmsOnly
					// is also set, because the first switch already returned otherwise; AES then
					// has no result.
					if (SecuritySettings.ForceManagedAes)
						return	null;	// null == no suitable algorithm found
					break;
				case "SHA256":
				case "SHA384":
				case "SHA512":
					break;
				// Every name matched by neither switch, including wrong case or spacing, ends
				// here.
				default:
					return	null;	// null == no suitable algorithm found
			}

			object		o;
			// A provider from the core wins over managed classes; e.g. "SHA256" is looked up as
			// "System.Security.Cryptography.SHA256CryptoServiceProvider".
			o	= TryCreateEnhancedCspObject (name);
			if (o != null)
				return	o;
			// Under FipsAlgorithmsOnly, SHA-2 and AES come only from the provider lookup above.
			if (useManagedOnly)
				return	null;

			switch (name) {
				case "SHA256":
					return	new SHA256Managed ();
				case "SHA384":
					return	new SHA384Managed ();
				case "SHA512":
					return	new SHA512Managed ();
				// "Aes" here stands for either "AES" or "Rijndael" as passed in.
				case "Aes":
					return	new RijndaelManaged ();
			}

			return	null; // null == no suitable algorithm found
		}

		/// <summary>
		/// Returns null when the core is not available, when CreateInstance returns null or when it
		/// throws; a throw also clears _isCoreAvailable, which the check below reads on later
		/// calls.
		/// </summary>
		internal static object TryCreateEnhancedCspObject (string name)
		{
			// Make sure Core is loaded...
			SecuritySettings.LoadCore ();

			if (SecuritySettings._isCoreAvailable) {
				string	cryptoServiceName = ns + name + "CryptoServiceProvider";

				try {
					object	o = SecuritySettings._core.CreateInstance (cryptoServiceName, false);
					if (o != null) {
						return	o;
					}
				} catch {
					// eat any exception
					SecuritySettings._isCoreAvailable = false;
				}

			}

			return	null;
		}

#pragma warning disable 612
		[Obsolete ("This method has been deprecated. Please use DiffieHellmanManaged or DiffieHellmanCryptoServiceProvider instead.")]
		public static void GenerateDiffieHellmanKeys (byte[] G, byte[] P,
			out byte[] privateKey, out byte[] publicKey)
		{
			// Only G and P are set before import; the private and public values are then read back
			// from X and Y of the exported parameters.
			var			parms	= new DiffieHellmanParameters ();
			parms.G = G;
			parms.P = P;

			using (var alg = new AsymmetricKeyAlgorithm()) {
				alg.ImportKey (parms);
				DiffieHellman	h	= (DiffieHellman)alg.Asymmetric;
				parms = h.ExportParameters (true);
				privateKey = parms.X;
				publicKey = parms.Y;
			}
		}

		[Obsolete ("This method has been deprecated. Please use DiffieHellmanManaged or DiffieHellmanCryptoServiceProvider instead.")]
		public static byte[] GetDiffieHellmanSharedSecretKey (byte[] P,
			byte[] privateKey, byte[] otherPublicKey)
		{
			// Builds the key from P and the caller's private value X, then derives the secret from
			// the other party's public value.
			DiffieHellmanParameters		parms = new DiffieHellmanParameters ();
			parms.P = P;
			parms.X = privateKey;

			using (var alg = new AsymmetricKeyAlgorithm()) {
				alg.ImportKey (parms);
				DiffieHellman	h	= (DiffieHellman)alg.Asymmetric;
				return h.GetSharedSecretKey (otherPublicKey, true);
			}
		}
#pragma warning restore 612

		/// <summary>
		/// A length passes if it lies within [MinSize, MaxSize] and is a whole number of SkipSize
		/// steps above MinSize; SkipSize 0 allows only MinSize. E.g. 128..256 step 64: 192 passes
		/// (diff 64, mod 0), 160 fails (diff 32).
		/// </summary>
		static bool IsLegal (KeySizes keySizes, int keyLength)
		{
		    if (keyLength < keySizes.MinSize || keyLength > keySizes.MaxSize)
		        return false;

		    int diff = keyLength - keySizes.MinSize;
		    if (keySizes.SkipSize == 0)
		        return diff == 0;

		    int mod = diff % keySizes.SkipSize;
		    return mod == 0;
		}

		/// <summary>
		/// True if any range accepts the length; an empty array accepts nothing.
		/// </summary>
		internal static bool IsLegal (KeySizes[] keySizes, int keyLength)
		{
			for (int i = 0; i < keySizes.Length; i++) {
				if (IsLegal (keySizes [i], keyLength))
					return true;
			}
			return false;
		}

		/// <summary>
		/// size is in bytes; an injected generator is used here too.
		/// </summary>
		internal static byte[] Generate (int size)
		{
			RandomNumberGenerator	rng	= CreateRandomNumberGenerator ();
			byte[]					data = new byte [size];
			rng.GetBytes (data);
			return	data;
		}

		/// <summary>
		/// A null key is replaced by KeySizeValue / 8 random bytes; a supplied key is checked in
		/// bits, so a 24-byte key is tested as 192.
		/// </summary>
		internal static void CheckKeyAndIV (ref byte[] rgbKey, ref byte[] rgbIV, int KeySizeValue,
			int	BlockSize, CipherMode ModeValue, KeySizes[] LegalKeySizes)
		{
			// key
			if (rgbKey == null)
				rgbKey = Generate (KeySizeValue / 8);
			else {
				if (!IsLegal (LegalKeySizes, rgbKey.Length * 8))
					throw new CryptographicException ("Invalid key size.");
			}

			//	IV is not used by ECB mode
			if (ModeValue != CipherMode.ECB) {
				// The IV must be exactly one block; BlockSize 128 needs 16 bytes, and a null IV
				// gets that many random bytes.
				if (rgbIV == null)
					rgbIV = Generate (BlockSize / 8);
				else {
					if ((rgbIV.Length * 8) != BlockSize)
						throw new CryptographicException ("Invalid IV size.");
				}
			}
			else {
				// In ECB mode any supplied IV is discarded and the caller's reference becomes
				// null.
				rgbIV = null;
			}
		}

		// in some places we need 4 bytes values, in big or little endian format

		internal static uint FromBigEndian (byte[] input, int inputOffset)
		{
			// Most significant byte first: bytes 12 34 56 78 give 0x12345678. inputOffset + 3 must
			// lie inside the array or indexing throws.
			return	(uint)input [inputOffset +0] << 24 |
					(uint)input [inputOffset +1] << 16 |
					(uint)input [inputOffset +2] <<  8 |
							input [inputOffset +3];
		}

		internal static void ToBigEndian (uint n, byte[] output, int outputOffset)
		{
			// Writes the low byte into the last slot and shifts right, so 0x12345678 is stored as
			// 12 34 56 78.
			for (int	i = 3; i >= 0; i--) {
				output [outputOffset + i] = (byte)(n & 0xFF);
				n >>= 8;
			}
		}

		internal static uint FromLittleEndian (byte[] input, int inputOffset)
		{
			// Least significant byte first: bytes 78 56 34 12 give 0x12345678.
			return	(uint)input [inputOffset +0] <<  0 |
					(uint)input [inputOffset +1] <<  8 |
					(uint)input [inputOffset +2] << 16 |
					(uint)input [inputOffset +3] << 24;
		}

		internal static void ToLittleEndian (uint n, byte[] output, int outputOffset)
		{
			for (int i = 0; i < 4; i++) {
				output [outputOffset + i] = (byte)(n & 0xFF);
				n >>= 8;
			}
		}

		internal static void SetRandomNumberGenerator (RandomNumberGenerator rng)
		{
			// Passing null restores a new generator per call.
			_rng = rng;
		}

		public static RandomNumberGenerator CreateRandomNumberGenerator ()
		{
			RandomNumberGenerator	rng = _rng;
			// Reads the field once into a local so the null test and the return see the same value
			// even if it is replaced meanwhile.
			return	rng != null ? rng : RandomNumberGenerator.Create ();
		}

		public static byte[] GetRandomBytes (int count)
		{
			byte[] bytes = new byte [count];
			// A count of zero gives an empty array; a negative count throws when allocating.
			CreateRandomNumberGenerator ().GetBytes (bytes);
			return	bytes;
		}

		public static byte[] DecodeSignature (byte[] encodedSignature, KeyAlgorithm keyAlgorithm)
		{
			// RSA signatures pass through unchanged; DSA signatures are ASN.1-decoded into
			// DssSigValue and its GetSignature result returned. EncodeSignature below is the
			// reverse.
			switch (keyAlgorithm) {
				case KeyAlgorithm.RSA:
					return	encodedSignature;
				case KeyAlgorithm.DSA:
					var val = new DssSigValue ();
					Asn1Decoder.Decode (val, encodedSignature);
					return val.GetSignature ();
				default:
					throw new CryptographicException ("Unsupported signature algorithm.");
			}
		}

		public static byte[] EncodeSignature (byte[] signature, KeyAlgorithm keyAlgorithm)
		{
			switch (keyAlgorithm) {
				case KeyAlgorithm.RSA:
					return	signature;
				case KeyAlgorithm.DSA:
					var val = new DssSigValue (signature);
					return	Asn1Encoder.Encode (val);
				default:
					throw new CryptographicException ("Unsupported signature algorithm.");
			}
		}

		/*
		 * Return true if the given algorithm has no private key. 
		 */
		internal static bool IsPublicKeyOnly (AsymmetricAlgorithm alg)
		{
			// Only the two CSP classes report key presence; any other algorithm, or null, gives
			// false.
			var rsa = alg as RSACryptoServiceProvider;
			if (rsa != null) {
			    return rsa.PublicOnly;
			}
			else {
				var dsa = alg as DSACryptoServiceProvider;
				if (dsa != null) {
				    return dsa.PublicOnly;
				}
				else {
				    return false;
				}
			}
		}

		/// <summary>
		/// Translates alg to its OID string when AlgorithmToOid knows it. If the result is
		/// "MD5SHA1" and the key is a CSP, a non-public static method is invoked by reflection; if
		/// none is found, the public key is copied into an RSAManaged and verified there.
		/// </summary>
		internal static bool VerifyHash (RSA rsa, byte[] hash, string alg, byte[] signature)
		{
			if (rsa == null) {
				throw new ArgumentNullException ("rsa");
			}

			if (hash == null) {
				throw new ArgumentNullException ("hash");
			}

			if (signature == null) {
				throw new ArgumentNullException ("signature");
			}

			ObjectIdentifier	oid	= RSAManaged.AlgorithmToOid (alg);
			if (oid != null)
				alg	= oid.Value;

			var rsaCsp = rsa as RSACryptoServiceProvider;
			if (rsaCsp != null) {
				if (alg == "MD5SHA1") {
					string methodName;
					Type[] types;
					// The runtime major version picks the member name and signature; below 4 there
					// is one extra trailing int, passed as 0 below.
					if (Environment.Version.Major < 4) {
						methodName = "_VerifySign";
						types = new Type[] { null, typeof(int), typeof(int), typeof(byte[]), typeof(byte[]), typeof(int) };
					} else {
						// Since .NET 4.0 extra parameter was removed
						methodName = "VerifySign";
						types = new Type[] { null, typeof(int), typeof(int), typeof(byte[]), typeof(byte[]) };
					}

					object safeKeyHandle;
					// types[0] stays null here because GetUtilsType fills it with the runtime type
					// of the key handle.
					MethodInfo methodInfo = GetUtilsType (rsaCsp, methodName, types, out safeKeyHandle);

					if (methodInfo != null) {
						try {
							const int CALG_SSL3_SHAMD5 = 32776;
							// The method is static, so the target is null; a
							// TargetInvocationException is rethrown as CertificateException with
							// the inner error.
							return (bool)methodInfo.Invoke (null, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null,
								Environment.Version.Major < 4
								? new object[] { safeKeyHandle, 9216, CALG_SSL3_SHAMD5, hash, signature, 0 }
								: new object[] { safeKeyHandle, 9216, CALG_SSL3_SHAMD5, hash, signature },
								CultureInfo.InvariantCulture);
						} catch (TargetInvocationException ex) {
							throw new CertificateException ("Unable to verify MD5SHA1 hash using RSACryptoServiceProvider.", ex.InnerException);
						}
					} else {
						// The method may not exist in a Mono build, so try using the RSAManaged implementation.
						RSAParameters param = rsa.ExportParameters (false);
						// Public parameters suffice for verification; control then reaches the
						// RSAManaged call at the end.
						rsa = new RSAManaged ();
						rsa.ImportParameters (param);
					}
				} else {
					// Any other algorithm on a CSP key is verified by the CSP itself.
					return	rsaCsp.VerifyHash (hash, alg, signature);
				}
			}
			return	RSAManaged.VerifyHash (rsa, hash, alg, signature);
		}

		internal static byte[] SignHash (RSA rsa, byte[] hash, string alg, bool silent)
		{
			if (rsa == null) {
				throw new ArgumentNullException ("rsa");
			}

			if (hash == null) {
				throw new ArgumentNullException ("hash");
			}
			return SignHash (rsa, hash, alg, silent, null);
		}

		internal delegate RSAParameters GetRSAParametersDelegate (bool exportPrivateKeys, bool silent);
		/// <summary>
		/// Same shape as VerifyHash: OID translation, CSP SignHash for any alg but "MD5SHA1",
		/// reflection for "MD5SHA1", and RSAManaged for non-CSP keys and the fallback.
		/// </summary>
		internal static byte[] SignHash (RSA rsa, byte[] hash, string alg, bool silent, GetRSAParametersDelegate getParameters) {
			ObjectIdentifier oid = RSAManaged.AlgorithmToOid (alg);
			if (oid != null) {
				alg = oid.Value;
			}

			var rsaCsp = rsa as RSACryptoServiceProvider;
			if (rsaCsp != null) {
				if (alg != "MD5SHA1") {
					return rsaCsp.SignHash (hash, alg);
				} else {
					string methodName;
					Type[] types;
					if (Environment.Version.Major < 4) {
						methodName = "_SignValue";
						types = new Type[] { null, typeof(int), typeof(int), typeof(int), typeof(byte[]), typeof(int) };
					} else {
						// Since .NET 4.0 extra parameter was removed
						methodName = "SignValue";
						types = new Type[] { null, typeof(int), typeof(int), typeof(int), typeof(byte[]) };
					}

					object safeKeyHandle;
					MethodInfo methodInfo = GetUtilsType (rsaCsp, methodName, types, out safeKeyHandle);

					if (methodInfo != null) {
						try {
							// The key container's KeyNumber is passed as an int ahead of the other
							// arguments.
							var keyNumber = (int) rsaCsp.CspKeyContainerInfo.KeyNumber;
							const int CALG_SSL3_SHAMD5 = 32776;
							return (byte[])methodInfo.Invoke (null, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null,
								Environment.Version.Major < 4
								? new object[] { safeKeyHandle, keyNumber, 9216, CALG_SSL3_SHAMD5, hash, 0 }
								: new object[] { safeKeyHandle, keyNumber, 9216, CALG_SSL3_SHAMD5, hash },
								CultureInfo.InvariantCulture);
						} catch (TargetInvocationException ex) {
							throw new CertificateException ("Unable to sign MD5SHA1 hash using an associated RSACryptoServiceProvider using reflection.", ex.InnerException);
						}
					} else {
						// The method isn't available so try to sign with an internally created RSAManaged object
						RSAParameters restoredKey = (getParameters != null) ? getParameters (true, true) : rsa.ExportParameters (true);
						// and we can sign this hash with RSAManaged instead
						rsa = new RSAManaged ();
						// Without a callback, the private parameters come from
						// rsa.ExportParameters(true), which needs an exportable key.
						rsa.ImportParameters (restoredKey);
					}
				}
			}
			return RSAManaged.SignHash (rsa, hash, alg);
		}

		/// <summary>
		/// Calls the non-public GetKeyPair on the CSP, reads its _safeKeyHandle field and writes
		/// the handle's runtime type into types[0]. It then looks up the named static method on
		/// "System.Security.Cryptography.Utils" in the CSP's assembly. Returns null if GetKeyPair
		/// or the handle is missing or no method matches; GetType with true throws if Utils is
		/// absent.
		/// </summary>
		private static MethodInfo GetUtilsType (RSACryptoServiceProvider rsaCsp, string methodName, Type[] types, out object safeKeyHandle) {
			Type rsaCspType = rsaCsp.GetType ();

			MethodInfo getKeyPairMethodInfo = rsaCspType.GetMethod ("GetKeyPair", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
			if (getKeyPairMethodInfo == null) {
				safeKeyHandle = null;
				return null;
			}
			getKeyPairMethodInfo.Invoke (rsaCsp, new object[0]);
			safeKeyHandle = rsaCspType.InvokeMember ("_safeKeyHandle", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField, null, rsaCsp, null);
			if (safeKeyHandle == null)
				return null;

			types [0] = safeKeyHandle.GetType ();
			Type utilsType = rsaCspType.Assembly.GetType ("System.Security.Cryptography.Utils", true);
			MethodInfo methodInfo = utilsType.GetMethod (methodName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, types, null);
			return methodInfo;
		}
	}
}
