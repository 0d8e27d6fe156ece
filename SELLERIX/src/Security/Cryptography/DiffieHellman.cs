using System;
using System.Security.Cryptography;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// Diffie-Hellman key agreement (RFC 2631 notation: prime P, generator G, private X, public
	/// Y = G^X mod P). Byte arrays are unsigned big-endian numbers unless bigEndian is false, in
	/// which case they are little-endian (the CryptoAPI order).
	/// </summary>
	internal abstract class DiffieHellman : AsymmetricAlgorithm
	{
		public abstract DiffieHellmanParameters ExportParameters(bool includePrivateParameters);

		public abstract void ImportParameters(DiffieHellmanParameters parameters);

		/// <summary>
		/// The shared secret otherPublicKey^X mod P.
		/// </summary>
		public abstract byte[] GetSharedSecretKey(byte[] otherPublicKey, bool bigEndian);
	}

	/// <summary>
	/// Diffie-Hellman with managed arithmetic. Importing P and G without X generates a new
	/// private value.
	/// </summary>
	internal class DiffieHellmanManaged : DiffieHellman
	{
		private BigInteger _p;
		private BigInteger _g;
		private BigInteger _x;
		private BigInteger _y;

		protected virtual RandomNumberGenerator CreateRandomNumberGenerator()
		{
			return CryptoHelper.CreateRandomNumberGenerator();
		}

		public override void ImportParameters(DiffieHellmanParameters parameters)
		{
			if (parameters.P == null)
				throw new CryptographicException("The prime P is missing.");
			_p = new BigInteger(1, parameters.P);
			_g = parameters.G == null ? null : new BigInteger(1, parameters.G);
			if (parameters.X != null)
			{
				_x = new BigInteger(1, parameters.X);
			}
			else
			{
				// 1 < x < p - 1
				byte[] random = new byte[(_p.BitLength + 7) / 8];
				RandomNumberGenerator rng = CreateRandomNumberGenerator();
				do
				{
					rng.GetBytes(random);
					_x = new BigInteger(1, random).Mod(_p);
				} while (_x.CompareTo(BigInteger.Two) < 0 || _x.CompareTo(_p.Subtract(BigInteger.Two)) > 0);
			}
			_y = _g == null ? null : _g.ModPow(_x, _p);
			KeySizeValue = _p.BitLength;
		}

		public override DiffieHellmanParameters ExportParameters(bool includePrivateParameters)
		{
			if (_p == null)
				throw new CryptographicException("No key has been imported.");
			DiffieHellmanParameters parameters = new DiffieHellmanParameters();
			parameters.P = _p.ToByteArrayUnsigned();
			parameters.G = _g == null ? null : _g.ToByteArrayUnsigned();
			parameters.Y = _y == null ? null : _y.ToByteArrayUnsigned();
			if (includePrivateParameters)
				parameters.X = _x.ToByteArrayUnsigned();
			return parameters;
		}

		public override byte[] GetSharedSecretKey(byte[] otherPublicKey, bool bigEndian)
		{
			if (_p == null)
				throw new CryptographicException("No key has been imported.");
			byte[] input = (byte[])otherPublicKey.Clone();
			if (!bigEndian)
				Array.Reverse(input);
			BigInteger f = new BigInteger(1, input);
			// RFC 4253, section 8: values outside [1, p-1] must not be accepted
			if (f.CompareTo(BigInteger.One) <= 0 || f.CompareTo(_p.Subtract(BigInteger.One)) >= 0)
				throw new CryptographicException("The other party's public value is out of range.");
			byte[] secret = f.ModPow(_x, _p).ToByteArrayUnsigned();
			if (!bigEndian)
				Array.Reverse(secret);
			return secret;
		}
	}

	/// <summary>
	/// The Diffie-Hellman class CryptoHelper picks where the Windows enhanced DSS/DH provider is
	/// present or FIPS-only mode is on: its private values come from the CSP's random number
	/// generator; the arithmetic is that of DiffieHellmanManaged.
	/// </summary>
	internal sealed class DiffieHellmanCryptoServiceProvider : DiffieHellmanManaged
	{
		protected override RandomNumberGenerator CreateRandomNumberGenerator()
		{
			return new RNGCryptoServiceProvider();
		}
	}
}
