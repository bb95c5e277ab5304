/*
 * Manages printers on the local Windows machine through WMI and the printui.dll command line.
 * AddLocal takes a Printer description, first creates or updates a TCP/IP port through WMI when an
 * IP is given, and then runs a printui install that names that port. The lookup, delete, rename,
 * set-default and installed checks each connect to the default WMI namespace, select Win32_Printer
 * rows by name with the name escaped for WQL, and act on the first match. GetPrinters returns the
 * outer Printers type as a string-only snapshot of each printer.
 */
using System.Collections.Generic;
using System.Management;
using System.Diagnostics;
using System;

namespace valrerel.common.windows.Printers
{
    /// <summary>
    /// One row returned by GetPrinters. Each value is the WMI property turned into text, so
    /// IsDefault holds "True" or "False" rather than a bool.
    /// </summary>
    public class Printers
    {
        public string Name { get; set; }
        public string Status { get; set; }
        public string IsDefault { get; set; }
        public string PortNum { get; set; }

        public Printers(string name, string status, string isDefault, string portNum)
        {
            Name = name;
            Status = status;
            IsDefault = isDefault;
            PortNum = portNum;
        }


        /// <summary>
        /// Input for AddLocal. File goes to printui as the /f inf file, Model as /m and Port as /r.
        /// When IP is set, Port is also the name given to the TCP/IP port created first.
        /// </summary>
        public class Printer
        {
            public string Port { get; set; }
            public string File { get; set; }
            public string Model { get; set; }
            public string Name { get; set; }
            public string IP { get; set; }

            public Printer(string name, string file, string model, string iP, string port)
            {
                this.Port = port;
                this.File = file;
                this.Model = model;
                this.Name = name;
                this.IP = iP;
            }
        }

        /// <summary>
        /// The port must exist before printui runs, because /r refers to it by name. 9100 is only
        /// the default remote port, since an IP of the form host:port overrides it.
        /// </summary>
        public static void AddLocal(Printer printer, bool verbose = false)
        {
            if (printer.IP != null)
            {
                Printers.AddIPPort(printer, "9100");
            }
            // Quotes are stripped from each value so that it cannot end its quoted argument early
            // and start another switch.
            Printers.PrintUI("/if /b \"" + StripQuotes(printer.Name) + "\" /f \"" + StripQuotes(printer.File) + "\" /r \"" + StripQuotes(printer.Port) + "\" /m \"" + StripQuotes(printer.Model) + "\"", verbose);
        }

        private static string StripQuotes(string value)
        {
            // A null value stays null, and string concatenation turns it into empty text, so a
            // missing field becomes "".
            return value?.Replace("\"", string.Empty);
        }

