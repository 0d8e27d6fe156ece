namespace APP.Common
{
    /// <summary>
    /// Output format named in the replies.
    /// </summary>
    public enum APIResponseType
    {
        json,
        Success,
        OK,
        A
    }
}
