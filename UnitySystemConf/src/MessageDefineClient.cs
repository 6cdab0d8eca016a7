/// <summary>
/// Result codes of the friend replies.
/// </summary>
public static class MessageDefineClient
{
    public enum ErrorCodeType
    {
        ERROR_SUCCESS = 0,
    }
}
