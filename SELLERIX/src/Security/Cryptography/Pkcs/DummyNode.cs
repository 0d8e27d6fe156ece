namespace SELLERIX.Security.Cryptography.Pkcs
{
    /// <summary>
    ///  A no-op node used to skip undesirable parts of a stream.
    /// </summary>
    internal sealed class DummyNode : IAsn1Node
    {
        /// <summary>
        ///  An instance of dummy node.
        /// </summary>
        public static readonly DummyNode Value = new DummyNode();

        /// <summary>
        /// The node holds no state, so one shared instance serves every skipped element.
        /// </summary>
        private DummyNode() { }

        /// <inheritdoc />
        public void Begin( Asn1Type type, bool constructed, int position )
        {
        }

        /// <inheritdoc />
        public IAsn1Node CreateNode( Asn1Type type, bool constructed, int position )
        {
            // Returning itself means every nested child of a skipped element is skipped too, at
            // any depth.
            return this;
        }

        /// <inheritdoc />
        public void GrowNode( byte[] buffer, int offset, int count )
        {
        }

        /// <inheritdoc />
        public void Finish()
        {
        }

        /// <summary>
        /// Saving writes nothing, so a skipped element leaves no trace in the re-encoded output.
        /// </summary>
        void IAsn1Node.Save( Asn1Encoder output ) { }
    }
}
