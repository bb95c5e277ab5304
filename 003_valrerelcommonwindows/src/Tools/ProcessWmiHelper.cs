/*
 * Lists processes through WMI's Win32_Process, either all of them or those in one session, and
 * wraps each row in a ProcessWmi that holds its id, executable path, arguments and session. The
 * arguments come from the raw command line with the executable path cut out by
 * ParseWmiCommandLine. A ProcessWmi finds its main window lazily: each read of MainWindowHandle
 * enumerates desktop windows and keeps a visible, unowned one that belongs to the process, and
 * MainWindowTitle reads that window's text.
 */
using log4net;

using Microsoft.Win32.TaskScheduler;

using System;

using System.Collections.Generic;


using System.Management;

using System.Runtime.InteropServices;

using System.Text;

using System.Linq;


namespace valrerel.common.windows.Tools
{
    public class ProcessWmiHelper

    {

        private static readonly ILog log = LogManager.GetLogger(typeof(ProcessWmiHelper));


        public class ProcessWmi
        {
            /// <summary>
            /// Stays 0 when the WMI row could not be read, as the other fields stay at their
            /// defaults.
            /// </summary>
            private UInt32 _pid = 0;

            private string _filename;
            private string _arguments;

            private UInt32 _session = 0;

            private IntPtr _mainWindowHandle = IntPtr.Zero;

            private string _mainWindowTitle;


            [DllImport("user32.dll")]
            static extern bool EnumDesktopWindows(IntPtr hDesktop, EnumDesktopWindowsProc lpfn, IntPtr lParam);

            [DllImport("user32.dll", SetLastError = true)]
            private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            private static extern int GetWindowTextLength(IntPtr hWnd);

            [DllImport("USER32.DLL")]
            private static extern bool IsWindowVisible(IntPtr hWnd);

            [DllImport("USER32.DLL", CharSet = CharSet.Auto, ExactSpelling = true)]
            public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

            [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
            public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

            public UInt32 Pid
            {
                get
                {
                    return _pid;
                }
            }
            public string Filename
            {
                get
                {
                    return _filename;
                }
            }
            public string Arguments
            {
                get
                {
                    return _arguments;
                }
            }
            public UInt32 Session
            {
                get
                {
                    return _session;
                }
            }

            /// <summary>
            /// Each read re-enumerates every desktop window, so repeated reads each cost a full
            /// enumeration.
            /// </summary>
            public IntPtr MainWindowHandle
            {
                get
                {
                    GetMainWindowHandle(IntPtr.Zero);

                    return _mainWindowHandle;
                }
            }
            public string MainWindowTitle
            {
                get
                {
                    _mainWindowTitle =  GetWindowTitle(MainWindowHandle);

                    return _mainWindowTitle;
                }
            }


            /// <summary>
            /// Every value is read before any field is set, so a failure part way leaves the object
            /// with all defaults (pid 0, null filename). A missing ProcessId makes
            /// GetManagementObjectValue return "", UInt32.Parse then throws FormatException, and
            /// the general handler logs it.
            /// </summary>
            public ProcessWmi(ManagementObject obj)
            {
                
                try
                {
                    string cmdLine = (string)GetManagementObjectValue(obj, "CommandLine");
                    string aPath = (string)GetManagementObjectValue(obj, "ExecutablePath");
                    // GetManagementObjectValue maps a null property to "", so this test catches
                    // both a null and an empty path.
                    if(string.IsNullOrEmpty(aPath))
                        aPath = (string)GetManagementObjectValue(obj, "Caption");
                    UInt32 aPid = UInt32.Parse( (string)GetManagementObjectValue(obj, "ProcessId") );
                    UInt32 aSessionId = UInt32.Parse((string)GetManagementObjectValue(obj, "SessionId") );


                    cmdLine = ProcessWmiHelper.ParseWmiCommandLine(cmdLine,aPath);

                    _arguments = cmdLine;
                    _filename = aPath;
                    _pid = aPid;
                    _session = aSessionId;
                    

                }
                catch(NullReferenceException)
                {
                    //just skip
                }
                catch (Exception e)
                {
                    log.Error("", e);
                }

            }

            /// <summary>
            /// A null property value makes ToString throw NullReferenceException, which is turned
            /// into an empty string, so callers get "" rather than null.
            /// </summary>
            private object GetManagementObjectValue(ManagementObject obj, string property)
            {

                try
                {
                    return obj[property].ToString();
                }
                catch (NullReferenceException)
                {
                    return "";
                }

            }


            public ProcessWmi()
            {
 
            }
            public ProcessWmi(UInt32 pid, string filename, string arguments,UInt32 session)
            {

                _pid = pid;
                _filename = filename;
                _arguments = arguments;
                _session = session;

            }


            private delegate bool EnumDesktopWindowsProc(IntPtr desktopHandle, IntPtr lParam);

            /// <summary>
            /// IntPtr.Zero as the desktop means the calling thread's desktop. The callback returns
            /// true for every window, so enumeration never stops early, and when several windows of
            /// the process qualify the last one enumerated wins.
            /// </summary>
            private void GetMainWindowHandle(IntPtr desktop)
            {
                EnumDesktopWindows(desktop, delegate (IntPtr hWnd, IntPtr param)
                {
                    uint processId = 0;
                    GetWindowThreadProcessId(hWnd, out processId);
                    if (Pid == processId)
                    {
                        if (IsMainWindow(hWnd))
                            _mainWindowHandle = hWnd;
                        return true;
                    }

                    return true;
                }, IntPtr.Zero);
            }

            private bool IsMainWindow(IntPtr handle)
            {
                // uCmd 4 asks for the owner window; a window counts as main only when it has no
                // owner and is visible.
                if (GetWindow(handle, 4) != IntPtr.Zero || !IsWindowVisible(handle))
                    return false;

                return true;
            }

            public static string GetWindowTitle(IntPtr handle)
            {
                string WindowTitle = string.Empty;

                if (handle == IntPtr.Zero)
                    WindowTitle = string.Empty;
                else
                {
                    // The buffer gets twice the reported length, so the title plus its terminating
                    // null fits; GetWindowText fills at most Capacity - 1 characters.
                    StringBuilder windowCaption = new StringBuilder(GetWindowTextLength(handle) * 2);
                    GetWindowText(handle, windowCaption, windowCaption.Capacity);
                    WindowTitle = windowCaption.ToString();
                }

                return WindowTitle;
            }


        }


