namespace TalveRel
{
    /// <summary>
    /// The session's IP/MAC filter holder: InitializeCommonFunctions creates it for the session
    /// and clears it on reset; the filter mode itself is CommonFunctions.gMacIPFilterMode.
    /// </summary>
    public class IPMACManager
    {
    }
}
