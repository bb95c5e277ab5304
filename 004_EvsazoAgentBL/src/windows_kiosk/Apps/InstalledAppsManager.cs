using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using log4net;
using Microsoft.Win32;

namespace windows_kiosk.Apps
{
    /// <summary>
    /// Lists the installed programs: the Uninstall entries of the registry (machine 64/32-bit and user) and the
    /// shortcuts of the Start menu (all users and the current user).
    /// </summary>
    public static class InstalledAppsManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(InstalledAppsManager));

        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string UninstallKey32 = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// Visible Uninstall entries (with a name, not a system component, not an update of another entry).
        /// With full, each entry also gets the hash of its icon.
        /// </summary>
        public static List<InstalledAppMetaData> GetInstalledAppsFromReg(bool full)
        {
            var apps = new List<InstalledAppMetaData>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            ReadUninstall(Registry.LocalMachine, UninstallKey, full, apps, seen);
            ReadUninstall(Registry.LocalMachine, UninstallKey32, full, apps, seen);
            ReadUninstall(Registry.CurrentUser, UninstallKey, full, apps, seen);
            return apps;
        }

        /// <summary>
        /// The .lnk shortcuts under the Start menu's Programs folders.
        /// </summary>
        public static List<InstalledAppMetaData> GetInstalledAppsStartMenu()
        {
            var apps = new List<InstalledAppMetaData>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var root in new[] { Environment.SpecialFolder.CommonStartMenu, Environment.SpecialFolder.StartMenu })
            {
                try
                {
                    string programs = Path.Combine(Environment.GetFolderPath(root), "Programs");
                    if (!Directory.Exists(programs))
                        continue;
                    foreach (var link in Directory.EnumerateFiles(programs, "*.lnk", SearchOption.AllDirectories))
                    {
                        string id = link.Substring(programs.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                        id = id.Substring(0, id.Length - ".lnk".Length);
                        if (!seen.Add(id))
                            continue;
                        string name = Path.GetFileNameWithoutExtension(link);
                        apps.Add(new InstalledAppMetaData
                        {
                            Os = "windows",
                            PackageId = id,
                            PackageName = name,
                            PackageLabel = name,
                            ExecPath = link,
                            IconHash = "",
                            PackageVersionName = "",
                            PackageVersionString = "",
                            Type = "startmenu"
                        });
                    }
                }
                catch (Exception e)
                {
                    log.Warn("Start menu scan failed for " + root, e);
                }
            }
            return apps;
        }

        private static void ReadUninstall(RegistryKey hive, string path, bool full, List<InstalledAppMetaData> apps, HashSet<string> seen)
        {
            try
            {
                using (var uninstall = hive.OpenSubKey(path))
                {
                    if (uninstall == null)
                        return;
                    foreach (var subKeyName in uninstall.GetSubKeyNames())
                    {
                        using (var entry = uninstall.OpenSubKey(subKeyName))
                        {
                            var app = FromUninstallEntry(subKeyName, entry, full);
                            if (app != null && seen.Add(app.PackageId))
                                apps.Add(app);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Warn("Registry scan failed for " + path, e);
            }
        }

        private static InstalledAppMetaData FromUninstallEntry(string id, RegistryKey entry, bool full)
        {
            if (entry == null)
                return null;
            string name = entry.GetValue("DisplayName") as string;
            if (string.IsNullOrWhiteSpace(name))
                return null;
            if (Convert.ToInt32(entry.GetValue("SystemComponent") ?? 0) == 1 || entry.GetValue("ParentKeyName") != null)
                return null;

            string version = entry.GetValue("DisplayVersion") as string ?? "";
            string execPath = ExecPathOf(entry);
            return new InstalledAppMetaData
            {
                Os = "windows",
                PackageId = id,
                PackageName = name,
                PackageLabel = name,
                CompanyName = entry.GetValue("Publisher") as string,
                ExecPath = execPath,
                PackageVersion = VersionCode(version),
                PackageVersionName = version,
                PackageVersionString = version,
                IconHash = full ? IconHashOf(execPath) : "",
                Type = "registry"
            };
        }

        /// <summary>
        /// DisplayIcon without its icon index, else the install folder.
        /// </summary>
        private static string ExecPathOf(RegistryKey entry)
        {
            string icon = entry.GetValue("DisplayIcon") as string;
            if (!string.IsNullOrEmpty(icon))
            {
                icon = icon.Trim().Trim('"');
                int comma = icon.LastIndexOf(',');
                if (comma > 0 && int.TryParse(icon.Substring(comma + 1).Trim(), out _))
                    icon = icon.Substring(0, comma);
                return icon.Trim('"');
            }
            return entry.GetValue("InstallLocation") as string ?? "";
        }

        /// <summary>
        /// "1.2.3.4" as one number: 1 * 10^6 + 2 * 10^3 + 3 (the parts past the third are dropped); 0 when
        /// the version has no number.
        /// </summary>
        public static int VersionCode(string version)
        {
            if (string.IsNullOrEmpty(version))
                return 0;
            var parts = version.Split('.', ' ', '-').Take(3).ToArray();
            long code = 0;
            for (int i = 0; i < 3; i++)
            {
                int part = 0;
                if (i < parts.Length)
                    int.TryParse(new string(parts[i].TakeWhile(char.IsDigit).ToArray()), out part);
                code = code * 1000 + Math.Min(part, 999);
            }
            return (int)Math.Min(code, int.MaxValue);
        }

        private static string IconHashOf(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return "";
                using (var icon = Icon.ExtractAssociatedIcon(path))
                using (var bitmap = icon.ToBitmap())
                using (var png = new MemoryStream())
                using (var md5 = MD5.Create())
                {
                    bitmap.Save(png, ImageFormat.Png);
                    return BitConverter.ToString(md5.ComputeHash(png.ToArray())).Replace("-", "").ToLowerInvariant();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
