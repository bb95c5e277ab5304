// Stand-in for the Windows API Code Pack's TaskbarManager (the library is not served): the progress
// shown on a window's taskbar button, through the shell's ITaskbarList3.
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    /// <summary>
    /// The taskbar of Windows 7 and later. Elsewhere (older Windows, or a host without the shell's
    /// taskbar) IsPlatformSupported is false and the progress calls throw
    /// PlatformNotSupportedException, as the library does.
    /// </summary>
    public class TaskbarManager
    {
        private static readonly object locker = new object();
        private static TaskbarManager instance;
        private ITaskbarList3 taskbarList;

        public static TaskbarManager Instance
        {
            get
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new TaskbarManager();
                    }
                    return instance;
                }
            }
        }

        public static bool IsPlatformSupported
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT &&
                       Environment.OSVersion.Version >= new Version(6, 1);
            }
        }

        private TaskbarManager()
        {
        }

        public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle)
        {
            Check(TaskbarList.SetProgressValue(windowHandle, (ulong)Math.Max(0, currentValue), (ulong)Math.Max(0, maximumValue)));
        }

        public void SetProgressState(TaskbarProgressBarState state, IntPtr windowHandle)
        {
            Check(TaskbarList.SetProgressState(windowHandle, state));
        }

        private ITaskbarList3 TaskbarList
        {
            get
            {
                if (!IsPlatformSupported)
                {
                    throw new PlatformNotSupportedException("The taskbar needs Windows 7 or later.");
                }
                lock (locker)
                {
                    if (taskbarList == null)
                    {
                        var list = (ITaskbarList3)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("56FDF344-FD6D-11d0-958A-006097C9A090")));
                        list.HrInit();
                        taskbarList = list;
                    }
                    return taskbarList;
                }
            }
        }

        private static void Check(int hr)
        {
            if (hr < 0)
            {
                throw new ShellException("The taskbar call failed.", hr);
            }
        }

        [ComImport]
        [Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface ITaskbarList3
        {
            // ITaskbarList
            [PreserveSig] int HrInit();
            [PreserveSig] int AddTab(IntPtr hwnd);
            [PreserveSig] int DeleteTab(IntPtr hwnd);
            [PreserveSig] int ActivateTab(IntPtr hwnd);
            [PreserveSig] int SetActiveAlt(IntPtr hwnd);
            // ITaskbarList2
            [PreserveSig] int MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);
            // ITaskbarList3
            [PreserveSig] int SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
            [PreserveSig] int SetProgressState(IntPtr hwnd, TaskbarProgressBarState tbpFlags);
        }
    }
}
