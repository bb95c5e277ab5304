using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.Management;
using Microsoft.Win32;

namespace valrerel.common.windows.WindowsUsers
{
    /// <summary>
    /// Local accounts: listing them, enabling/disabling them and hiding them from the logon screen.
    /// </summary>
    public static partial class WindowsUsers
    {
        private const int ADS_UF_ACCOUNTDISABLE = 0x0002;

        internal const string SpecialAccountsKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon\SpecialAccounts\UserList";

        /// <summary>
        /// The accounts Win32_UserAccount lists; localOnly keeps the accounts of this machine only.
        /// </summary>
        public static List<WindowsUser> GetUsersListByWmi(bool localOnly)
        {
            var query = "SELECT Name, Disabled FROM Win32_UserAccount" + (localOnly ? " WHERE LocalAccount = True" : "");
            var result = new List<WindowsUser>();
            using (var searcher = new ManagementObjectSearcher(query))
            using (var accounts = searcher.Get())
            {
                foreach (ManagementBaseObject account in accounts)
                {
                    result.Add(new WindowsUser((string)account["Name"], Convert.ToBoolean(account["Disabled"])));
                }
            }
            return result;
        }

        /// <summary>
        /// The machine's accounts through the WinNT directory provider.
        /// </summary>
        public static List<WindowsUser> GetUsersListByDirectoryEntry()
        {
            var result = new List<WindowsUser>();
            using (var machine = new DirectoryEntry("WinNT://" + Environment.MachineName + ",computer"))
            {
                foreach (DirectoryEntry child in machine.Children)
                {
                    using (child)
                    {
                        if (child.SchemaClassName != "User")
                        {
                            continue;
                        }
                        var flags = child.Properties["UserFlags"].Value;
                        bool disabled = flags != null && (Convert.ToInt32(flags) & ADS_UF_ACCOUNTDISABLE) != 0;
                        result.Add(new WindowsUser(child.Name, disabled));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Hides the account from the logon screen (hide) or shows it again, through Winlogon's
        /// SpecialAccounts\UserList (a 0 DWORD hides it).
        /// </summary>
        public static void HideUser(string userName, bool hide)
        {
            if (hide)
            {
                using (var key = Registry.LocalMachine.CreateSubKey(SpecialAccountsKey))
                {
                    key.SetValue(userName, 0, RegistryValueKind.DWord);
                }
            }
            else
            {
                using (var key = Registry.LocalMachine.OpenSubKey(SpecialAccountsKey, true))
                {
                    key?.DeleteValue(userName, false);
                }
            }
        }

        /// <summary>
        /// Enables or disables the account with "net user NAME /active:yes|no"; throws when net
        /// fails.
        /// </summary>
        public static void SetNetUserActive(string userName, bool active)
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = "net",
                Arguments = $"user \"{userName.Replace("\"", "")}\" /active:{(active ? "yes" : "no")}",
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            log.DebugFormat("Running net {0}", startInfo.Arguments);
            using (var process = Process.Start(startInfo))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException($"net {startInfo.Arguments} exited with {process.ExitCode}");
                }
            }
        }
    }
}
