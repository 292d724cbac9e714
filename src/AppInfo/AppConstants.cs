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
        /// No value is assigned here, so this stays null unless set elsewhere.
        /// </summary>
        public static string Reserved;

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
