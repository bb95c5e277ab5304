using System;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using log4net;

namespace Evsazo.Agent.BL.Wmi
{
    /// <summary>
    /// Finds the installed Microsoft Office from the registry: Click-to-Run first
    /// (Office\ClickToRun\Configuration), then the MSI installs (Office\&lt;n&gt;.0\Common).
    /// </summary>
    public static class OfficeVersionDetector
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(OfficeVersionDetector));

        private const string ClickToRunKey = @"SOFTWARE\Microsoft\Office\ClickToRun\Configuration";
        private static readonly string[] OfficeRoots = { @"SOFTWARE\Microsoft\Office", @"SOFTWARE\WOW6432Node\Microsoft\Office" };
        private static readonly string[] MsiVersions = { "16.0", "15.0", "14.0", "12.0", "11.0" };

        public class OfficeInfo
        {
            public string Name { get; set; }
            public string Version { get; set; }
            public string Platform { get; set; }
            public string ProductIds { get; set; }
            public string UpdateChannel { get; set; }
            public string ClientCulture { get; set; }
            public string InstallPath { get; set; }
        }

        /// <summary>
        /// Returns null when no Office is found.
        /// </summary>
        public static OfficeInfo GetOfficeInfo()
        {
            try
            {
                using (var c2r = Registry.LocalMachine.OpenSubKey(ClickToRunKey))
                {
                    if (c2r != null && c2r.GetValue("VersionToReport") != null)
                    {
                        var info = new OfficeInfo
                        {
                            Version = c2r.GetValue("VersionToReport") as string,
                            Platform = c2r.GetValue("Platform") as string,
                            ProductIds = c2r.GetValue("ProductReleaseIds") as string,
                            UpdateChannel = ChannelName((c2r.GetValue("UpdateChannel") ?? c2r.GetValue("CDNBaseUrl")) as string),
                            ClientCulture = c2r.GetValue("ClientCulture") as string,
                            InstallPath = c2r.GetValue("InstallationPath") as string
                        };
                        info.Name = ProductName(info.ProductIds, info.Version);
                        return info;
                    }
                }

                foreach (var root in OfficeRoots)
                {
                    foreach (var version in MsiVersions)
                    {
                        using (var installRoot = Registry.LocalMachine.OpenSubKey(root + @"\" + version + @"\Common\InstallRoot"))
                        {
                            var path = installRoot?.GetValue("Path") as string;
                            if (string.IsNullOrEmpty(path))
                                continue;
                            string productVersion;
                            using (var pv = Registry.LocalMachine.OpenSubKey(root + @"\" + version + @"\Common\ProductVersion"))
                            {
                                productVersion = pv?.GetValue("LastProduct") as string ?? version;
                            }
                            return new OfficeInfo
                            {
                                Name = ProductName(null, productVersion),
                                Version = productVersion,
                                Platform = root.Contains("WOW6432Node") ? "x86" : null,
                                InstallPath = path
                            };
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Office detection failed", e);
            }

            return null;
        }

        /// <summary>
        /// "365" for a subscription product id, else the year in the product id, else the year of the version.
        /// </summary>
        public static string ProductName(string productIds, string version)
        {
            if (!string.IsNullOrEmpty(productIds))
            {
                var ids = productIds.Split(',').Select(s => s.Trim());
                if (ids.Any(id => id.IndexOf("365", StringComparison.OrdinalIgnoreCase) >= 0))
                    return "365";
                var year = ids.Select(id => Regex.Match(id, @"(20\d\d)")).FirstOrDefault(m => m.Success);
                if (year != null)
                    return year.Groups[1].Value;
            }

            switch ((version ?? "").Split('.')[0])
            {
                case "16": return "2016";
                case "15": return "2013";
                case "14": return "2010";
                case "12": return "2007";
                case "11": return "2003";
                default: return version;
            }
        }

        /// <summary>
        /// The channel named by its GUID (the last part of the CDN URL); other values are returned as they are.
        /// </summary>
        public static string ChannelName(string channel)
        {
            if (string.IsNullOrEmpty(channel))
                return null;
            string id = channel.TrimEnd('/').Split('/').Last().ToLowerInvariant();
            switch (id)
            {
                case "492350f6-3a01-4f97-b9c0-c7c6ddf67d60": return "Current";
                case "64256afe-f5d9-4f86-8936-8840a6a4f5be": return "Current Preview";
                case "5440fd1f-7ecb-4221-8110-145efaa6372f": return "Beta";
                case "55336b82-a18d-4dd6-b5f6-9e5095c314a6": return "Monthly Enterprise";
                case "7ffbc6bf-bc32-4f92-8982-f9dd17fd3114": return "Semi-Annual Enterprise";
                case "b8f9b850-328d-4355-9145-c59439a0c4cf": return "Semi-Annual Enterprise Preview";
                default: return channel;
            }
        }
    }
}
