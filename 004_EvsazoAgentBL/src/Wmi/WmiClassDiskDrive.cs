/*
 * Reads Win32_DiskDrive rows through the base class and adds a DiskType to each. It finds the type
 * by matching the trailing number of DeviceID against the MSFT_PhysicalDisk DeviceId in the
 * Storage namespace, then maps MediaType and BusType through ResolveDiskType. GetOsDisk follows
 * the C: logical disk to its partition's disk number, then reads that one drive and its
 * physical-disk type. GetAllDisksSummary divides Size by 1024³ itself, while GetOsDiskSummary
 * expects GetOsDisk's already divided value, so each summary overload must get the map from its
 * own method.
 */
using System;
using java.util;
using log4net;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

namespace Evsazo.Agent.BL.Wmi
{
	[Evsazo.Agent.BL.Wmi.WmiClassBase.IncludeProperty(new string[] { "Caption", "Description", "DeviceID", "Model", "Size" })]
	public class WmiClassDiskDrive : Evsazo.Agent.BL.Wmi.WmiClassBase
	{
        private static readonly ILog log = LogManager.GetLogger(typeof(WmiClassDiskDrive));

        public WmiClassDiskDrive()
    : base("Win32_DiskDrive")
		{
		}

        /// <summary>
        /// Retrieves all disk instances with Size, Model, Caption, Description, DeviceID, and DiskType.
        /// </summary>
        public override HashMap[] GetElementProperties()
        {
            // Each element is one drive's property map. The type lookup below only adds keys, so
            // if it fails partway every map is still returned, some without DiskType.
            HashMap[] disks = base.GetElementProperties();

            try {
                // The map is built once per call, so MSFT_PhysicalDisk is queried a single time
                // for all drives.
                Dictionary<string, string> diskTypeMap = GetDiskTypeMap();

                foreach (HashMap diskInfo in disks) {
                    object deviceIdObj = diskInfo.get("DeviceID");

                    if (deviceIdObj == null)
                        continue;

                    // Takes the trailing digits of DeviceID, e.g. \\.\PHYSICALDRIVE1 gives "1".
                    // That is the same form as the MSFT_PhysicalDisk DeviceId keys, which
                    // GetOsDisk also compares against a bare disk number.
                    Match m = Regex.Match(deviceIdObj.ToString(), @"(\d+)$");

                    // A drive with no digit suffix, or with no matching physical disk, gets no
                    // DiskType key at all.
                    if (m.Success && diskTypeMap.ContainsKey(m.Groups[1].Value)) {
                        diskInfo.put("DiskType", diskTypeMap[m.Groups[1].Value]);
                    }
                }
            } catch (Exception exc) {
                log.Error("Failed to fetch disk type info", exc);
            }

            return disks;
        }

        /// <summary>
        /// Maps disk index (as string) to a human-readable disk type string using MSFT_PhysicalDisk.
        /// </summary>
        private static Dictionary<string, string> GetDiskTypeMap()
        {
            // A later row with the same DeviceId overwrites an earlier one. A failing query leaves
            // whatever was added so far, possibly nothing, and nothing is thrown to the caller.
            Dictionary<string, string> map = new Dictionary<string, string>();

            try {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    new ManagementScope(@"\\.\root\Microsoft\Windows\Storage"),
                    new ObjectQuery("SELECT DeviceId, MediaType, BusType FROM MSFT_PhysicalDisk")
                    );

                foreach (ManagementObject mo in searcher.Get()) {
                    string deviceId = mo["DeviceId"]?.ToString();

                    if (deviceId == null)
                        continue;

                    // Convert.ToUInt16 of a null property gives 0, which falls to the default
                    // branch of ResolveDiskType.
                    ushort mediaType = Convert.ToUInt16(mo["MediaType"]);
                    ushort busType = Convert.ToUInt16(mo["BusType"]);

                    map[deviceId] = ResolveDiskType(mediaType, busType);
                }
            } catch (Exception) {
                // MSFT_PhysicalDisk may be unavailable; DiskType is then skipped.
            }

            return map;
        }

        /// <summary>
        /// Resolves a human-readable disk type from MediaType and BusType values.
        /// </summary>
        private static string ResolveDiskType(ushort mediaType, ushort busType)
        {
            // MediaType 4 is split by bus: bus 17 gives "NVMe", bus 7 gives "USB" and any other
            // bus gives "SSD". Outside 3, 4 and 5, bus 7 still yields "USB". For example, (0, 7)
            // gives "USB" and (0, 11) gives "Unknown".
            switch (mediaType) {
                case 3: return "HDD";
                case 4:
                    if (busType == 17) return "NVMe";
                    if (busType == 7) return "USB";
                    return "SSD";
                case 5: return "SCM"; // Storage Class Memory
                default:
                    if (busType == 7) return "USB";
                    return "Unknown";
            }
        }

