using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;

namespace windows_kiosk.VirtualDesktops
{
    /// <summary>
    /// A Windows desktop of the interactive window station (WinSta0), opened by name or made when
    /// it does not exist yet. ShowDesktop switches the screen to it, SwitchToOriginal back to the
    /// desktop that was shown when it was opened. Windows belong to the desktop of the thread that
    /// makes them, so RunAction runs its action on a thread bound to this desktop, and StartProcess
    /// starts programs on it. Where the host has no desktops (not Windows) there is one screen:
    /// the switches do nothing, RunAction still runs its action on its own STA thread, and
    /// StartProcess starts the program plainly.
    /// </summary>
    public class VirtualDesktop : IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(VirtualDesktop));

        private const uint GENERIC_ALL = 0x10000000;
        private const uint DESKTOP_SWITCHDESKTOP = 0x0100;

        private readonly string name;
        private IntPtr desktop;
        private IntPtr originalDesktop;

        public VirtualDesktop(string name)
        {
            this.name = name;
            if (!IsSupported)
            {
                log.InfoFormat("no desktops on this host; \"{0}\" is the current screen", name);
                return;
            }

            originalDesktop = OpenInputDesktop(0, false, DESKTOP_SWITCHDESKTOP);
            desktop = OpenDesktop(name, 0, false, GENERIC_ALL);
            if (desktop == IntPtr.Zero)
            {
                desktop = CreateDesktop(name, IntPtr.Zero, IntPtr.Zero, 0, GENERIC_ALL, IntPtr.Zero);
            }
            if (desktop == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Can't open or create the desktop " + name);
            }
        }

        public static bool IsSupported => Environment.OSVersion.Platform == PlatformID.Win32NT;

        public string Name => name;

        public void ShowDesktop()
        {
            if (!IsSupported)
            {
                return;
            }
            if (!SwitchDesktop(desktop))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Can't switch to the desktop " + name);
            }
        }

        public void SwitchToOriginal()
        {
            if (!IsSupported || originalDesktop == IntPtr.Zero)
            {
                return;
            }
            if (!SwitchDesktop(originalDesktop))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Can't switch back to the original desktop");
            }
        }

        /// <summary>
        /// Runs action on a new STA thread bound to this desktop and returns when it ends; an
        /// exception of the action is thrown here.
        /// </summary>
        public void RunAction(Action action)
        {
            ExceptionDispatchInfo error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    if (IsSupported && !SetThreadDesktop(desktop))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error(), "Can't bind the thread to the desktop " + name);
                    }
                    action();
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            error?.Throw();
        }

        /// <summary>
        /// Starts fileName with arguments on this desktop.
        /// </summary>
        public Process StartProcess(string fileName, string arguments)
        {
            if (!IsSupported)
            {
                return Process.Start(new ProcessStartInfo(fileName, arguments ?? "") { UseShellExecute = false });
            }

            var si = new STARTUPINFO();
            si.cb = Marshal.SizeOf(si);
            si.lpDesktop = @"WinSta0\" + name;
            PROCESS_INFORMATION pi;
            var commandLine = "\"" + fileName + "\"" + (string.IsNullOrEmpty(arguments) ? "" : " " + arguments);
            if (!CreateProcess(null, new System.Text.StringBuilder(commandLine), IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, null, ref si, out pi))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Can't start " + fileName);
            }
            CloseHandle(pi.hThread);
            CloseHandle(pi.hProcess);
            return Process.GetProcessById(pi.dwProcessId);
        }

        public void Dispose()
        {
            if (desktop != IntPtr.Zero)
            {
                CloseDesktop(desktop);
                desktop = IntPtr.Zero;
            }
            if (originalDesktop != IntPtr.Zero)
            {
                CloseDesktop(originalDesktop);
                originalDesktop = IntPtr.Zero;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct STARTUPINFO
        {
            public int cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public int dwX;
            public int dwY;
            public int dwXSize;
            public int dwYSize;
            public int dwXCountChars;
            public int dwYCountChars;
            public int dwFillAttribute;
            public int dwFlags;
            public short wShowWindow;
            public short cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public int dwProcessId;
            public int dwThreadId;
        }

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateDesktop(string lpszDesktop, IntPtr lpszDevice, IntPtr pDevmode, int dwFlags, uint dwDesiredAccess, IntPtr lpsa);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenDesktop(string lpszDesktop, int dwFlags, bool fInherit, uint dwDesiredAccess);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr OpenInputDesktop(int dwFlags, bool fInherit, uint dwDesiredAccess);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SwitchDesktop(IntPtr hDesktop);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetThreadDesktop(IntPtr hDesktop);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool CloseDesktop(IntPtr hDesktop);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CreateProcess(string lpApplicationName, System.Text.StringBuilder lpCommandLine, IntPtr lpProcessAttributes, IntPtr lpThreadAttributes,
            bool bInheritHandles, uint dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory, ref STARTUPINFO lpStartupInfo, out PROCESS_INFORMATION lpProcessInformation);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);
    }
}
