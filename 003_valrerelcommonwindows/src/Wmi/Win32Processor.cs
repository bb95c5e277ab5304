using System;
using System.Management;
using Evsazo.Agent.BL.Wmi;

namespace valrerel.common.windows.Wmi
{
    /// <summary>
    /// Class to expose Win32_Processor properties.
    /// </summary>
    [WmiClassBase.IncludeProperty(new[] {

"AddressWidth", //: Win32_Processor.AddressWidth, uint16
"Architecture", //: Win32_Processor.Architecture, uint16
"AssetTag", //: Win32_Processor.AssetTag, string
"Caption", //: Win32_Processor.Caption, string
"CurrentClockSpeed", //: Win32_Processor.CurrentClockSpeed, uint32
"CurrentVoltage", //: Win32_Processor.CurrentVoltage, uint16
"DataWidth", //: Win32_Processor.DataWidth, uint16
"Description", //: Win32_Processor.Description, string
"DeviceID", //: Win32_Processor.DeviceID, string
"Family", //: Win32_Processor.Family, uint16
"Manufacturer", //: Win32_Processor.Manufacturer, string
"MaxClockSpeed", //: Win32_Processor.MaxClockSpeed, uint32
"Name", //: Win32_Processor.Name, string
"NumberOfCores", //: Win32_Processor.NumberOfCores, uint32
"PartNumber", //: Win32_Processor.PartNumber, string
"ProcessorId", //: Win32_Processor.ProcessorId, string
"ProcessorType", //: Win32_Processor.ProcessorType, uint16
"ProcessorId", //: Win32_Processor.ProcessorId, string
"ProcessorType", //: Win32_Processor.ProcessorType, uint16
"Version", //: Win32_Processor.Version, string
"VirtualizationFirmwareEnabled", //: Win32_Processor.VirtualizationFirmwareEnabled, bool
"VMMonitorModeExtensions" })]//: Win32_Processor.VMMonitorModeExtensions, bool
    public class Win32Processor : WmiClassBase
    {
        /// <summary>
        /// Creates a new instance of Win32_Processor.
        /// </summary>
        public Win32Processor() : base("Win32_Processor") {}

        /// <summary>
        /// Gets Processor ID.
        /// </summary>
        /// <returns>Processor ID as a string.</returns>
        private string getProcessorId()
        {
            var processorId = GetFirst("ProcessorId");
            // No value gives an empty string, never null.
            if (processorId == null) return String.Empty;

            return processorId.ToString();
        }

        /// <summary>
        /// Gets Processor ID.
        /// </summary>
        /// <returns>Processor ID as a string.</returns>
        public static string GetProcessorId()
        {
            // A new instance on every call; nothing is cached here.
            var win32Processor = new Win32Processor();

            return win32Processor.getProcessorId();
        }

    }

}
