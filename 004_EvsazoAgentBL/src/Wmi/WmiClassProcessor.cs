/*
 * Reads Win32_Processor maps through the base class and adds derived entries to each. FamilyName
 * comes from the numeric Family code, Manufacturer is shortened to "Intel" when it contains that
 * word, and CpuModel is parsed from Name. Each step sits in its own try block, so one failure
 * leaves the other entries set and the loop moves on.
 */
using java.util;
using System;
using Evsazo.Agent.Commons;

namespace Evsazo.Agent.BL.Wmi
{
	[WmiClassBase.IncludeProperty(new string[] {
		"AddressWidth",
		"Architecture",
		"AssetTag",
		"Caption",
		"CurrentClockSpeed",
		"CurrentVoltage",
		"DataWidth",
		"Description",
		"DeviceID",
		"Family",
		"Manufacturer",
		"MaxClockSpeed",
		"Name",
		"NumberOfCores",
		"PartNumber",
		"ProcessorId",
		"ProcessorId",
		"VirtualizationFirmwareEnabled",
		"VMMonitorModeExtensions",
		"NumberOfLogicalProcessors"
	})]
	public class WmiClassProcessor : WmiClassBase
	{
		public WmiClassProcessor()
			: base("Win32_Processor")
		{
		}

        public override HashMap[] GetElementProperties()
        {
            HashMap[] client_hw = base.GetElementProperties();

            // Each map is changed in place, and the same array is returned.
            foreach (HashMap hMap in client_hw) {
                try {
                    object familyObj = hMap.get("Family");

                    // Family is parsed from its string form. An unlisted code still gets a name
                    // such as "Unknown (254)".
                    if (familyObj != null && int.TryParse(familyObj.ToString(), out int c)) {
                        hMap.put("FamilyName", ProcessorFamilyParser.GetFamilyName(c));
                    }
                } catch (Exception) {
                    // Skip gracefully, don't log. Just continue with next iteration.
                }

                try {
                    object manufacturerObj = hMap.get("Manufacturer");

                    // The match is case-insensitive and may fall anywhere in the text, so
                    // "GenuineIntel" is rewritten to "Intel". Other vendors keep their WMI text.
                    if (manufacturerObj != null && manufacturerObj.ToString().IndexOf("intel", StringComparison.OrdinalIgnoreCase) >= 0) {
                        hMap.put("Manufacturer", "Intel");
                    }
                } catch (Exception) {
                    // Skip gracefully, don't log. Just continue with next iteration.
                }

                // === Parse CPU model from Name ===
                try {
                    object nameObj = hMap.get("Name");

                    if (nameObj != null) {
                        // For example, "Intel(R) Core(TM) i7-8650U CPU" gives "8650U". A name with
                        // no i3/i5/i7/i9 or Ryzen pattern returns null and adds no CpuModel key.
                        string cpuModel = ProcessorFamilyParser.GetCpuModel(nameObj.ToString());

                        if (cpuModel != null) {
                            hMap.put("CpuModel", cpuModel);
                        }
                    }
                } catch (Exception) {
                    // Skip gracefully, don't log. Just continue with next iteration.
                }
            }

            return client_hw;
        }
    }
}
