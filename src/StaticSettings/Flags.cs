using System;

namespace StaticSettings
{
    /// <summary>
    /// These are process-wide static settings. Every reader sees the same values, and they start
    /// false or null until something sets them.
    /// </summary>
    class Flags
    {
        public static bool useActiveDirectory = false;
        public static string defaultDomain = null;
        public static string defaultServer = null;
        public static bool debugMode = false;
    }
}
