/*
 * Static fields shared process-wide, each starting false or null until assigned elsewhere.
 */
using System;

namespace StaticSettings
{
    class Flags
    {
        public static bool directoryReadDone = false;
        public static string processingMessage = null;
        public static string domainName = null;
        public static bool outlookAlertShown = false;
    }
}
