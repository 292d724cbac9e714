namespace Accounts
{
    /// <summary>
    /// Holds one saved server, user and display name triple; the fields are set once by the
    /// constructor.
    /// </summary>
    class ServerAccount
    {
        internal string serverName, userName, displayName;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ServerAccount(string server, string user, string display)
        {
            serverName = server; userName = user; displayName = display;
        }
    }
}
