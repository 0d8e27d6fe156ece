using System.Security.Cryptography.X509Certificates;
using SELLERIX.Security.Certificates;


namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// Represents the result of the validation of a signature
	/// </summary>
    /// <remarks>
    /// Signature validation encompasses the action of checking the timestamps
    /// presents in the signature (if such checking was requested). It does not
    /// encompass the validity of the certificate used to sign.
    /// </remarks>
	public class SignatureValidationResult
	{
		SignatureValidationStatus _status;
		CertificateVerificationStatus _certificateStatus;

		internal SignatureValidationResult()
		{
		}

		/// <summary>
		/// The status of the validation of the signature.
		/// </summary>
		public SignatureValidationStatus Status
		{
			get { return _status; }
		}

		/// <summary>
		/// The status of the validation of the certificate used to sign.
		/// </summary>
		public CertificateVerificationStatus CertificateValidationStatus
		{
			get { return _certificateStatus; }
		}

		/// <summary>
		/// Signals whether the signature is valid, that is, no problem was recorded.
		/// </summary>
		public bool Valid
		{
			// Only _status is checked. An invalid certificate still makes this false, because
			// SetCertificateValidationResult adds CertificateNotValid to _status.
			get { return _status == 0; }
		}

		internal void AddProblem(SignatureValidationStatus problem)
		{
			// Flags are ORed, so problems accumulate and are never cleared.
			_status |= problem;
		}

		internal void AddResult(SignatureValidationResult result)
		{
            // Merging keeps every flag from both results.
            _status |= result._status;
            _certificateStatus |= result._certificateStatus;
		}

        internal void SetCertificateValidationResult(ValidationResult result)
        {
            _certificateStatus |= result.Status;
            if (!result.Valid)
                _status |= SignatureValidationStatus.CertificateNotValid;
        }
	}
}
