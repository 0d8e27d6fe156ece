/*
 * Runnable that also receives a ChannelForwardedTCPIP and an object array argument through its two
 * setters.
 */
using CYSALIO.LPF.java.lang;

namespace CYSALIO.LPF.sch
{
    public interface ForwardedTCPIPDaemon : Runnable
    {
        void setChannel(ChannelForwardedTCPIP channel);
        void setArg(object[] arg);
    }
}
