/*
 * Exposes Win32_LogicalDisk through the shared WMI base class with no extra processing; the
 * attribute lists the nine property names kept for each logical disk.
 */
using System.Management;
using log4net;
using Evsazo.Agent.Commons;

namespace Evsazo.Agent.BL.Wmi
{
    [WmiClassBase.IncludeProperty(new string[] {
        "Caption", "Compressed", "Description", "DeviceID", "DriveType", "FileSystem", "FreeSpace", "InstallDate", "Size"}
    )]
    public class WmiClassLogicalDisk : WmiClassBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WmiClassLogicalDisk));

        public WmiClassLogicalDisk()
            : base("Win32_LogicalDisk")
        {
        }
    }
}
