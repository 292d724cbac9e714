namespace AppInfo
{
    /// <summary>
    /// Display texts for the product, filled once by the static constructor before first use.
    /// </summary>
    internal static class AppConstants
    {
        public static string AppName;

        public static string Version;

        /// <summary>
        /// The Exchange server name given in the Exchange details form; null until then.
        /// </summary>
        public static string ExchangeServerName;

        public static string Vendor;

        public static string LoadingMessage;

		// Class level constructor.
		static AppConstants()
        {
            AppName = "PrinoVex Exchange Export";
            Version = "v2.0";
            Vendor = "PrinoVex Software";
            LoadingMessage = "Loading Active Directory Configuration ...";
        }
	}
}
