namespace Accounts
{
    /// <summary>
    /// Holds one saved server, user and domain triple; the fields are set once by the constructor.
    /// </summary>
    class ServerAccount
    {
        internal string serverName, userName, domainName;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ServerAccount(string server, string user, string domain)
        {
            serverName = server; userName = user; domainName = domain;
        }
    }
}
