using System.ComponentModel;
using System.Runtime.InteropServices;

namespace valrerel.common.windows.ScreenTools
{
    public static class ScreenWin32
    {
        /// <summary>
        /// PROCESS_DPI_AWARENESS of shcore.dll.
        /// </summary>
        public enum ProcessDPIAwareness
        {
            NONE = 0,
            SYSTEM_AWARE = 1,
            PER_MONITOR_AWARE = 2
        }

        /// <summary>
        /// Sets how the process scales on high-DPI screens; must run before the first window is
        /// created. Throws when the system refuses (e.g. it was set already).
        /// </summary>
        public static void SetProcessDpiAwareness(ProcessDPIAwareness awareness)
        {
            int hr = NativeSetProcessDpiAwareness(awareness);
            if (hr != 0)
            {
                throw new Win32Exception(hr);
            }
        }

        [DllImport("shcore.dll", EntryPoint = "SetProcessDpiAwareness")]
        private static extern int NativeSetProcessDpiAwareness(ProcessDPIAwareness value);
    }
}
