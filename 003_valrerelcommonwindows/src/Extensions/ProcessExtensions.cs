using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using valrerel.common.windows.WindowsServiceUsersHelper;

namespace valrerel.common.windows.Extensions
{
    /// <summary>
    /// Facts about a running process that System.Diagnostics.Process does not give: its owner,
    /// image path, parent, command line and session user. On Windows they come from the process
    /// token, the native API and WMI; elsewhere from /proc.
    /// </summary>
    public static class ProcessExtensions
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ProcessExtensions));

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// The account that owns the process, as "DOMAIN\user" or just "user"; null when it can't
        /// be read (e.g. access denied).
        /// </summary>
        public static string GetProcessUsername(this Process process, bool withDomain)
        {
            try
            {
                string name;
                if (IsWindows)
                {
                    IntPtr token = IntPtr.Zero;
                    try
                    {
                        if (!OpenProcessToken(process.Handle, TOKEN_QUERY, out token))
                        {
                            return null;
                        }
                        using (var identity = new WindowsIdentity(token))
                        {
                            name = identity.Name;
                        }
                    }
                    finally
                    {
                        if (token != IntPtr.Zero) CloseHandle(token);
                    }
                }
                else
                {
                    name = Environment.MachineName + "\\" + GetUnixUserName(process.Id);
                }
                return withDomain ? name : name.Substring(name.IndexOf('\\') + 1);
            }
            catch (Exception e)
            {
                log.DebugFormat("GetProcessUsername({0}) failed: {1}", process.Id, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Full path of the process's executable.
        /// </summary>
        public static string GetExecutablePath(this Process process)
        {
            if (IsWindows)
            {
                // Works for processes of the other bitness, where MainModule throws.
                var buffer = new StringBuilder(1024);
                int size = buffer.Capacity;
                IntPtr handle = OpenProcess(PROCESS_QUERY_LIMITED_INFORMATION, false, process.Id);
                if (handle != IntPtr.Zero)
                {
                    try
                    {
                        if (QueryFullProcessImageName(handle, 0, buffer, ref size))
                        {
                            return buffer.ToString();
                        }
                    }
                    finally
                    {
                        CloseHandle(handle);
                    }
                }
            }
            return process.MainModule.FileName;
        }

        /// <summary>
        /// The id of the process that started this one; 0 when unknown.
        /// </summary>
        public static int GetParentProcessId(this Process process)
        {
            if (IsWindows)
            {
                var pbi = new PROCESS_BASIC_INFORMATION();
                int returnLength;
                int status = NtQueryInformationProcess(process.Handle, 0, ref pbi, Marshal.SizeOf(pbi), out returnLength);
                if (status != 0)
                {
                    throw new Win32Exception(status);
                }
                return pbi.InheritedFromUniqueProcessId.ToInt32();
            }

            // /proc/<pid>/stat: "pid (comm) state ppid ..."; comm may hold spaces and parentheses.
            var stat = File.ReadAllText($"/proc/{process.Id}/stat");
            var afterComm = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
            return int.Parse(afterComm[1]);
        }

        /// <summary>
        /// True when parentId is this process's parent, grandparent or any further ancestor.
        /// </summary>
        public static bool IsProcessParentRecursively(this Process process, int parentId)
        {
            var seen = new System.Collections.Generic.HashSet<int> { process.Id };
            int current = process.Id;
            while (true)
            {
                int parent;
                try
                {
                    using (var p = Process.GetProcessById(current))
                    {
                        parent = p.GetParentProcessId();
                    }
                }
                catch (Exception)
                {
                    // The chain ends where an ancestor has exited or can't be read.
                    return false;
                }
                if (parent == parentId)
                {
                    return true;
                }
                // Pids are reused, so a parent that was seen already ends the walk.
                if (parent <= 0 || !seen.Add(parent))
                {
                    return false;
                }
                current = parent;
            }
        }

        /// <summary>
        /// The process's full command line (program and arguments); "" when it can't be read.
        /// </summary>
        public static string GetCommandLine(this Process process)
        {
            if (IsWindows)
            {
                using (var searcher = new ManagementObjectSearcher(
                    "SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + process.Id))
                using (var objects = searcher.Get())
                {
                    return objects.Cast<ManagementBaseObject>().FirstOrDefault()?["CommandLine"]?.ToString() ?? "";
                }
            }

            try
            {
                var raw = File.ReadAllText($"/proc/{process.Id}/cmdline");
                return raw.TrimEnd('\0').Replace('\0', ' ');
            }
            catch (IOException)
            {
                return "";
            }
        }

        /// <summary>
        /// The user logged on to the process's session ("SYSTEM" for a session without one).
        /// </summary>
        public static string GetUserNameBySessionId(this Process process, bool removeDomain)
        {
            return WindowsSessionsAndUsers.GetUsernameBySessionId(process.SessionId, !removeDomain);
        }

        /// <summary>
        /// Starts the process through the shell with the "runas" verb, which asks for elevation.
        /// </summary>
        public static void StartAsAdmin(this Process process)
        {
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.Verb = "runas";
            process.Start();
        }

        private static string GetUnixUserName(int pid)
        {
            var uidLine = File.ReadAllLines($"/proc/{pid}/status").First(l => l.StartsWith("Uid:"));
            var uid = uidLine.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
            foreach (var entry in File.ReadAllLines("/etc/passwd"))
            {
                var fields = entry.Split(':');
                if (fields.Length > 2 && fields[2] == uid)
                {
                    return fields[0];
                }
            }
            return uid;
        }

        private const uint TOKEN_QUERY = 0x0008;
        private const uint PROCESS_QUERY_LIMITED_INFORMATION = 0x1000;

        [StructLayout(LayoutKind.Sequential)]
        private struct PROCESS_BASIC_INFORMATION
        {
            public IntPtr Reserved1;
            public IntPtr PebBaseAddress;
            public IntPtr Reserved2_0;
            public IntPtr Reserved2_1;
            public IntPtr UniqueProcessId;
            public IntPtr InheritedFromUniqueProcessId;
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(uint desiredAccess, bool inheritHandle, int processId);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool QueryFullProcessImageName(IntPtr hProcess, int flags, StringBuilder exeName, ref int size);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        [DllImport("ntdll.dll")]
        private static extern int NtQueryInformationProcess(IntPtr processHandle, int processInformationClass,
            ref PROCESS_BASIC_INFORMATION processInformation, int processInformationLength, out int returnLength);
    }
}
