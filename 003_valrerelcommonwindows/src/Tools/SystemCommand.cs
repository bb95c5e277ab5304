/*
 * Carries out power actions. DoSuspend and DoWinShutdown share one sequence: open the current
 * process token, look up the LUID of SeShutdownPrivilege, enable it with AdjustTokenPrivileges,
 * then call SetSuspendState or InitiateSystemShutdownEx. Each Win32 step that returns false raises
 * a Win32Exception with the last error code. DoSystemCommand takes a different path and asks WMI's
 * Win32_OperatingSystem.Win32Shutdown to log off, shut down, reboot or power off.
 * SystemShutdownHelper holds the shutdown import and the reason codes it takes.
 */
using System;

using System.Runtime.InteropServices;

using System.ComponentModel;

using System.Management;



using log4net;

namespace valrerel.common.windows.Tools
{


    public class SystemCommand
    {

        private static readonly ILog log = LogManager.GetLogger
       (typeof(SystemCommand));



        /// <summary>
        /// TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY = 0x28 is the access requested when the token is
        /// opened.
        /// </summary>
        internal const int SE_PRIVILEGE_ENABLED = 0x2;
        internal const int TOKEN_ADJUST_PRIVILEGES = 0x20;
        internal const int TOKEN_QUERY = 0x00000008;
        internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";

        /// <summary>
        /// Mirrors TOKEN_PRIVILEGES with exactly one LUID_AND_ATTRIBUTES entry, so Count must be 1.
        /// Pack = 1 keeps the 8-byte Luid directly after the 4-byte Count; with default packing the
        /// long would be aligned to 8, and a 4-byte gap would move it from where the native struct
        /// places it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }


        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall,
         ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool ExitWindowsEx(int flg, int rea);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool LockWorkStation();


        [DllImport("Powrprof.dll", SetLastError = true)]
        public static extern bool SetSuspendState(
              [In, MarshalAs(UnmanagedType.Bool)] bool hiberate,
              [In, MarshalAs(UnmanagedType.Bool)] bool forceCritical,
              [In, MarshalAs(UnmanagedType.Bool)] bool disableWakeEvent);

        /// <summary>
        /// hiberate selects hibernate (true) or sleep (false); SetSuspendState needs the shutdown
        /// privilege, which is why it is enabled first.
        /// </summary>
        public static void DoSuspend(bool hiberate, bool forceCritical, bool disableWakeEvent)
        {
            IntPtr curProcess = GetCurrentProcess();
            TokPriv1Luid tokenPriviledges;
            IntPtr token = IntPtr.Zero;

            bool result = OpenProcessToken(curProcess, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref token);
            if (!result)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            tokenPriviledges.Count = 1;
            tokenPriviledges.Luid = 0;
            tokenPriviledges.Attr = SE_PRIVILEGE_ENABLED;
            // A null host looks the name up on the local system, and the LUID is written straight
            // into the struct field.
            result = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tokenPriviledges.Luid);
            if (!result)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            // A buffer length of 0 with null previous-state pointers means the former privilege
            // state is not returned.
            result = AdjustTokenPrivileges(token, false, ref tokenPriviledges, 0, IntPtr.Zero, IntPtr.Zero);
            if (!result)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }


