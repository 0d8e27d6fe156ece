namespace TalveRel
{
    /// <summary>
    /// Application-wide settings of the client tools. WindowsPWDChangeServicePort is the port of the
    /// Windows password-change service that GetServicePWDChangePort hands out for Windows services
    /// (connection type 1); the host program sets it.
    /// </summary>
    public static class SELLERIXApp
    {
        public static int WindowsPWDChangeServicePort = 0;
    }
}
