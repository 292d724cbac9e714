/*
 * Asks the Windows network API for level-2 information about one share on a server and reports
 * whether that share counts as hidden: its type word must have the high bit set and its
 * maximum-uses count must be nonzero. ShareInfo2 mirrors the record returned at level 2.
 * NetShareGetInfo allocates and fills the native buffer, the record is copied out, and
 * NetApiBufferFree releases the buffer. GetErrorMessage turns status codes into readable text.
 */
using System;
using System.Runtime.InteropServices;

class HiddenShareChecker
{
    /// <summary>
    /// Sequential layout maps the fields, in declared order, onto the native level-2 record; each
    /// string field is marshaled as a wide-character pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet =
      CharSet.Auto)]
    private struct ShareInfo2
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string NetName;         //netname
        public uint ShareType;          //type
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Remark;         //remark
        public uint Permissions;     //permissions
        public uint MaxUses;     //max_uses
        public uint CurrentUses;     //current_uses
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Path;         //path
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Passwd;         //passwd
    }

    /// <summary>
    /// On success bufptr receives a buffer the API allocated, which must be released with
    /// NetApiBufferFree.
    /// </summary>
    [DllImport("Netapi32", CharSet = CharSet.Auto)]
    private static extern int NetShareGetInfo(
       [MarshalAs(UnmanagedType.
          LPWStr)] string servername,
       [MarshalAs(UnmanagedType.
          LPWStr)] string netname,
       int level,
       ref IntPtr bufptr);

    [DllImport("Netapi32", CharSet = CharSet.Auto)]
    private static extern int NetApiBufferFree(
      IntPtr buffer);

    /// <summary>
    /// Status codes that NetShareGetInfo can return, matched against its result.
    /// </summary>
    private const int ErrorAccessDenied = 5;
    private const int ErrorInvalidLevel = 124;
    private const int ErrorInvalidParameter = 87;
    private const int ErrorMoreData = 234;
    private const int ErrorNotEnoughMemory = 8;
    private const int NerrBufTooSmall = 2123;
    private const int NerrNetNameNotFound = 2310;
    private const int NerrSuccess = 0;

    /// <summary>
    /// Returns text for the listed codes and null for any other code, success (0) included.
    /// </summary>
    private static string GetErrorMessage(int errorCode)
    {
        switch (errorCode)
        {
            case ErrorAccessDenied:
                {
                    return
                    "The user does not have access " +
                    "to the requested information.";
                }
            case ErrorInvalidLevel:
                {
                    return
                    "The value specified for the " +
                      "level parameter is invalid.";
                }
            case ErrorInvalidParameter:
                {
                    return
                    "The specified parameter " +
                      "is invalid.";
                }
            case ErrorMoreData:
                {
                    return
                    "More entries are available. " +
                      "Specify a large enough buffer to " +
                      "receive all entries.";
                }
            case ErrorNotEnoughMemory:
                {
                    return "Insufficient memory is " +
                      "available.";
                }
            case NerrBufTooSmall:
                {
                    return "The supplied buffer is " +
                      "too small.";
                }
            case NerrNetNameNotFound:
                {
                    return "The share name does " +
                      "not exist.";
                }
        }
        return null;
    }
    public bool IsHiddenShare(string serverName, string shareName)
    {
        bool isHidden = false;
        IntPtr buffer = System.IntPtr.Zero;
        // Level 2 selects the layout that ShareInfo2 describes.
        int result = NetShareGetInfo(serverName, shareName, 2, ref buffer);
        if (result == NerrSuccess)
        {
            // Copies the record, strings included, into managed memory, so the native buffer can
            // be freed right after.
            ShareInfo2 info = (ShareInfo2)Marshal.PtrToStructure(buffer, typeof(ShareInfo2));
            // 2147483648 is 0x80000000, the same bit AddShare in ShareRemover adds for hidden
            // shares; with type 0x80000000 but MaxUses 0 the result is still false.
            if ((info.ShareType & 2147483648) != 0 && info.MaxUses != 0)
            {
                isHidden = true;
            }
            else
            {
                isHidden = false;
            }
            // Only the success path holds a buffer to free.
            NetApiBufferFree(buffer);
        }
        else
        {
            // Any failure, such as an unknown share name or denied access, yields false instead of
            // an exception.
            isHidden = false;
        }

        return isHidden;
    }
}
