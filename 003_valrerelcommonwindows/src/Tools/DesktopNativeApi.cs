using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace valrerel.common.windows.Tools
{
    /// <summary>
    /// Moves the calling thread to the desktop that receives user input (Default, Winlogon or a
    /// secure desktop), so screen capture and input reach what the user sees.
    /// </summary>
    public static class DesktopNativeApi
    {
        private const uint GENERIC_ALL = 0x10000000;

        /// <summary>
        /// False, and the thread stays on the one screen there is, where the host has no desktops (not Windows).
        /// </summary>
        public static bool SwitchThreadToActiveDesktop()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }
            IntPtr inputDesktop = OpenInputDesktop(0, false, GENERIC_ALL);
            if (inputDesktop == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            // The handle stays open: the thread uses the desktop from now on.
            if (!SetThreadDesktop(inputDesktop))
            {
                var error = Marshal.GetLastWin32Error();
                CloseDesktop(inputDesktop);
                throw new Win32Exception(error);
            }
            return true;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr OpenInputDesktop(uint dwFlags, bool fInherit, uint dwDesiredAccess);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetThreadDesktop(IntPtr hDesktop);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool CloseDesktop(IntPtr hDesktop);
    }
}
