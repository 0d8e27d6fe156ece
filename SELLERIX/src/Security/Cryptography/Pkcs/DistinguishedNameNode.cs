/*
 * Keeps a distinguished name both as raw encoded bytes and as a parsed DistinguishedName. When it
 * is decoded through the parameterless constructor, Value stays null until Finish parses the
 * collected bytes.
 */
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security.Cryptography.Pkcs
{
    internal class DistinguishedNameNode : RawNode
    {
        private DistinguishedName _dn;

        public DistinguishedNameNode()
        {
        }

        public DistinguishedNameNode(DistinguishedName dn)
            : base(dn.ToArray())
        {
            _dn = dn;
        }

        public new DistinguishedName Value
        {
            get
            {
                return _dn;
            }
        }

        public override void Finish()
        {
            base.Finish();
            _dn = new DistinguishedName(base.Value);
        }
    }
}
