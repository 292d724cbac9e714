/// <summary>
/// The codes that NetShareAdd and NetShareDel return, and the removal of a share by name.
/// </summary>
partial class ShareRemover
{
    public enum NetShareError
    {
        NERR_Success = 0,
        ERROR_ACCESS_DENIED = 5,
        ERROR_NOT_ENOUGH_MEMORY = 8,
        ERROR_INVALID_PARAMETER = 87,
        ERROR_INVALID_NAME = 123,
        ERROR_INVALID_LEVEL = 124,
        NERR_UnknownDevDir = 2116,
        NERR_RedirectedPath = 2117,
        NERR_DuplicateShare = 2118,
        NERR_BufTooSmall = 2123,
        NERR_NetNameNotFound = 2310
    }

    /// <summary>
    /// Removes the share from the server; the name is used as given, "$" included.
    /// </summary>
    public NetShareError delShare(string server, string shareName)
    {
        return DeleteShare(server, shareName);
    }
}
