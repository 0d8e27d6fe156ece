namespace CYSALIO.LPF.sch
{
    /// <summary>
    /// The SSH session and channel types that the ported interfaces (Identity, Request,
    /// ForwardedTCPIPDaemon) name in their signatures. The port brought the interfaces only; nothing
    /// implements or calls them, so these carry no members.
    /// </summary>
    public class Session
    {
    }

    public abstract class Channel
    {
    }

    public class ChannelForwardedTCPIP : Channel
    {
    }
}
