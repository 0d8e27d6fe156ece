namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Stand-in: the TLS record and handshake engine is not part of this library (SslStream does
	/// TLS); TlsSocket carries the connection parameters that the certificate verifiers and
	/// request handlers read.
	/// </summary>
	internal class TlsSocket
	{
		private readonly TlsParameters _parameters;

		public TlsSocket(TlsConnectionEnd entity)
		{
			_parameters = new TlsParameters(entity);
		}

		public TlsParameters Parameters
		{
			get { return _parameters; }
		}
	}

	/// <summary>
	/// Entity: which end of the connection this side is.
	/// </summary>
	internal class TlsParameters
	{
		private readonly TlsConnectionEnd _entity;

		public TlsParameters(TlsConnectionEnd entity)
		{
			_entity = entity;
		}

		public TlsConnectionEnd Entity
		{
			get { return _entity; }
		}
	}
}
