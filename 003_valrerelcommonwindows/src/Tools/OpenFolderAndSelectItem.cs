/*
 * Opens an Explorer window on a file's folder with the file selected. OpenFolderAndSelect first
 * tries the shell route, which turns the folder and file paths into item ID lists (PIDLs) and
 * passes them to SHOpenFolderAndSelectItems. It falls back to starting explorer.exe with a /select
 * argument only when that route throws.
 */
using System;

using System.Runtime.InteropServices;

using System.Diagnostics;

using System.IO;

using System.Security;


namespace valrerel.common.windows.Tools
{

    public class OpenFolderAndSelectItem
    {


        [DllImport("shell32.dll", EntryPoint = "SHOpenFolderAndSelectItems", SetLastError = true)]
        public static extern int SHOpenFolderAndSelectItems(IntPtr pidlFolder, uint cidl,
           [In, MarshalAs(UnmanagedType.LPArray)] IntPtr[] apidl, uint dwFlags);


        [DllImport("shell32.dll", EntryPoint = "SHParseDisplayName", SetLastError = true)]
        public static extern void SHParseDisplayName(
           [MarshalAs(UnmanagedType.LPWStr)] string name,
           IntPtr bindingContext,
           out IntPtr pidl,
           uint sfgaoIn,
           out uint psfgaoOut);


        /// <summary>
        /// Failures that the shell calls report only through a zero pointer or an ignored result do
        /// not throw, so they end quietly without reaching the fallback.
        /// </summary>
        public static void OpenFolderAndSelect(string filename)
        {
            try
            {
                OpenFolderAndSelectWin32(filename);
            }
            catch (Exception)
            {
                OpenFolderAndSelectExplorer(filename);
            }


        }

        public static void OpenFolderAndSelectWin32(string filename)
        {
            string dir = Path.GetDirectoryName(filename);
            String file = "";
            // When the path is not an existing file, file stays empty and Path.Combine(dir, "")
            // yields dir itself, so the second parse targets the folder; for an existing
            // "C:\a\b.txt" it parses "C:\a" and then "C:\a\b.txt".
            if (File.Exists(filename))
                file = Path.GetFileName(filename);

            IntPtr dirPidl = IntPtr.Zero,
            ptrFile = IntPtr.Zero;
            uint dirPsfgaoOut, filePsfgaoOut;
            SHParseDisplayName(dir, IntPtr.Zero, out dirPidl, 0, out dirPsfgaoOut);
            if (dirPidl != IntPtr.Zero)
            {
                SHParseDisplayName(Path.Combine(dir, file), IntPtr.Zero, out ptrFile, 0, out filePsfgaoOut);
                IntPtr[] arrPidl = (ptrFile == IntPtr.Zero) ? new IntPtr[] { } : new IntPtr[] { ptrFile };
                SHOpenFolderAndSelectItems(dirPidl, (uint)arrPidl.Length, arrPidl, 0);
                // The shell allocates both PIDLs, so each is released with FreeCoTaskMem once the
                // window request has been made.
                Marshal.FreeCoTaskMem(dirPidl);
                if (ptrFile != IntPtr.Zero) Marshal.FreeCoTaskMem(ptrFile);
            }

        }

        public static void OpenFolderAndSelectExplorer(string filename)
        {

            Process.Start("explorer.exe", string.Format("/select,\"{0}\"", filename));
        }

    }
}