        /// <summary>
        /// Gets physical disk properties of the disk hosting C: drive.
        /// </summary>
        public static HashMap GetOsDisk()
        {
            // Step 1: Get the Disk # that C: is associated with
            string diskNumber = null;
            // ASSOCIATORS OF walks from the C: logical disk to its partitions. A partition
            // DeviceID such as "Disk #0, Partition 1" yields disk number 0.
            ManagementObjectSearcher logicalSearcher = new ManagementObjectSearcher(
                "ASSOCIATORS OF {Win32_LogicalDisk.DeviceID='C:'} WHERE AssocClass=Win32_LogicalDiskToPartition");

            // Stops at the first partition whose DeviceID matches. With no match diskNumber stays
            // null and the method returns null.
            foreach (ManagementBaseObject o in logicalSearcher.Get()) {
                Match m = Regex.Match(((ManagementObject)o)["DeviceID"].ToString(), @"Disk #(\d+)");

                if (m.Success) {
                    diskNumber = m.Groups[1].Value;
                    break;
                }
            }

            if (diskNumber == null)
                return null;

            // Step 2: Query Win32_DiskDrive for that specific DeviceID
            string physicalDrive = @"\\.\PHYSICALDRIVE" + diskNumber;
            // Backslashes are doubled because WQL string literals treat backslash as an escape, so
            // \\.\PHYSICALDRIVE0 becomes \\\\.\\PHYSICALDRIVE0 in the query.
            ManagementObjectSearcher diskSearcher = new ManagementObjectSearcher(
                $"SELECT Caption, Description, Model, Size FROM Win32_DiskDrive WHERE DeviceID='{physicalDrive.Replace("\\", "\\\\")}'");

            // Only the first matching drive is used: its map is returned inside the loop, and null
            // is returned when the query yields no row.
            foreach (ManagementObject mo in diskSearcher.Get()) {
                HashMap info = new HashMap();

                if (mo["Caption"] != null)
                    info.put("Caption", mo["Caption"].ToString());
                if (mo["Description"] != null)
                    info.put("Description", mo["Description"].ToString());
                if (mo["Model"] != null)
                    info.put("Model", mo["Model"].ToString());
                // Size is stored as whole GiB by integer division, e.g. 512110190592 bytes gives
                // 476. GetOsDiskSummary depends on this and only appends " GB".
                if (mo["Size"] != null)
                    info.put("Size", new java.lang.Long(Convert.ToInt64(mo["Size"]) / (1024L * 1024 * 1024)));

                // DiskType via MSFT_PhysicalDisk (same wrap as the one in GetElementProperties)
                try {
                    // This is the GetDiskTypeMap lookup narrowed to this disk number. If the query
                    // fails or returns no row, the map simply has no DiskType.
                    ManagementObjectSearcher msftSearcher = new ManagementObjectSearcher(
                        new ManagementScope(@"\\.\root\Microsoft\Windows\Storage"),
                        new ObjectQuery($"SELECT MediaType, BusType FROM MSFT_PhysicalDisk WHERE DeviceId='{diskNumber}'")
                        );

                    foreach (ManagementObject msftDisk in msftSearcher.Get()) {
                        info.put("DiskType", ResolveDiskType(
                            Convert.ToUInt16(msftDisk["MediaType"]),
                            Convert.ToUInt16(msftDisk["BusType"])
                            )
                        );
                    }
                } catch (Exception) {
                    // skip silently
                }

                return info;
            }

            return null;
        }

        /// <summary>
        /// Returns an all-disks summary: every property of each disk as "key: value" lines,
        /// with disks separated by "---".
        /// </summary>
        public static string GetAllDisksSummary()
        {
            // A fresh instance means a full Win32_DiskDrive read, including the DiskType lookup,
            // runs on every call.
            return GetAllDisksSummary(new WmiClassDiskDrive().GetElementProperties());
        }

        // Each disk starts with a "---" line, then one "key: value" line per entry in the
        // HashMap's iteration order, which is not the order the entries were added.
        public static string GetAllDisksSummary(HashMap[] disks)
        {
            StringBuilder sb = new StringBuilder();

            foreach (HashMap disk in disks) {
                sb.AppendLine("---");

                java.util.Iterator it = disk.entrySet().iterator();

                while (it.hasNext()) {
                    java.util.Map.Entry entry = (java.util.Map.Entry)it.next();
                    string key = entry.getKey().ToString();
                    // A null map value (WMI leaves some properties unset) shows empty; Size comes in
                    // bytes here and is shown in GiB, as GetOsDisk gives it.
                    string value = entry.getValue()?.ToString() ?? "";

                    // Only a non-empty Size is converted, e.g. 256060514304 bytes gives "238 GB".
                    if (key == "Size" && value.Length > 0) {
                        value = (Convert.ToInt64(entry.getValue()) / (1024L * 1024 * 1024)) + " GB";
                    }

                    sb.AppendLine(key + ": " + value);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets physical disk properties of the disk hosting C: drive.
        /// Includes: Caption, Description, Model, Size, DiskType
        /// </summary>
        public static string GetOsDiskSummary()
        {
            return GetOsDiskSummary(GetOsDisk());
        }

        // Expects GetOsDisk's map, where Size is already whole GiB, so only " GB" is appended; a
        // null map gives null. Values are turned to text without a null check, and GetOsDisk keeps
        // them non-null by putting only properties that are present.
        public static string GetOsDiskSummary(HashMap diskInfo)
        {
            if (diskInfo == null) {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            java.util.Iterator it = diskInfo.entrySet().iterator();

            while (it.hasNext()) {
                java.util.Map.Entry entry = (java.util.Map.Entry)it.next();
                string key = entry.getKey().ToString();
                string value = entry.getValue().ToString();

                if (key == "Size") {
                    value = value + " GB";
                }

                sb.AppendLine(key + ": " + value);
            }

            return sb.ToString();
        }
    }
}
