using System;
using System.Runtime.InteropServices;

namespace valrerel.common.windows
{
    public class WindowApiTools
    {
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindow(IntPtr lpClassName,
           string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        // Message that asks a window to close
        private const uint WM_CLOSE = 0x0010;

        /// <summary>
        /// Matches the exact top-level window title with any class, and closes only the first
        /// window found. SendMessage waits until the window has handled WM_CLOSE.
        /// </summary>
        public static void CloseWindow(string title)
        {
            // Find the window by its title
            IntPtr hWnd = FindWindow(IntPtr.Zero, title);

            // Zero means no window has this title, and nothing is sent.
            if (hWnd != IntPtr.Zero)
            {
                // Ask the window to close
                SendMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
            
        }
    }
}
