namespace CYSALIOUtil
{
    /// <summary>
    /// Base class of the connection-property objects shown in a property grid
    /// (EllaVex.ServerConnectionProperties). It adds nothing of its own.
    /// </summary>
    public class BaseObject
    {
    }
}
