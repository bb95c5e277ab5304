using System;
using System.Linq;
using Evsazo.Agent.BL.Inventory;
using Evsazo.Agent.BL.Wmi;
using java.util;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    public class InventoryTests
    {
        [Fact]
        public void WindowsUpdateCheckTurnsSearchResultsIntoMaps()
        {
            var critical = new WUApiLib.Update { Title = "2024-01 Cumulative Update" };
            critical.KBArticleIDs.Add("5034441");
            critical.KBArticleIDs.Add("5034442");
            critical.Categories.Add(new WUApiLib.Category { Type = "Product", Name = "Windows 11" });
            critical.Categories.Add(new WUApiLib.Category { Type = "UpdateClassification", Name = "Critical Updates" });
            var plain = new WUApiLib.Update { Title = "Defender definitions" };
            plain.Categories.Add(new WUApiLib.Category { Type = "UpdateClassification", Name = "Definition Updates" });
            var installed = new WUApiLib.Update { Title = "Already there", IsInstalled = true, MsrcSeverity = "Critical" };
            WUApiLib.UpdateCatalog.Updates.AddRange(new WUApiLib.IUpdate[] { critical, plain, installed });
            try
            {
                HashMap[] maps = WindowsUpdatesOnlineList.WindowsUpdatesOnlineCheck();

                Assert.Equal(2, maps.Length);
                Assert.Equal("2024-01 Cumulative Update", maps[0].get("title"));
                Assert.Equal("5034441", maps[0].get("kb"));
                Assert.Equal("Critical", maps[0].get("value"));
                Assert.Equal("utSoftware", maps[0].get("type"));
                Assert.Equal("", maps[1].get("kb"));
                Assert.Equal("Unspecified", maps[1].get("value"));
            }
            finally
            {
                WUApiLib.UpdateCatalog.Updates.Clear();
            }
        }

        [Fact]
        public void DiskSummaryShowsEveryPropertyAndSizeInGiB()
        {
            var disk = new HashMap();
            disk.put("Caption", "Samsung SSD 870");
            disk.put("Size", (ulong)500107862016);
            disk.put("Model", null);
            disk.put("DiskType", "SSD");

            string[] lines = WmiClassDiskDrive.GetAllDisksSummary(new[] { disk }).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal("---", lines[0]);
            Assert.Equal(new[] { "Caption: Samsung SSD 870", "DiskType: SSD", "Model: ", "Size: 465 GB" }, lines.Skip(1).OrderBy(l => l));
        }

        [Fact]
        public void PrinterSummaryListsSetPropertiesWithStatusName()
        {
            var printer = new HashMap();
            printer.put("PortName", "USB001");
            printer.put("Name", "Office Laser");
            printer.put("ShareName", null);
            printer.put("Default", true);
            printer.put("PrinterStatus", (ushort)3);

            Assert.Equal("---\nName: Office Laser\nPortName: USB001\nDefault: True\nPrinterStatus: Idle\n".Replace("\n", Environment.NewLine),
                WmiClassPrinter.GetPrintersSummary(new[] { printer }));
        }
    }
}
