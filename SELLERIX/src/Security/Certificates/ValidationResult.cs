/*
 * Immutable result of one certificate check, set once through the internal constructor and read
 * through properties.
 */
using System;

namespace SELLERIX.Security.Certificates
{
	[Serializable]
	internal class ValidationResult
	{
		private long _status;
		private bool _valid;
		private int _errorCode;
		
		public CertificateVerificationStatus Status
		{
			get
			{
				// The stored long is cast to the enum on each read, so values outside its defined
				// members pass through unchanged.
				return (CertificateVerificationStatus) this._status;
			}
		}
		
		public bool Valid
		{
			get
			{
				return this._valid;
			}
		}
		
		public int ErrorCode
		{
			get
			{
				return this._errorCode;
			}
		}
		
		internal ValidationResult(bool valid, long status, int errorCode)
		{
			this._valid = valid;
			this._status = status;
			this._errorCode = errorCode;
		}
	}
}
