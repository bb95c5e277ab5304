using System;
using System.Diagnostics;
using Microsoft.Win32;
using Xunit;

namespace FendeTia.Tests
{
    /// <summary>
    /// The switches that answer on their own, without the agent.
    /// </summary>
    [Collection("FendeTia")]
    public class LocalSwitchTests
    {
        private const string ClickToRunKey = @"SOFTWARE\Microsoft\Office\ClickToRun\Configuration";

        [Fact]
        public void OfficeVersionPrintsClickToRunInstallOrNotDetected()
        {
            var none = Tool.Run("--GetOfficeVersion");
            Assert.Equal(0, none.Code);
            Assert.Contains("Microsoft Office not detected", none.Output);

            using (var key = Registry.LocalMachine.CreateSubKey(ClickToRunKey))
            {
                key.SetValue("VersionToReport", "16.0.17928.20114");
                key.SetValue("Platform", "x64");
                key.SetValue("ProductReleaseIds", "O365ProPlusRetail");
                key.SetValue("CDNBaseUrl", "http://officecdn.example/pr/492350f6-3a01-4f97-b9c0-c7c6ddf67d60");
                key.SetValue("ClientCulture", "en-us");
            }
            try
            {
                // the local switches are checked in a fixed order and only the first one found runs
                var found = Tool.Run("--GetPrinters", "--GetOfficeVersion");
                Assert.Equal(0, found.Code);
                Assert.DoesNotContain("printers", found.Output);
                var lines = found.Output.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                Assert.Equal(new[]
                {
                    "Detecting installed Microsoft Office version...",
                    "Name:      Microsoft Office 365",
                    "Version:   16.0.17928.20114",
                    "Platform:  x64",
                    "Products:  O365ProPlusRetail",
                    "Channel:   Current",
                    "Culture:   en-us",
                    "Path:      N/A",
                    ""
                }, lines);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Office");
            }
        }

        [Fact]
        public void PrintersSwitchAsksWmiWithoutAgent()
        {
            var failure = Assert.Throws<ToolFailure>(() => Tool.Run("--GetPrinters"));

            Assert.Equal("Detecting installed printers..." + Environment.NewLine, failure.Output);
            // Mono's System.Management has no WMI behind it: its failure leaves Main as the code lets it
            Assert.IsType<NotImplementedException>(failure.InnerException);
        }

        [Fact]
        public void HelpListsTheSwitchesAndExitsZero()
        {
            var start = new ProcessStartInfo("mono", "\"" + Tool.ExePath + "\" --help")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(30000));
                Assert.Equal(0, process.ExitCode);
                Assert.Contains("-?, -h, --help", output);
                Assert.Contains("--getprop=VALUE", output);
                Assert.Contains("--GetOfficeVersion", output);
            }
        }
    }
}
