/*
 * Creates and deletes network shares through the Windows network API. AddShare fills a level-502
 * share record, copies it into unmanaged memory, passes it to NetShareAdd and then frees it.
 * DeleteShare calls NetShareDel. Both methods put two backslashes in front of a server name that
 * lacks them and return the native status cast to NetShareError.
 */
using System;
using System.Runtime.InteropServices;

partial class ShareRemover
{
    /// <summary>
    /// Field order matches the level-502 record; Passwd and SecurityDescriptor are raw pointers and
    /// are left zero.
    /// </summary>
    public struct ShareInfo502
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string NetName;     //netname
        public uint ShareType;      //type
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Remark;     //remark
        public int Permissions; //permissions
        public int MaxUses; //max_uses
        public int CurrentUses;//current_uses 
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Path;     //path
        public IntPtr Passwd; //passwd
        public int Reserved; //reserved
        public IntPtr SecurityDescriptor; //security_descriptor

    }
    #region Using Windows Directory Services

    [DllImport("Netapi32.dll", EntryPoint = "NetShareAdd")]
    static extern int NetShareAdd([MarshalAs(UnmanagedType.LPWStr)] string ServerName, Int32 Level,
       IntPtr Buffer, IntPtr ParameterError);

    [DllImport("netapi32.dll", SetLastError = true)]
    static extern uint NetShareDel(
        [MarshalAs(UnmanagedType.LPWStr)] string pszServerName,
        [MarshalAs(UnmanagedType.LPWStr)] string pszNetName,
        int dwReserved);
    #endregion

    public NetShareError AddShare(string server, string path, string shareName, string remark, bool isPermanent, bool isHidden)
    {
        ShareInfo502 info;
        info = new ShareInfo502();
        info.NetName = shareName;
        info.ShareType = 0;

        if (!isPermanent)
        {
            // 1073741824 is 0x40000000 and is added only for non-permanent shares.
            info.ShareType += 1073741824;
        }
        if (isHidden)
        {
            // Adds the 0x80000000 bit that IsHiddenShare tests and appends "$", so "Docs" becomes
            // "Docs$".
            info.ShareType += 2147483648;
            info.NetName += "$";

        }
        info.Permissions = 0;
        info.Path = path;
        info.Passwd = System.IntPtr.Zero;
        info.Remark = remark;
        // -1 is passed for MaxUses.
        info.MaxUses = -1;
        info.SecurityDescriptor = System.IntPtr.Zero;


        string serverName = server;
        // An empty name passes through unchanged; "srv" becomes "\\srv", while "\\srv" stays as it
        // is.
        if (server.Length != 0)
        {
            serverName = server;
            if (server[0] != '\\')
            {
                serverName = "\\\\" + server;
            }
        }


        int result = 0;
        int size = Marshal.SizeOf(info);
        IntPtr buffer = Marshal.AllocCoTaskMem(size);
        // false because the block is freshly allocated and holds nothing to release.
        Marshal.StructureToPtr(info, buffer, false);
        result = NetShareAdd(serverName, 502, buffer, System.IntPtr.Zero);
        // Frees the strings that StructureToPtr allocated, which must happen before the block
        // itself is freed.
        Marshal.DestroyStructure(buffer, typeof(ShareInfo502));
        Marshal.FreeCoTaskMem(buffer);

        return (NetShareError)result;
    }
    public NetShareError DeleteShare(string server, string shareName)
    {
        string serverName = server;
        // Same normalization as AddShare, so "srv" becomes "\\srv".
        if (serverName.Length != 0 && serverName[0] != '\\')
        {
            serverName = "\\\\" + serverName;
        }
        uint result = NetShareDel(serverName, shareName, 0);
        return (NetShareError)result;
    }
}
