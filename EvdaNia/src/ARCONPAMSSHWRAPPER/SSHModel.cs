namespace ARCONPAMSSHWRAPPER
{
    /// <summary>
    /// The SSH key model handed to CommonFunctions.InsertSSHKey by the SSH wrapper; InsertSSHKey
    /// reads none of its members.
    /// </summary>
    public class SSHModel
    {
    }
}
