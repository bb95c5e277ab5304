using System;
using System.Collections.Generic;
using Evsazo.Agent.Commons;
using System.Text.RegularExpressions;
using System.Management;

namespace Evsazo.Agent.BL.Wmi
{
    /// <summary>
    /// Maps numeric CPU family codes, as reported by Win32_Processor.Family, to display names and
    /// pulls short model strings out of processor names.
    /// </summary>
    public static class ProcessorFamilyParser
    {
        /// <summary>
        /// Keys are the family codes; codes left out of this table fall through to the "Unknown
        /// (n)" form.
        /// </summary>
        private static readonly Dictionary<int, string> FamilyMap = new Dictionary<int, string> {
            // CPU generic types
            {   1, "Other"                     }, // Non-specific or unknown types
            {   2, "Unknown"                   }, // Unidentified or unspecified types
            {   3, "8086"                      }, // Original Intel 16-bit architecture
            {   4, "80286"                     }, // 16-bit processors used in early PCs
            {   5, "80386"                     }, // 32-bit processors with virtual memory
            {   6, "80486"                     }, // Enhanced x86 with integrated FPU
            {  11, "Pentium"                   }, // Original Intel Pentium
            {  12, "Pentium Pro"               }, // High-performance Intel for servers
            {  13, "Pentium II"                }, // Updated P6 core with MMX
            {  14, "Pentium MMX"               }, // Pentium with Multimedia Extensions
            {  15, "Celeron"                   }, // Low-cost Intel Pentium derivative
            {  16, "Pentium II Xeon"           }, // Server Pentium II processors
            {  17, "Pentium III"               }, // Intel Pentium III (desktop)
            {  20, "Intel Celeron M"           }, // Low-power Intel for laptops
            {  21, "Intel Pentium 4 HT"        }, // Pentium 4 with HyperThreading
            {  24, "AMD K5"                    }, // AMD processor family
            {  25, "AMD K6"                    }, // AMD processor family
            {  26, "AMD K6-2"                  }, // AMD processor family
            {  27, "AMD K6-3"                  }, // AMD processor family
            {  28, "AMD Athlon"                }, // AMD processor family
            {  29, "AMD Duron"                 }, // AMD processor family
            {  31, "AMD K6-2+"                 }, // AMD processor family
            {  40, "Intel Core Duo"            }, // Dual-core Intel laptop processors
            {  41, "Intel Core Duo Mobile"     }, // Mobile dual-core Intel chips
            {  42, "Intel Core Solo Mobile"    }, // Single-core Intel laptop chips
            {  43, "Intel Atom"                }, // Low-power Intel microarchitecture
            {  56, "AMD Turion II Ultra Dual-Core Mobile M" }, // Mobile AMD Turion II Ultra Dual
            {  57, "AMD Turion II Dual-Core Mobile M"       }, // Mobile AMD Turion II Dual
            {  58, "AMD Athlon II Dual-Core Mobile M"       }, // Mobile AMD Athlon II Dual
            {  59, "AMD Opteron 6100"          }, // AMD Opteron 6100 series processors
            {  60, "AMD Opteron 4100"          }, // AMD Opteron 4100 series processors
            { 130, "Itanium"                   }, // Intel Itanium server processors
            { 131, "AMD Athlon 64"             }, // Desktop AMD Athlon 64
            { 132, "AMD Opteron"               }, // Server-focused AMD Opteron
            { 133, "AMD Sempron"               }, // Low-cost AMD processors
            { 134, "AMD Turion 64 Mobile"      }, // Mobile AMD Turion 64
            { 135, "Dual-Core AMD Opteron"     }, // Server Opteron dual-core
            { 136, "AMD Athlon 64 X2 Dual-Core"}, // Dual-core AMD desktop
            { 137, "AMD Turion 64 X2 Mobile"   }, // Mobile dual-core AMD
            { 138, "Quad-Core AMD Opteron"     }, // Server Opteron 4-core
            { 140, "AMD Phenom FX Quad-Core"   }, // Enthusiast desktop processors
            { 141, "AMD Phenom X4 Quad-Core"   }, // Mainstream desktop quad-core
            { 142, "AMD Phenom X2 Dual-Core"   }, // Entry-level dual-core Phenom
            { 143, "AMD Athlon X2 Dual-Core"   }, // Affordable dual-core AMD
            { 161, "Intel Xeon 3200"           }, // Xeon 3200 series (LGA 775)
            { 162, "Intel Xeon 3000"           }, // Xeon 3000 series
            { 163, "Intel Xeon 5300"           }, // Xeon 5300 (quad-core)
            { 164, "Intel Xeon 5100"           }, // Xeon 5100 (dual-core)
            { 165, "Intel Xeon 5000"           }, // Xeon 5000 series
            { 166, "Intel Xeon LV"             }, // Low-voltage Xeon
            { 167, "Intel Xeon ULV"            }, // Ultra-low-voltage Xeon
            { 168, "Intel Xeon 7100"           }, // Xeon 7100 server chips
            { 169, "Intel Xeon 5400"           }, // Xeon 5400 (quad-core)
            { 170, "Intel Xeon Quad-Core"      }, // Xeon quad-core (pre-Nehalem)
            { 171, "Intel Xeon 5200"           }, // Xeon 5200 series
            { 172, "Intel Xeon 7200"           }, // Xeon 7200 series
            { 173, "Intel Xeon 7300"           }, // Xeon 7300 series
            { 174, "Intel Xeon 7400"           }, // Xeon 7400 series (6-core)
            { 175, "Intel Xeon 7400 Multi-Core"}, // Xeon 7400 (multi-core)
            { 176, "Pentium III Xeon"          }, // Xeon-branded Pentium III
            { 178, "Pentium 4"                 }, // Intel Pentium 4 (base)
            { 179, "Intel Xeon"                }, // Generic Intel Xeon
            { 181, "Intel Xeon MP"             }, // Multiprocessor Xeon
            { 182, "AMD Athlon XP"             }, // Athlon XP (Palomino)
            { 183, "AMD Athlon MP"             }, // Athlon MP (server)
            { 184, "Intel Itanium 2"           }, // Itanium 2 (Madison, etc.)
            { 185, "Intel Pentium M"           }, // Low-power Pentium laptop chip
            { 186, "Intel Celeron D"           }, // Desktop Celeron (Pentium 4 based)
            { 187, "Intel Pentium D"           }, // Dual-core Pentium 4 (Smithfield)
            { 188, "Intel Pentium Extreme Edition" },// High-end Pentium 4 EE
            { 189, "Intel Core Solo"           }, // Single-core Intel laptop
            { 191, "Intel Core 2 Duo"          }, // Dual-core Intel mainstream
            { 192, "Intel Core 2 Solo"         }, // Single-core Core 2
            { 193, "Intel Core 2 Extreme"      }, // High-end dual-core performance
            { 194, "Intel Core 2 Quad"         }, // Quad-core mainstream Intel
            { 195, "Intel Core 2 Extreme Mobile" }, // Mobile performance Core 2
            { 196, "Intel Core 2 Duo Mobile"   }, // Mainstream mobile dual-core
            { 197, "Intel Core 2 Solo Mobile"  }, // Mobile single-core Core 2
            { 198, "Intel Core i7"             }, // Nehalem family
            { 199, "Intel Celeron Dual-Core"   }, // Budget dual-core Intel
            { 205, "Intel Core i5"             }, // Mid-range Intel Core line
            { 206, "Intel Core i3"             }, // Entry-level Intel Core line
            { 207, "Intel Core i9"             }, // High-end Intel enthusiast line
            { 214, "Intel Xeon Multi-Core"     }, // Generic Xeon with multiple cores
            { 215, "Intel Xeon 3xxx"           }, // Xeon 3xxx (LGA 1156)
            { 216, "Intel Xeon 3xxx Quad-Core" }, // Xeon 3xxx quad-core
            { 218, "Intel Xeon 5xxx"           }, // Xeon 5xxx (LGA 1366)
            { 219, "Intel Xeon 5xxx Quad-Core" }, // Xeon 5xxx quad-core
            { 221, "Intel Xeon 7xxx"           }, // Xeon 7xxx high-end
            { 222, "Intel Xeon 7xxx Quad-Core" }, // Xeon 7xxx quad-core
            { 223, "Intel Xeon 7xxx Multi-Core"}, // Xeon 7xxx multi-core
            { 224, "Intel Xeon 3400 Multi-Core"}, // Xeon 3400 series
            { 230, "AMD Opteron Quad-Core Embedded" }, // Embedded AMD Opteron
            { 231, "AMD Phenom Triple-Core"   }, // AMD 3-core Phenom
            { 232, "AMD Turion Ultra Dual-Core Mobile" }, // Mobile AMD Turion Ultra
            { 233, "AMD Turion Dual-Core Mobile"       }, // Mobile AMD Turion dual
            { 234, "AMD Athlon Dual-Core"     }, // Generic AMD dual-core
            { 235, "AMD Sempron SI"           }, // Sempron SI series
            { 236, "AMD Phenom II"            }, // AMD Phenom II (x4, x6)
            { 237, "AMD Athlon II"            }, // AMD Athlon II (dual/quad)
            { 238, "AMD Opteron Six-Core"     }, // Server-class Opteron 6-core
            { 239, "AMD Sempron M"            }, // Mobile Sempron
            { 280, "ARM"                       }, // Generic ARM architecture
            { 281, "StrongARM"                 }, // Intel/DEC StrongARM
            { 350, "DSP"                       }, // Digital Signal Processor
            { 500, "Video Processor"           }, // For GPUs or media processors
        };

        /// <summary>
        /// An unmapped code keeps its number, so 999 gives "Unknown (999)" rather than a bare
        /// "Unknown", which would clash with code 2.
        /// </summary>
        public static string GetFamilyName(int familyId)
        {
            if (FamilyMap.ContainsKey(familyId))
                return FamilyMap[familyId];

            return "Unknown (" + familyId + ")";
        }

        /// <summary>
        /// Extracts a clean CPU model string from Intel or AMD marketing names.
        /// Examples: "i5-5300U" gives "5300U", "Ryzen 7 3800X" gives "3800X"
        /// </summary>
        public static string GetCpuModel(string cpuName)
        {
            if (string.IsNullOrEmpty(cpuName))
                return null;

            // Intel: match patterns like i5-5300U
            Match intel = Regex.Match(cpuName, @"i[3579]-(\S+)", RegexOptions.IgnoreCase);

            if (intel.Success)
                return intel.Groups[1].Value;

            // AMD: match patterns like Ryzen 7 3800X (keep as "3800X")
            Match amd = Regex.Match(cpuName, @"Ryzen\s+\d\s+(\S+)", RegexOptions.IgnoreCase);

            if (amd.Success)
                return amd.Groups[1].Value;

            return null; // fallback, not supported
        }
    }
}
