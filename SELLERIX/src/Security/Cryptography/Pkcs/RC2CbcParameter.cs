/*
 * Represents the RC2-CBC parameter SEQUENCE made of a version integer and an IV octet string. The
 * constructor turns a key length in bits into the version number it stores, and KeyLength reverses
 * that mapping. Decoding fills the two child nodes by their position, and Save writes them back as
 * one DER sequence.
 */
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography.Pkcs {
    internal class RC2CbcParameter : IAsn1Node {
        private readonly IntegerNode _version;
        private readonly OctetStringNode _iv;

        public RC2CbcParameter() {
            _version = new IntegerNode();
            _iv = new OctetStringNode();
        }

        /// <summary>
        /// Only 40, 64 and 128 are accepted; for example, 128 is stored as version 58, and any
        /// other length throws.
        /// </summary>
        public RC2CbcParameter(int keyLength, byte[] iv) {
            switch (keyLength) {
                case 40:
                    keyLength = 160;
                    break;
                case 64:
                    keyLength = 120;
                    break;
                case 128:
                    keyLength = 58;
                    break;
                default:
                    throw new CryptographicException("Invalid RC2 key length encountered.");
            }

            _version = new IntegerNode(keyLength);
            _iv = new OctetStringNode(iv, true);
        }

        public int KeyLength {
            get {
                // This reverses the constructor's mapping, so a decoded version other than 160,
                // 120 or 58 throws instead of yielding a length.
                switch (_version.ToInt32()) {
                    case 160:
                        return 40;
                    case 120:
                        return 64;
                    case 58:
                        return 128;
                    default:
                        throw new CryptographicException("Invalid RC2 key length encountered.");
                }
            }
        }

        public byte[] IV {
            get {
                return _iv.Value;
            }
        }

        void IAsn1Node.Begin(Asn1Type type, bool constructed, int position) {
            Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
        }

        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position) {
            // Position 0 is the version and position 1 the IV; any further element gets null.
            switch (position) {
                case 0:
                    return _version;

                case 1:
                    return _iv;

                default:
                    return null;
            }
        }

        void IAsn1Node.GrowNode(byte[] buffer, int offset, int count) {
        }

        void IAsn1Node.Finish() {
        }

        void IAsn1Node.Save(Asn1Encoder output) {
            output.BeginDer();
            output.WriteSequence(new IAsn1Node[] { _version, _iv });
            output.EndDer();
        }
    }
}
