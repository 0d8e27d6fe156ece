/*
 * Locates the certificate chain matching a CMS subject identifier, either by issuer and serial
 * number or by subject key identifier. The caller-supplied finder from CreateFinder scans its own
 * chains first and returns the whole chain containing a match, otherwise deferring to Default.
 * Default searches the additional store, then the My, TrustedPeople and AddressBook system stores,
 * and builds a chain from the first certificate found; InternalOnly stops after the additional
 * store.
 */
using System;
using System.Security.Cryptography;
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security.Cryptography.Pkcs
{
    internal abstract class CertificateFinder
    {
        #region Public fields

        /// <summary>
        /// Gets an instance of the <see cref="ICertificateFinder"/> interface
        /// which finds certificates in the system certificate stores or additional certificate store.
        /// </summary>
        public static readonly ICertificateFinder Default = new FinderDefault(false);

        /// <summary>
        /// Searches only the additional store passed to Find and returns null when it has no match.
        /// </summary>
        internal static readonly ICertificateFinder InternalOnly = new FinderDefault(true);

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateFinder" /> class.
        /// </summary>
        private CertificateFinder()
        {
            // This method is private to prevent this class from being derived from.
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates a new instance of the <see cref="ICertificateFinder"/> interface which finds certificates in
        /// specified certificate chains.
        /// </summary>
        /// <param name="certificates">The certificate chains.</param>
        /// <returns>An instance of the <see cref="ICertificateFinder"/> interface
        /// which finds certificates in specified certificate chains.</returns>
        public static ICertificateFinder CreateFinder(params CertificateChain[] certificates)
        {
            // The chains array is kept as given, not copied; null is allowed and simply skips the
            // local search.
            return new CertificateChainFinder(certificates);
        }

        #endregion

        #region Helper Types

        private sealed class CertificateChainFinder : ICertificateFinder
        {
            private readonly CertificateChain[] _chains;

            public CertificateChainFinder(CertificateChain[] chains)
            {
                _chains = chains;
            }

            #region ICertificateFinder Members

            /// <summary>
            /// Checks every certificate of every chain in order and returns the first chain
            /// containing a match, not just the matching certificate.
            /// </summary>
            public CertificateChain Find(SubjectIdentifier subjectIdentifier, CertificateStore additional)
            {
                if (_chains != null)
                {
                    for (int i = 0; i < _chains.Length; i++)
                    {
                        for (int j = 0; j < _chains[i].Count; j++)
                        {
                            switch (subjectIdentifier.Type)
                            {
                                case SubjectIdentifierType.IssuerAndSerialNumber:
                                    // Issuers are compared by their string forms, serial numbers
                                    // by their bytes.
                                    if (subjectIdentifier.Issuer.ToString() == _chains[i][j].GetIssuer().ToString() &&
                                        IntegerNode.Compare(subjectIdentifier.SerialNumber, _chains[i][j].GetSerialNumber()))
                                        return _chains[i];
                                    break;
                                case SubjectIdentifierType.SubjectKeyIdentifier:
                                    byte[] id = _chains[i][j].GetSubjectKeyIdentifier();
                                    byte[] key = subjectIdentifier.SubjectKeyIdentifier;

                                    if (IntegerNode.Compare(key, id))
                                        return _chains[i];

                                    // When the certificate carries no key identifier, two computed
                                    // forms are tried instead.
                                    if (id == null)
                                    {
                                        HashingAlgorithm ha = new HashingAlgorithm(HashingAlgorithmId.SHA1);

                                        // 1. The keyIdentifier is composed of the 160-bit SHA-1 hash of the value of the BIT STRING subjectPublicKey
                                        // (excluding the tag, length, and number of unused bits).
                                        id = ha.ComputeHash(_chains[i][j].GetPublicKey());

                                        if (IntegerNode.Compare(key, id))
                                            return _chains[i];

                                        // 2. The keyIdentifier is the SHA-1 hash of the encoded public key info.

                                        RSAParameters rsaParameters = _chains[i][j].GetRSAParameters(false, true);
                                        PublicKeyInfo keyInfo = new PublicKeyInfo(rsaParameters);

                                        id = ha.ComputeHash(keyInfo.Encode());

                                        if (IntegerNode.Compare(key, id))
                                            return _chains[i];
                                    }
                                    // Identifier types other than the two handled here never match
                                    // a local chain.
                                    break;
                            }
                        }
                    }
                }

                // No local match falls through to the default store search, including the
                // additional store.
                return Default.Find(subjectIdentifier, additional);
            }

            #endregion
        }

        private sealed class FinderDefault : ICertificateFinder
        {
            private readonly bool _additionalOnly;

            public FinderDefault(bool additionalOnly)
            {
                _additionalOnly = additionalOnly;
            }

            #region ICertificateFinder Members

            /// <summary>
            /// The additional store is searched before any system store.
            /// </summary>
            public CertificateChain Find(SubjectIdentifier subjectIdentifier, CertificateStore additional)
            {
                if (additional != null)
                {
                    CertificateChain chain = Find(additional, subjectIdentifier, additional);

                    if (chain != null)
                        return chain;
                }

                if (_additionalOnly)
                    return null;

                // System stores are tried in this fixed order, and the first one with a match
                // wins.
                CertificateStoreNameType[] storeNames = new CertificateStoreNameType[] {
                CertificateStoreNameType.My,
                CertificateStoreNameType.TrustedPeople,
                CertificateStoreNameType.AddressBook,
            };

                for (int i = 0; i < storeNames.Length; i++)
                {
                    // Missing stores are skipped rather than opened.
                    if (!CertificateStore.Exists(storeNames[i]))
                        continue;

                    CertificateStore store = new CertificateStore(storeNames[i]);
                    CertificateChain chain = Find(store, subjectIdentifier, additional);
                    // The chain is built before the store is disposed.
                    store.Dispose();

                    if (chain != null)
                        return chain;
                }

                return null;
            }

            private static CertificateChain Find(CertificateStore store, SubjectIdentifier subjectIdentifier, CertificateStore additional)
            {
                DistinguishedName issuer = subjectIdentifier.Issuer;
                byte[] serialNumber = subjectIdentifier.SerialNumber;
                byte[] keyIdentifier = subjectIdentifier.SubjectKeyIdentifier;
                Certificate[] certificates;

                // Any type other than IssuerAndSerialNumber is looked up by subject key
                // identifier.
                if (subjectIdentifier.Type == SubjectIdentifierType.IssuerAndSerialNumber)
                    certificates = store.FindCertificates(issuer, serialNumber, CertificateFindOptions.None);
                else
                    certificates = store.FindCertificates(CertificateFindType.SubjectKeyIdentifier, keyIdentifier, CertificateFindOptions.None);

                if (certificates.Length == 0)
                    return null;

                // Only the first certificate found is used; its chain is built with help from the
                // additional store.
                CertificateChain chain = CertificateChain.BuildFromDefault(certificates[0], additional);

                return chain;
            }

            #endregion
        }
        #endregion
    }
}
