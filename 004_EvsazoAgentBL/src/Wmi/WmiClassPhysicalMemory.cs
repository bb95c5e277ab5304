/*
 * Reads Win32_PhysicalMemory module maps through the base class and replaces the two numeric type
 * codes with one readable Type entry. For each map that holds MemoryType, the MemoryType code is
 * looked up first; a usable SMBIOSMemoryType code then overrides it, and both raw keys are
 * removed. The two tables number types differently, so each code must be resolved against the
 * table for the property it came from.
 */
using System;
using java.util;
using Evsazo.Agent.Commons;
using System.Collections.Generic;

namespace Evsazo.Agent.BL.Wmi
{
	[WmiClassBase.IncludeProperty(new string[] {
    "MemoryType",
    "SMBIOSMemoryType",
    "Manufacturer",
    "Capacity",
    "Speed",
    "MemoryType",
    "SerialNumber"
})]
	public class WmiClassPhysicalMemory : WmiClassBase
	{
		// Codes for the MemoryType property. There is no entry for 23, so 23 resolves to "Unknown
		// or Reserved".
		private static readonly Dictionary<uint, string> MemoryTypeDescriptions = new Dictionary<uint, string>
		{
			{ 0, "Unknown" },
			{ 1, "Other" },
			{ 2, "DRAM" },
			{ 3, "Synchronous DRAM" },
			{ 4, "Cache DRAM" },
			{ 5, "EDO" },
			{ 6, "EDRAM" },
			{ 7, "VRAM" },
			{ 8, "SRAM" },
			{ 9, "RAM" },
			{ 10, "ROM" },
			{ 11, "Flash" },
			{ 12, "EEPROM" },
			{ 13, "FEPROM" },
			{ 14, "EPROM" },
			{ 15, "CDRAM" },
			{ 16, "3DRAM" },
			{ 17, "SDRAM" },
			{ 18, "SGRAM" },
			{ 19, "RDRAM" },
			{ 20, "DDR" },
			{ 21, "DDR2" },
			{ 22, "DDR2 FB-DIMM" },
			{ 24, "DDR3" },
			{ 25, "FBD2" },
			{ 26, "DDR4" },
			{ 27, "LPDDR" },
			{ 28, "LPDDR2" },
			{ 29, "LPDDR3" },
			{ 30, "LPDDR4" },
			{ 31, "Logical non-volatile device" }
		};

		// Codes for SMBIOSMemoryType are offset from the MemoryType table: DDR is 20 there and 18
		// here. Codes 21 to 23 are absent and fall back to "Unknown or Reserved".
		private static readonly Dictionary<uint, string> SmbiosMemoryTypeDescriptions = new Dictionary<uint, string>
		{
			{ 1, "Other" },
			{ 2, "Unknown" },
			{ 3, "DRAM" },
			{ 4, "EDRAM" },
			{ 5, "VRAM" },
			{ 6, "SRAM" },
			{ 7, "RAM" },
			{ 8, "ROM" },
			{ 9, "Flash" },
			{ 10, "EEPROM" },
			{ 11, "FEPROM" },
			{ 12, "EPROM" },
			{ 13, "CDRAM" },
			{ 14, "3DRAM" },
			{ 15, "SDRAM" },
			{ 16, "SGRAM" },
			{ 17, "RDRAM" },
			{ 18, "DDR" },
			{ 19, "DDR2" },
			{ 20, "DDR2 FB-DIMM" },
			{ 24, "DDR3" },
			{ 25, "FBD2" },
			{ 26, "DDR4" },
			{ 27, "LPDDR" },
			{ 28, "LPDDR2" },
			{ 29, "LPDDR3" },
			{ 30, "LPDDR4" },
			{ 31, "Logical non-volatile device" },
			{ 32, "HBM" },
			{ 33, "HBM2" },
			{ 34, "DDR5" },
			{ 35, "LPDDR5" },
			{ 36, "HBM3" }
		};

        public WmiClassPhysicalMemory()
    : base("Win32_PhysicalMemory")
		{
		}

        public override HashMap[] GetElementProperties()
        {
            HashMap[] properties = base.GetElementProperties();

            // A null or empty result is passed through untouched.
            if (properties != null && properties.Length > 0) {
                foreach (HashMap hMap in properties) {
                    // Maps without MemoryType are skipped entirely, so their SMBIOSMemoryType is
                    // neither resolved nor removed.
                    if (hMap.containsKey("MemoryType")) {
                        try {
                            // The -1 default applies only to a missing key. A null value or a
                            // non-numeric string throws here; the catch swallows it and Type stays
                            // unset.
                            java.lang.Integer intValue = new java.lang.Integer(hMap.getOrDefault("MemoryType", -1).ToString());

                            // Code 0 is skipped even though the table lists it, so only positive
                            // codes produce Type; e.g. 24 gives "DDR3".
                            if (intValue.intValue() > 0) {
                                hMap.put("Type", GetMemoryTypeDescription((uint)intValue.intValue()));
                            }
                        } catch (Exception) {
                        }

                        try {
                            java.lang.Integer intValue = new java.lang.Integer(hMap.getOrDefault("SMBIOSMemoryType", -1).ToString());

                            // This runs after MemoryType, so a known SMBIOSMemoryType
                            // (positive and not 2, which means unknown) overwrites the Type taken from MemoryType.
                            if (intValue.intValue() > 0 && intValue.intValue() != 2) {
                                // For example, MemoryType 0 with SMBIOSMemoryType 26 ends as Type
                                // "DDR4". SMBIOSMemoryType 2 keeps whatever MemoryType produced.
                                hMap.put("Type", GetSmbiosMemoryTypeDescription((uint)intValue.intValue()));
                            }
                        } catch (Exception) {
                        }

                        try {
                            // Removal runs even when both lookups failed, so the raw codes are
                            // gone whether or not Type was set.
                            hMap.remove("MemoryType");
                            hMap.remove("SMBIOSMemoryType");
                        } catch (Exception) {
                        }
                    }
                }
            }

            return properties;
        }

        public static string GetMemoryTypeDescription(uint type)
        {
            if (!MemoryTypeDescriptions.TryGetValue(type, out string description)) {
                return "Unknown or Reserved";
            }

            return description;
        }

        private static string GetSmbiosMemoryTypeDescription(uint type)
        {
            if (!SmbiosMemoryTypeDescriptions.TryGetValue(type, out string description)) {
                return "Unknown or Reserved";
            }

            return description;
        }

        // Converts bytes to GiB rounded to two places. For example, 17179869184 gives 16 and
        // 1000000000 gives 0.93.
        public static double GetCapacityInGB(ulong capacityInBytes)
        {
            return Math.Round(capacityInBytes / 1024.0 / 1024.0 / 1024.0, 2);
        }
    }
}