        /// <summary>
        /// Query errors are logged and rethrown, while errors in a single row stay inside the
        /// ProcessWmi constructor, so one bad row yields a default-valued entry instead of aborting
        /// the list.
        /// </summary>
        public static List<ProcessWmi> GetProcessesWmiBySessionId( UInt32 sessionId)
        {
            var processes = new List<ProcessWmi>();
            try
            {
                // sessionId is an unsigned integer, so the formatted query holds a plain number,
                // e.g. "SELECT * from Win32_Process Where SessionId=1".
                using (var searcher =
                    new System.Management.ManagementObjectSearcher(String.Format( "SELECT * from Win32_Process Where SessionId={0}", sessionId)))
                {

                    foreach (System.Management.ManagementObject prc in searcher.Get())
                    {
                        processes.Add(new ProcessWmi(prc));
                    }
                }
                return processes;
            }
            catch (Exception e)
            {
                log.Error("", e);
                throw;
            }
        }

        /// <summary>
        /// Same as the session query but without a filter, so it returns every process the WMI
        /// query can see.
        /// </summary>
        public static List<ProcessWmi> GetProcessesWmi()
        {
            var processes = new List<ProcessWmi>();
            try
            {
                using (var searcher =
                    new System.Management.ManagementObjectSearcher("select * from Win32_Process"))
                {

                    foreach (System.Management.ManagementObject prc in searcher.Get())
                    {
                        processes.Add(new ProcessWmi(prc));
                    }
                }
                return processes;
            }
            catch (Exception e)
            {
                log.Error("", e);
                throw;
            }
        }


        /// <summary>
        /// Both the quoted and the bare form of the path are removed, quoted first so no stray
        /// quotes remain. For "\"C:\A\app.exe\" -x" with path C:\A\app.exe, the first replace
        /// leaves " -x" and Trim gives "-x". Replace is case-sensitive and removes every
        /// occurrence, including any inside the arguments.
        /// </summary>
        public static string ParseWmiCommandLine(string commandLine, string executablePath)
        {

            // Часто бывает, что commandLine или executableFilename возвращают неадекватн значения
            // например commandLine:   "C:\Program Files (x86)\UltraViewer\UltraViewer.exe" -channel <id> -password <password>
            //             executablePath: C:\Program Files (x86)\UltraViewer\UltraViewer_Service.exe
            // Явлно задваивается имя процесса
            // Reformat commandLine 
            commandLine = commandLine.Replace(String.Format("\"{0}\"", executablePath), "");
            commandLine = commandLine.Replace(executablePath, "");

            return commandLine.Trim();

        }

    }

}
