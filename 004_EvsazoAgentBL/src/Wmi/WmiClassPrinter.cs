using System.Text;
using java.util;

namespace Evsazo.Agent.BL.Wmi
{
    /// <summary>
    /// Win32_Printer: the installed printers with their driver, port and state.
    /// </summary>
    [WmiClassBase.IncludeProperty(new string[] {
        "Name", "DriverName", "PortName", "Default", "Network", "Local", "Shared", "ShareName", "Location",
        "PrinterStatus", "WorkOffline"
    })]
    public class WmiClassPrinter : WmiClassBase
    {
        /// <summary>
        /// Win32_Printer.PrinterStatus values.
        /// </summary>
        private static readonly string[] PrinterStatusNames = { "", "Other", "Unknown", "Idle", "Printing", "Warmup", "Stopped Printing", "Offline" };

        /// <summary>
        /// The order the summary lists a printer's properties in.
        /// </summary>
        private static readonly string[] SummaryProperties = { "Name", "DriverName", "PortName", "Default", "Network", "Shared", "ShareName", "Location", "PrinterStatus", "WorkOffline" };

        public WmiClassPrinter()
            : base("Win32_Printer")
        {
        }

        /// <summary>
        /// Every printer as "key: value" lines, printers separated by "---"; empty when there is none.
        /// </summary>
        public static string GetPrintersSummary()
        {
            return GetPrintersSummary(new WmiClassPrinter().GetElementProperties());
        }

        public static string GetPrintersSummary(HashMap[] printers)
        {
            StringBuilder sb = new StringBuilder();

            foreach (HashMap printer in printers) {
                sb.AppendLine("---");

                foreach (string key in SummaryProperties) {
                    object value = printer.get(key);

                    // Properties without a value (e.g. ShareName of an unshared printer) are left out.
                    if (value == null || value.ToString().Length == 0)
                        continue;

                    string text = value.ToString();

                    if (key == "PrinterStatus" && int.TryParse(text, out int status) && status > 0 && status < PrinterStatusNames.Length) {
                        text = PrinterStatusNames[status];
                    }

                    sb.AppendLine(key + ": " + text);
                }
            }

            return sb.ToString();
        }
    }
}