            result = SetSuspendState(hiberate, forceCritical, disableWakeEvent);
            if (!result)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

        }

        /// <summary>
        /// Values are Win32Shutdown flags: 0 log off, 1 shutdown, 2 reboot, 8 power off, with 4
        /// added to force; e.g. ForcedReboot = 2 + 4 = 6 and ForcedPowerOff = 8 + 4 = 12.
        /// </summary>
        public enum SysCommandType
        {
            LogOff = 0,
            ForcedLogOff = 4,
            Shutdown = 1,
            ForcedShutdown = 5,
            Reboot = 2,
            ForcedReboot = 6,
            PowerOff = 8,
            ForcedPowerOff = 12
        }

        /// <summary>
        /// Win32_OperatingSystem normally has one instance, so the loop usually issues a single
        /// Win32Shutdown call.
        /// </summary>
        public static void DoSystemCommand(SysCommandType flg)
        {
            ManagementClass OS = new ManagementClass("Win32_OperatingSystem");
            OS.Get();
            // EnablePrivileges asks WMI to enable the caller's privileges for later calls on this
            // scope, which Win32Shutdown needs.
            OS.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject inParams = OS.GetMethodParameters("Win32Shutdown");
            // The flag is passed as the enum's number in text, e.g. ForcedLogOff becomes "4".
            inParams["Flags"] = ((int)flg).ToString();
            inParams["Reserved"] = "0";
            foreach (ManagementObject manObj in OS.GetInstances())
            {
                manObj.InvokeMethod("Win32Shutdown", inParams, null);

            }

        }

        /// <summary>
        /// withReboot chooses a restart over a plain shutdown; msg is the text shown during the
        /// countdown.
        /// </summary>
        public static void DoWinShutdown(bool withReboot, string msg)
        {
            IntPtr curProcess = GetCurrentProcess();
            TokPriv1Luid tokenPriviledges;
            IntPtr token = IntPtr.Zero;

            bool result = OpenProcessToken(curProcess, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref token);
            if (!result)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            tokenPriviledges.Count = 1;
            tokenPriviledges.Luid = 0;
            tokenPriviledges.Attr = SE_PRIVILEGE_ENABLED;
            result = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tokenPriviledges.Luid);
            if (!result)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            result = AdjustTokenPrivileges(token, false, ref tokenPriviledges, 0, IntPtr.Zero, IntPtr.Zero);
            if (!result)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            // The OR combines the major bits 0x00010000 | 0x00040000 = 0x00050000 with the minor
            // bits 1 | 2 | 4 | 8 = 0x0F, giving 0x0005000F.
            SystemShutdownHelper.ShutdownReason reasons = SystemShutdownHelper.ShutdownReason.SHTDN_REASON_MAJOR_HARDWARE |
               SystemShutdownHelper.ShutdownReason.SHTDN_REASON_MAJOR_APPLICATION |
               SystemShutdownHelper.ShutdownReason.SHTDN_REASON_MINOR_MAINTENANCE |
               SystemShutdownHelper.ShutdownReason.SHTDN_REASON_MINOR_INSTALLATION |
               SystemShutdownHelper.ShutdownReason.SHTDN_REASON_MINOR_RECONFIG |
               SystemShutdownHelper.ShutdownReason.SHTDN_REASON_MINOR_PROCESSOR;

            // An empty machine name targets the local computer; the countdown lasts 10 seconds,
            // and open applications are forced to close.
            result = SystemShutdownHelper.InitiateSystemShutdownEx("", msg, 10, true, withReboot, reasons);
            if (!result)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

        }
    }


    /// <summary>
    /// Holds the InitiateSystemShutdownEx import and the reason codes passed to it; with no access
    /// modifier it is internal to the assembly.
    /// </summary>
    class SystemShutdownHelper
    {

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern
           bool InitiateSystemShutdownEx(string lpMachineName, string lpMessage,
           uint dwTimeout, bool bForceAppsClosed, bool bRebootAfterShutdown,
           ShutdownReason dwReason);

        /// <summary>
        /// Major reasons sit in bits 16 to 23 and minor reasons in the low 16 bits, so one major
        /// and one minor value can be ORed without overlap; the top two bits hold the user-defined
        /// and planned flags.
        /// </summary>
        [Flags]
        // taken from WinNT.h; bitmasks for MS defined shutdown reasons,
        // MinorReason | MajorReason | FlagUserDefined 
        public enum ShutdownReason : uint
        {
            // Microsoft major reasons
            SHTDN_REASON_MAJOR_OTHER = 0x00000000,
            /// <summary>
            /// Shares the value 0 with MAJOR_OTHER and MINOR_OTHER, so these cannot be told apart
            /// once ORed into a reason.
            /// </summary>
            SHTDN_REASON_MAJOR_NONE = 0x00000000,
            SHTDN_REASON_MAJOR_HARDWARE = 0x00010000,
            SHTDN_REASON_MAJOR_OPERATINGSYSTEM = 0x00020000,
            SHTDN_REASON_MAJOR_SOFTWARE = 0x00030000,
            SHTDN_REASON_MAJOR_APPLICATION = 0x00040000,
            SHTDN_REASON_MAJOR_SYSTEM = 0x00050000,
            SHTDN_REASON_MAJOR_POWER = 0x00060000,
            SHTDN_REASON_MAJOR_LEGACY_API = 0x00070000,

            // Microsoft minor reasons
            SHTDN_REASON_MINOR_OTHER = 0x00000000,
            SHTDN_REASON_MINOR_NONE = 0x000000ff,
            SHTDN_REASON_MINOR_MAINTENANCE = 0x00000001,
            SHTDN_REASON_MINOR_INSTALLATION = 0x00000002,
            SHTDN_REASON_MINOR_UPGRADE = 0x00000003,
            SHTDN_REASON_MINOR_RECONFIG = 0x00000004,
            SHTDN_REASON_MINOR_HUNG = 0x00000005,
            SHTDN_REASON_MINOR_UNSTABLE = 0x00000006,
            SHTDN_REASON_MINOR_DISK = 0x00000007,
            SHTDN_REASON_MINOR_PROCESSOR = 0x00000008,
            SHTDN_REASON_MINOR_NETWORKCARD = 0x00000000,
            SHTDN_REASON_MINOR_POWER_SUPPLY = 0x0000000a,
            SHTDN_REASON_MINOR_CORDUNPLUGGED = 0x0000000b,
            SHTDN_REASON_MINOR_ENVIRONMENT = 0x0000000c,
            SHTDN_REASON_MINOR_HARDWARE_DRIVER = 0x0000000d,
            SHTDN_REASON_MINOR_OTHERDRIVER = 0x0000000e,
            SHTDN_REASON_MINOR_BLUESCREEN = 0x0000000F,
            SHTDN_REASON_MINOR_SERVICEPACK = 0x00000010,
            SHTDN_REASON_MINOR_HOTFIX = 0x00000011,
            SHTDN_REASON_MINOR_SECURITYFIX = 0x00000012,
            SHTDN_REASON_MINOR_SECURITY = 0x00000013,
            SHTDN_REASON_MINOR_NETWORK_CONNECTIVITY = 0x00000014,
            SHTDN_REASON_MINOR_WMI = 0x00000015,
            SHTDN_REASON_MINOR_SERVICEPACK_UNINSTALL = 0x00000016,
            SHTDN_REASON_MINOR_HOTFIX_UNINSTALL = 0x00000017,
            SHTDN_REASON_MINOR_SECURITYFIX_UNINSTALL = 0x00000018,
            SHTDN_REASON_MINOR_MMC = 0x00000019,
            SHTDN_REASON_MINOR_TERMSRV = 0x00000020,

            // flags that end up in the event log code
            SHTDN_REASON_FLAG_USER_DEFINED = 0x40000000,
            SHTDN_REASON_FLAG_PLANNED = 0x80000000,
            //SHTDN_REASON_UNKNOWN and SHTDN_REASON_NONE (= 0xFF) are mutually exclusive 
            SHTDN_REASON_UNKNOWN = SHTDN_REASON_MINOR_NONE,
            /// <summary>
            /// Equals SHTDN_REASON_FLAG_PLANNED | SHTDN_REASON_MAJOR_LEGACY_API (0x80000000 |
            /// 0x00070000).
            /// </summary>
            SHTDN_REASON_LEGACY_API = 0x80070000,

            // This mask cuts out UI flags.
            SHTDN_REASON_VALID_BIT_MASK = 0xc0ffffff
        }
    }

}
