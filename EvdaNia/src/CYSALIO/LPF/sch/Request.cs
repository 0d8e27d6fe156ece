using CYSALIO.LPF;
using CYSALIO.LPF.sch;
using CYSALIO.LPF.java.lang;

namespace CYSALIO.LPF.sch
{
    /// <summary>
    /// Represents a channel request
    /// </summary>
    internal interface Request
    {
        /// <summary>
        /// Tells whether the request is sent expecting a reply from the peer.
        /// </summary>
        bool waitForReply();
        void request(Session session, Channel channel);
    }
}
