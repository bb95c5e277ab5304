/*
 * Binds the shared WMI base class to Win32_OperatingSystem without any override, so every element
 * map comes straight from the base class's handling of the names in the IncludeProperty list. The
 * only way to add or drop a property is to edit that list. Each name must match a
 * Win32_OperatingSystem property exactly, because this class does no renaming or conversion of its
 * own.
 */
using System;
using System.Management;
using Evsazo.Agent.Commons;

namespace Evsazo.Agent.BL.Wmi
{
    [WmiClassBase.IncludeProperty(new string[] {
        "BootDevice", "BuildNumber", "BuildType", "Caption", "CodeSet", "CountryCode", "CSName", "CurrentTimeZone",
        "DataExecutionPrevention_32BitApplications", "DataExecutionPrevention_Available", "DataExecutionPrevention_Drivers",
        "DataExecutionPrevention_SupportPolicy", "Debug", "Description", "Distributed", "EncryptionLevel", "FreePhysicalMemory",
        "FreeSpaceInPagingFiles", "FreeVirtualMemory", "InstallDate", "LargeSystemCache", "LastBootUpTime", "LocalDateTime",
        "Locale", "Manufacturer", "MUILanguages", "Name", "NumberOfLicensedUsers", "NumberOfUsers", "OperatingSystemSKU",
        "Organization", "OSArchitecture", "OSLanguage", "OSProductSuite", "OSType", "OtherTypeDescription", "Primary",
        "ProductType", "RegisteredUser", "SerialNumber", "ServicePackMajorVersion", "ServicePackMinorVersion", "SizeStoredInPagingFiles",
        "Status", "SuiteMask", "SystemDevice", "SystemDirectory", "SystemDrive", "TotalSwapSpaceSize", "TotalVirtualMemorySize",
        "TotalVisibleMemorySize", "Version", "WindowsDirectory"
    })]
    public class WmiClassOperatingSystem : WmiClassBase
    {
        public WmiClassOperatingSystem()
            : base("Win32_OperatingSystem")
        {
        }
    }
}
