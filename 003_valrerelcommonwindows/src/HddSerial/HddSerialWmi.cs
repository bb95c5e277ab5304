/*
 * Looks up disk drive serial numbers through WMI. GetHddSerial walks from a logical drive letter
 * to its partitions and then to the physical drive behind them. PrintDisksInfo writes the ID,
 * model and serial of every physical drive to the console.
 */
using System;
using System.Management;

namespace valrerel.common.windows.HddSerial
{
    public class HddSerialWmi
    {
        public static string GetHddSerial(string driveLetter)
        {
            // Strips backslashes and escapes single quotes so the value fits the quoted DeviceID
            // literal, e.g. "C:\" becomes "C:". A null argument throws here, outside the try.
            driveLetter = driveLetter.Replace("\\", "").Replace("'", "\\'");
            try
            {
                using (ManagementObjectSearcher
                    logicalDiskSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_LogicalDisk.DeviceID='" + driveLetter + @"'} WHERE ResultClass=Win32_DiskPartition"))
                {
                    foreach (ManagementBaseObject partition in logicalDiskSearcher.Get())
                    {
                        using (ManagementObjectSearcher partitionSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"]?.ToString() + @"'} WHERE ResultClass=Win32_DiskDrive"))
                        {
                            foreach (ManagementBaseObject disk in partitionSearcher.Get())
                            {
                                // Returns the serial of the first drive found for the first
                                // partition. A null SerialNumber throws, falls to the catch and
                                // yields "<unknown>".
                                return disk["SerialNumber"].ToString().Trim();
                            }
                        }
                    }
                }
            }
            catch
            {
                return "<unknown>";
            }

            // Reached when the drive letter has no partitions or a partition has no associated
            // drive.
            return "<unknown>";
        }

        public static void PrintDisksInfo()
        {
            using (ManagementObjectSearcher logicalDiskSearcher = new ManagementObjectSearcher("select * from Win32_DiskDrive"))
            {
                foreach (ManagementBaseObject disk in logicalDiskSearcher.Get())
                {
                    Console.WriteLine("--------------------------------------------");
                    // Each property sits in its own try, so a failing read, such as Trim on a null
                    // SerialNumber, drops only that line of output.
                    try
                    {
                        Console.WriteLine("DeviceID:\t " + disk["DeviceID"]?.ToString());
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        Console.WriteLine("Model:\t\t " + disk["Model"]?.ToString());
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        Console.WriteLine("SerialNumber:\t " + disk["SerialNumber"].ToString().Trim());
                    }
                    catch (Exception ex)
                    {
                    }

                    Console.WriteLine();
                }
            }
        }
    }
}