        private static string EscapeWql(string value)
        {
            // Backslashes are doubled before quotes are escaped. In the other order, the backslash
            // added before a quote would be doubled too. For example, O'Brien\x becomes
            // O\'Brien\\x.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Unless verbose is set, /q is appended to the arguments. The call waits at most 30000 ms
        /// (30 s) for rundll32 and then returns whether it has exited or not.
        /// </summary>
        private static void PrintUI(string cmdLine, bool verbose = false)
        {
            if (!verbose)
            {
                cmdLine += " /q";
            }
            try
            {
                using (Process process = Process.Start("rundll32.exe", " printui.dll,PrintUIEntry " + cmdLine))
                {
                    process.WaitForExit(30000);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Creates or updates a Win32_TCPIPPrinterPort in the local root\cimv2 namespace, named
        /// after printer.Port and pointing at printer.IP.
        /// </summary>
        private static void AddIPPort(Printer printer, string remotePort)
        {
            var connection = new ConnectionOptions() { EnablePrivileges = true, Impersonation = ImpersonationLevel.Impersonate };
            var path = new ManagementPath(@"Win32_TCPIPPrinterPort");
            var scope = new ManagementScope(@"\\.\root\cimv2", connection)
            {
                Options = { EnablePrivileges = true, Impersonation = ImpersonationLevel.Impersonate }
            };

            using (ManagementObject wmiInstance = new ManagementClass(scope, path, null).CreateInstance())
            {
                string hostAddress = printer.IP;
                try
                {
                    if (printer.IP != null && printer.IP.Contains(":"))
                    {
                        var ipParts = printer.IP.Split(':');
                        if (ipParts.Length == 2)
                        {
                            remotePort = int.Parse(ipParts[1]).ToString();
                            hostAddress = ipParts[0];
                        }
                    }
                }
                catch (Exception)
                {
                }
                wmiInstance.SetPropertyValue("Name", printer.Port);
                // Protocol 1 selects raw printing to PortNumber, and SNMP status polling is
                // switched off.
                wmiInstance.SetPropertyValue("Protocol", 1);
                wmiInstance.SetPropertyValue("HostAddress", hostAddress);
                wmiInstance.SetPropertyValue("PortNumber", remotePort);
                wmiInstance.SetPropertyValue("SNMPEnabled", false);
                // UpdateOrCreate overwrites an existing port with the same name instead of
                // failing.
                var putOptions = new PutOptions() { UseAmendedQualifiers = true, Type = PutType.UpdateOrCreate };
                wmiInstance.Put(putOptions);
            }
        }

        /// <summary>
        /// Each lookup method below replaces this with a new connection to the default namespace
        /// before it queries.
        /// </summary>
        private static ManagementScope oManagementScope;

        /// <summary>
        /// Lists every Win32_Printer visible in the searcher's default scope. The list is empty
        /// when there are none.
        /// </summary>
        public static List<Printers> GetPrinters()
        {
            List<Printers> lstPrinters = new List<Printers>();
            ManagementObjectSearcher searcher = new
                ManagementObjectSearcher("SELECT * from Win32_Printer");
            foreach (ManagementObject printer in searcher.Get())
            {
                var pName = printer.GetPropertyValue("Name");
                var pStatus = printer.GetPropertyValue("Status");
                var pDefault = printer.GetPropertyValue("Default");
                var portName = printer.GetPropertyValue("PortName");
                Printers currPrinter = new Printers(pName.ToString(), pStatus.ToString(), pDefault.ToString(),
                    portName.ToString());
                lstPrinters.Add(currPrinter);
            }
            return lstPrinters;
        }

        /// <summary>
        /// Deletes only the first printer whose name matches exactly and returns true. Returns
        /// false when no printer has that name.
        /// </summary>
        public static bool DeletePrinter(string sPrinterName)
        {
            oManagementScope = new ManagementScope(ManagementPath.DefaultPath);
            oManagementScope.Connect();

            SelectQuery oSelectQuery = new SelectQuery();
            oSelectQuery.QueryString = "SELECT * FROM Win32_Printer WHERE Name = '" + EscapeWql(sPrinterName) + "'";

            ManagementObjectSearcher oObjectSearcher = new ManagementObjectSearcher(oManagementScope, oSelectQuery);
            ManagementObjectCollection oObjectCollection = oObjectSearcher.Get();
            if (oObjectCollection.Count != 0)
            {
                foreach (ManagementObject oItem in oObjectCollection)
                {
                    oItem.Delete();
                    return true;
                }
            }
            else
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Calls the WMI RenamePrinter method on the first match only. Nothing happens when no
        /// printer has that name, and no result is returned.
        /// </summary>
        public static void RenamePrinter(string sPrinterName, string newName)
        {
            oManagementScope = new ManagementScope(ManagementPath.DefaultPath);
            oManagementScope.Connect();

            SelectQuery oSelectQuery = new SelectQuery();
            oSelectQuery.QueryString = @"SELECT * FROM Win32_Printer 
	WHERE Name = '" + EscapeWql(sPrinterName) + "'";

            ManagementObjectSearcher oObjectSearcher = new ManagementObjectSearcher(oManagementScope, oSelectQuery);
            ManagementObjectCollection oObjectCollection = oObjectSearcher.Get();
            if (oObjectCollection.Count != 0)
            {
                foreach (ManagementObject oItem in oObjectCollection)
                {
                    oItem.InvokeMethod("RenamePrinter", new Object[] { newName });
                    break;
                }
            }
        }

        /// <summary>
        /// Calls the WMI SetDefaultPrinter method on the first match. It does nothing when the name
        /// is not found.
        /// </summary>
        public static void SetDefaultPrinter(string sPrinterName)
        {
            oManagementScope = new ManagementScope(ManagementPath.DefaultPath);
            oManagementScope.Connect();

            SelectQuery oSelectQuery = new SelectQuery();
            oSelectQuery.QueryString = @"SELECT * FROM Win32_Printer WHERE Name = 
			'" + EscapeWql(sPrinterName) + "'";

            ManagementObjectSearcher oObjectSearcher = new ManagementObjectSearcher(oManagementScope, oSelectQuery);
            ManagementObjectCollection oObjectCollection = oObjectSearcher.Get();
            if (oObjectCollection.Count != 0)
            {
                foreach (ManagementObject oItem in oObjectCollection)
                {
                    oItem.InvokeMethod("SetDefaultPrinter", new Object[] { sPrinterName });
                    break;
                }
            }
        }

        /// <summary>
        /// Exact-name check through WQL equality: true when at least one Win32_Printer row matches.
        /// </summary>
        public static bool IsPrinterInstalled(string sPrinterName)
        {
            oManagementScope = new ManagementScope(ManagementPath.DefaultPath);
            oManagementScope.Connect();

            SelectQuery oSelectQuery = new SelectQuery();
            oSelectQuery.QueryString = "SELECT * FROM Win32_Printer WHERE Name = '" + EscapeWql(sPrinterName) + "'";

            ManagementObjectSearcher oObjectSearcher = new ManagementObjectSearcher(oManagementScope, oSelectQuery);
            ManagementObjectCollection oObjectCollection = oObjectSearcher.Get();

            return oObjectCollection.Count > 0;
        }
    }
}
