/*
 * Parses a PKCS #10 certification request given as DER bytes or as a Base-64 text block between
 * BEGIN/END CERTIFICATE REQUEST lines, and exposes its subject, public key, attributes and
 * requested DNS alternative names. The constructor hands the bytes to Asn1Decoder, which drives
 * this class through the IAsn1Node callbacks: Begin checks the outer sequence, CreateNode supplies
 * one child node per element, and Finish checks that all three exist and decodes the captured
 * request info a second time into a parsed form. Validate and the properties read that parsed
 * form, so they rely on construction having finished. Save writes the three stored child nodes
 * back as one sequence.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using SELLERIX.Utility;
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security.Cryptography.Pkcs
{
    // Represents a certification request defined in RFC 2986.
    internal class CertificationRequest : IAsn1Node
    {
        // Create CertificationRequest from DER-encoded or Base-64 encoded array.
        public CertificationRequest(byte[] request)
        {
            if (request == null)
                throw new ArgumentNullException("request");
            if (request.Length == 0)
                throw new ArgumentException("No data.", "request");
            // 0x30 is the DER tag of a constructed SEQUENCE, the outer type of a request. Any
            // other first byte is treated as text, and DecodeBase64 throws CryptographicException
            // unless it has the expected header and footer.
            if (request[0] != 0x30)
                request = DecodeBase64(request);

            Asn1Decoder.Decode(this, request);
        }

        // Decode X.509 certification request from Base-64 format.
        private static byte[] DecodeBase64(byte[] data)
        {
            // Check that string contains Ascii characters only.
            for (int i = 0; i < data.Length; i++)
            {
                // Bytes of 127 or more are rejected before ASCII decoding, so non-ASCII input
                // fails here rather than being turned into other characters.
                if (data[i] >= 127)
                    throw new CryptographicException("Invalid certification request format.");
            }

            string str = EncodingTools.ASCII.GetString(data, 0, data.Length);
            // Trimming lets leading and trailing whitespace or line breaks pass the StartsWith and
            // EndsWith checks below.
            str = str.Trim();

            // Replace New with Certificate
            str = str.Replace("NEW CERTIFICATE REQUEST", "CERTIFICATE REQUEST");

            // After the Replace above, "NEW CERTIFICATE REQUEST" headers also match these two
            // markers.
            string strStart = "-----BEGIN CERTIFICATE REQUEST-----";
            string strEnd = "-----END CERTIFICATE REQUEST-----";

            // Check certification request header.
            if (!str.StartsWith(strStart, StringComparison.Ordinal))
                throw new CryptographicException("Invalid certification request format.");

            // Check certification request footer.
            if (!str.EndsWith(strEnd, StringComparison.Ordinal))
                throw new CryptographicException("Invalid certification request format.");

            // Retrieve Base-64 part of data.
            str = str.Substring(strStart.Length, str.Length - strStart.Length - strEnd.Length);

            // Convert.FromBase64String skips whitespace, so line breaks left between header and
            // footer do not break decoding.
            try
            {
                // Decode Base-64 encoded data.
                return Convert.FromBase64String(str);
            }
            catch (FormatException e)
            {
                // Wrapping the FormatException means callers see CryptographicException for every
                // malformed text input handled here.
                throw new CryptographicException("Invalid Base-64 encoding of a certification request.", e);
            }
        }

        /// <summary>
        /// Returns false if the signature does not verify or the subjects differ. Throws
        /// CryptographicException when the digest taken from the signature algorithm has no hashing
        /// implementation.
        /// </summary>
        public bool Validate(DistinguishedName subject)
        {
            // Retrieve signing algorithm.
            HashAlgorithmType digestAlgorithm = _signatureAlgorithm.ToDigestAlgorithm();
            // The digest algorithm is turned back into an identifier only to obtain a hashing
            // object for it.
            AlgorithmIdentifier hashAlgorithmId = AlgorithmIdentifier.FromDigestAlgorithm(digestAlgorithm);
            HashingAlgorithm hashAlgorithm = hashAlgorithmId.GetHashAlgorithm();
            if (hashAlgorithm == null)
                throw new CryptographicException("Unsupported hash algorithm.");

            // Calculate hash value of encoded PKCS #10 certification request info.
            byte[] hash = hashAlgorithm.ComputeHash(_certificationRequestInfo.Value);

            // Verify signature of hash value.
            using (AsymmetricKeyAlgorithm key = new AsymmetricKeyAlgorithm())
            {
                // The key comes from the request itself, so success shows the signer holds the
                // private key matching the enclosed public key.
                key.ImportKey(_certificationRequestInfoParsed.PublicKeyInfo);
                if (!key.VerifyHash(hash, digestAlgorithm, _signature.Value))
                    return false;
            }

            // Check signed subject DN with specified subject DN.
            if (_certificationRequestInfoParsed.Subject.ToString() != subject.ToString())
                return false;

            return true;
        }

        /// <summary>
        /// Returns the parsed key object directly, while the obsolete PublicKeyInfo below converts
        /// it on every call.
        /// </summary>
        public PublicKeyInfo PublicKey
        {
            get { return _certificationRequestInfoParsed.PublicKeyInfo; }
        }

        [Obsolete("This property is deprecated. Use PublicKey property instead.", false)]
        public SubjectPublicKeyInfo PublicKeyInfo
        {
            get { return _certificationRequestInfoParsed.PublicKeyInfo.ToSubjectPublicKeyInfo(); }
        }

        /// <summary>
        /// Returns the normalized subject stored by Finish. Validate instead compares the
        /// unnormalized parsed subject by ToString.
        /// </summary>
        public DistinguishedName Subject
        {
            get { return _subject; }
        }

        public string[] GetAlternativeHostnames()
        {
            CertificateExtension altNames = null;

            foreach (CryptographicAttributeNode attribute in _certificationRequestInfoParsed.Attributes)
            {
                // Search for extension request attribute.
                if (attribute.Oid.Value != "1.2.840.113549.1.9.14")
                    continue;

                // There MUST be at least one value.
                if (attribute.Values.Count == 0)
                    continue;

                // Attribute value may contain multiple certificate extensions.
                byte[] value = attribute.Values[0];
                CertificateExtensionCollection extensions = new CertificateExtensionCollection(value);

                // Search for alternative name extension.
                for (int i = 0; i < extensions.Count; i++)
                {
                    if (extensions[i].Oid != "2.5.29.17")
                        continue;

                    // There is a requested alternative name extension.
                    altNames = extensions[i];
                    break;
                }

                // Stops searching the other attributes once an extension has been found.
                if (altNames != null)
                    break;
            }

            if (altNames == null)
                return null;

            // Decode alternative names extension.
            GeneralNameCollection names = new GeneralNameCollection();
            Asn1Decoder.Decode(names, altNames.Value);

            // Concat DNS names in a alternative names extension.
            ArrayList hostnames = new ArrayList();
            foreach (string name in names.GetNames(GeneralNameKind.Dns))
                hostnames.Add(name);

            if (hostnames.Count == 0)
                return null;

            return (string[])hostnames.ToArray(typeof(string));
        }

        public CryptographicAttributeCollection Attributes
        {
            get { return _certificationRequestInfoParsed.Attributes; }
        }

        void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
        {
            // The request is checked against a constructed SEQUENCE before any of its children are
            // created.
            Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
        }

        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
        {
            // Positions 0, 1 and 2 are certificationRequestInfo, signatureAlgorithm and signature.
            // Null is returned for any later position.
            switch (position)
            {
                case 0: _certificationRequestInfo = new RawNode(); return _certificationRequestInfo;
                case 1: _signatureAlgorithm = new AlgorithmIdentifier(); return _signatureAlgorithm;
                case 2: _signature = new BitStringNode(); return _signature;
            }
            return null;
        }

        /// <summary>
        /// The outer sequence keeps no bytes of its own, because all content goes to the child
        /// nodes.
        /// </summary>
        void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
        {
        }

        /// <summary>
        /// Runs after the children have been decoded, so it can reject any missing element before
        /// it parses the request info.
        /// </summary>
        void IAsn1Node.Finish()
        {
            if (_certificationRequestInfo == null)
                throw new CryptographicException("Certificate request info not found in certification request.");
            if (_signatureAlgorithm == null)
                throw new CryptographicException("Signature algorithm not found in certification request.");
            if (_signature == null)
                throw new CryptographicException("Signature not found in certification request.");

            // Decode certification request info.
            _certificationRequestInfoParsed = new CertificationRequestInfo();
            Asn1Decoder.Decode(_certificationRequestInfoParsed, _certificationRequestInfo.Value);

            // Retrieve normalized subject name.
            _subject = _certificationRequestInfoParsed.Subject.Normalize();
        }

        void IAsn1Node.Save(Asn1Encoder output)
        {
            // Writes the stored nodes rather than the parsed copy, so the request info is emitted
            // from its captured raw form.
            output.WriteSequence(
                _certificationRequestInfo,
                _signatureAlgorithm,
                _signature
            );
        }

        /// <summary>
        /// The request info is kept raw so that Validate hashes the bytes as they were received.
        /// </summary>
        RawNode _certificationRequestInfo;
        AlgorithmIdentifier _signatureAlgorithm;
        BitStringNode _signature;
        /// <summary>
        /// Built in Finish from the raw bytes. PublicKey, Attributes, Validate and
        /// GetAlternativeHostnames all read it.
        /// </summary>
        CertificationRequestInfo _certificationRequestInfoParsed;
        DistinguishedName _subject;
    }
}
