using System;



using System.Web;





namespace valrerel.common.windows.Tools
{
    /// <summary>
    /// Reads the Windows version from Environment.OSVersion and from the CurrentVersion registry
    /// key.
    /// </summary>
    public static class OSHelper
    {
        private const string registryKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        /// <summary>
        ///     Determines the exact Windows version during the runtime.
        /// </summary>
        /// <returns>
        ///     Returns the Windows version name converted to an integer. If the name is not
        ///     a whole number (e.g. "8.1", "Vista" or "XP") <see langword="int" /> -1 is returned.
        /// </returns>
        public static int GetWindowsVersionInt()
        {
            // Only "10", "11", "8", "7" and "2000" convert; "8.1", "Vista", "XP" and "unknown"
            // throw FormatException and become -1.
            var os = GetWindowsVersionName();


            try
            {
                return Convert.ToInt32(os);
            }
            catch (Exception)
            {
                return -1;
            }
        }


        /// <summary>
        /// Determines the Windows version name during the runtime.
        /// </summary>
        public static string GetWindowsVersionName()
        {
            // On .NET Framework, OSVersion depends on the application manifest; without a manifest
            // entry declaring newer Windows support, Windows 8.1 and later report 6.2 and map to
            // "8".
            var version = System.Environment.OSVersion.Version;

            var major = version.Major;
            var minor = version.Minor;
            var build = version.Build;

            // Windows 10 and Windows 11 share the same major version (10)
            // Windows 11 has build number 22000 or higher
            if (major == 10 && build < 22000)
                return "10";

            // Build 22000 is the split point: 10.0.19045 gives "10", 10.0.22631 gives "11".
            if (major == 10 && build >= 22000)
                return "11";

            if (major == 6 && minor == 3)
                return "8.1";

            if (major == 6 && minor == 2)
                return "8";

            if (major == 6 && minor == 1)
                return "7";

            if (major == 6 && minor == 0)
                return "Vista";

            // 5.2 and 5.1 both map to "XP".
            if (major == 5 && minor == 2)
                return "XP";

            if (major == 5 && minor == 1)
                return "XP";

            if (major == 5 && minor == 0)
                return "2000";

            return "unknown";
        }

        /// <summary>
        /// Example: major 10, minor 0, build 19045 gives "10.0.19045".
        /// </summary>
        public static string GetWindowsFullVersion()
        {
            var version = System.Environment.OSVersion.Version;

            var major = version.Major;
            var minor = version.Minor;
            var build = version.Build;


            return string.Format("{0}.{1}.{2}", major, minor, build);
        }

        public static string GetWindowsDisplayVersion()
        {
            // OpenSubKey returns null for a missing key; the ?. then yields null, as does a
            // missing value.
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryKey))
            {
                var displayVersion = key?.GetValue("DisplayVersion");
                if (displayVersion != null)
                {
                    return displayVersion.ToString();
                }
            }
            return null;
        }

        public static string GetWindowsEditionId()
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryKey))
            {
                var editionId = key?.GetValue("EditionID");
                if (editionId != null)
                {
                    return editionId.ToString();
                }

            }
            return null;
        }

    }

}
