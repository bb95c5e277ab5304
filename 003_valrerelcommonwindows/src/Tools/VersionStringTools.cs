using System;

namespace valrerel.common.windows.Tools
{
    public static class VersionStringTools
    {
        /// <summary>
        /// "major.minor.build.revision" as one int: major·10^7 + minor·10^5 + build·10^3 + revision,
        /// so the low seven digits hold minor, build and revision (e.g. "25.0.0" gives 250000000,
        /// "3.1.2.5" gives 30102005). Missing parts count as 0; text that is not a version throws
        /// FormatException.
        /// </summary>
        public static int CVersionStringToInt(string version)
        {
            var parts = version.Trim().Split('.');
            if (parts.Length > 4)
            {
                throw new FormatException("Not a version: " + version);
            }
            int[] weights = { 10000000, 100000, 1000, 1 };
            int[] limits = { 214, 100, 100, 1000 };
            int result = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                int part = int.Parse(parts[i]);
                if (part < 0 || part >= limits[i])
                {
                    throw new FormatException("Version part out of range: " + version);
                }
                result += part * weights[i];
            }
            return result;
        }
    }
}
