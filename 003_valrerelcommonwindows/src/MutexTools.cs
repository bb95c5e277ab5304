/*
 * Builds a per-user name by joining the running app domain's friendly name, the current Windows
 * account and a caller-supplied mode, for use as a mutex name.
 */
using System;
using System.Security.Principal;

namespace valrerel.common.windows
{
    public class MutexTools
    {
        public static string GenearteMutexName(string mode)
        {
            // Get the current Windows user
            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();

            if (currentIdentity != null)
            {
                string windowsUsername = currentIdentity.Name;
                string companyName = AppDomain.CurrentDomain.FriendlyName;
                return String.Format("{0}_{1}_{2}", companyName, windowsUsername, mode).Replace("\\", "");
            }
            // An empty name is returned when no identity is available.
            return "";
        }
    }
}
