using System.Security.Principal;

namespace valrerel.common.windows.ManagedObjects
{
    /// <summary>
    /// Whether the current process token holds the Administrators (elevated) or Power Users role.
    /// </summary>
    public static class ElevatedPrivileges
    {
        public static bool IsElevated => IsInRole(WindowsBuiltInRole.Administrator);

        public static bool IsElevatedPowerUser => IsInRole(WindowsBuiltInRole.PowerUser);

        private static bool IsInRole(WindowsBuiltInRole role)
        {
            using (var identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(role);
            }
        }
    }
}
