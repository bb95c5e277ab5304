/*
 * Command-line front end that either answers a local hardware or software query itself or forwards
 * requests to a service over a named pipe. Main parses the shared options first. The Office,
 * printer, disk and OS-disk queries are checked in that order, and the first one set prints its
 * result and returns 0, so at most one runs and no connection is made. Otherwise a WCF IPC client
 * is started, and each remote action whose flag is set is sent through its channel in a fixed
 * order, independent of the order on the command line. An exception from those calls prints its
 * message and yields exit code 1.
 */
using System;
using System.Linq;
using System.Diagnostics;
using log4net;
using Evsazo.Agent.BL.CliProxy;
using Evsazo.Agent.BL.Services;
using WcfIpcLib.Client;
using Evsazo.Agent.BL.Wmi;

using System.ServiceModel;

namespace FendeTia
{
    class Program
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Program));

        static int Main(string[] args)
        {
            // Must run before any Instance property is read; if help is requested, the process
            // exits here.
            CliCommandLineOptions.Instance.ParseCommandLine(args);

            if (CliCommandLineOptions.Instance.GetOfficeVersion)
            {
                Console.WriteLine("Detecting installed Microsoft Office version...");
                var info = OfficeVersionDetector.GetOfficeInfo();
                if (info != null)
                {
                    Console.WriteLine($"Name:      Microsoft Office {info.Name}");
                    Console.WriteLine($"Version:   {info.Version}");
                    // Fields that may be missing print N/A, while Name and Version are printed as
                    // they are.
                    Console.WriteLine($"Platform:  {info.Platform ?? "N/A"}");
                    Console.WriteLine($"Products:  {info.ProductIds ?? "N/A"}");
                    Console.WriteLine($"Channel:   {info.UpdateChannel ?? "N/A"}");
                    Console.WriteLine($"Culture:   {info.ClientCulture ?? "N/A"}");
                    Console.WriteLine($"Path:      {info.InstallPath ?? "N/A"}");
                }
                else
                {
                    Console.WriteLine("Microsoft Office not detected");
                }
                return 0;
            }

            if (CliCommandLineOptions.Instance.GetPrinters)
            {
                Console.WriteLine("Detecting installed printers...");
                var summary = WmiClassPrinter.GetPrintersSummary();
                // A null or empty summary is reported as no printers found rather than as a blank
                // line.
                Console.WriteLine(string.IsNullOrEmpty(summary) ? "No printers found" : summary);
                return 0;
            }

            if (CliCommandLineOptions.Instance.GetDisks)
            {
                Console.WriteLine("Detecting disk drives...");
                var summary = WmiClassDiskDrive.GetAllDisksSummary();
                Console.WriteLine(string.IsNullOrEmpty(summary) ? "No disks found" : summary);
                return 0;
            }

            if (CliCommandLineOptions.Instance.GetOsDisk)
            {
                Console.WriteLine("Detecting OS disk...");
                var summary = WmiClassDiskDrive.GetOsDiskSummary();
                Console.WriteLine(string.IsNullOrEmpty(summary) ? "OS disk not detected" : summary);
                return 0;
            }

            // Connects over the local named pipe, passing the current user name; the other
            // arguments are interpreted by WcfIpcClient.
            var client = new WcfIpcClient<ICliProxyServiceContract>(null, "net.pipe://localhost/CliServer", Environment.UserName, null, "", "");
            // Both handlers only write debug log entries.
            client.ClientConnected += new EventHandler(WcfIpcClient_ClientConnected);
            client.ClientDisConnected += new EventHandler(WcfIpcClient_ClientDisConnected);
            client.Start(-1, false);

            // Actions are independent ifs, so several flags in one call all run, in the order
            // below. An exception stops the remaining ones, but those already sent have taken
            // effect.
            try
            {
                if (CliCommandLineOptions.Instance.Getprop)
                {
                    // Key and Type come from --getprop and --type, and an empty string is passed
                    // as the middle argument.
                    Console.WriteLine(client.ClientToServerChannel.GetProp(CliCommandLineOptions.Instance.Key, "", CliCommandLineOptions.Instance.Type).ToString());
                }
                if (CliCommandLineOptions.Instance.Setprop)
                {
                    // Shares Key and Type with getprop, so combining both switches uses the same
                    // key for both calls.
                    client.ClientToServerChannel.SetProp(CliCommandLineOptions.Instance.Key, CliCommandLineOptions.Instance.Val, CliCommandLineOptions.Instance.Type);
                }
                if (CliCommandLineOptions.Instance.Dump)
                {
                    foreach (var item in client.ClientToServerChannel.GetAll())
                    {
                        // Case-insensitive substring match through ToLower on both sides, e.g.
                        // filter "Net" keeps key "network.proxy"; an empty filter keeps every
                        // entry.
                        if (string.IsNullOrEmpty(CliCommandLineOptions.Instance.DumpFilter) ||
                            item.Key.ToLower().Contains(CliCommandLineOptions.Instance.DumpFilter.ToLower()))
                        {
                            // Key and value are each left-aligned and padded to 50 characters,
                            // giving two columns.
                            Console.WriteLine($"{item.Key,-50}  {item.Value,-50}");
                        }
                    }
                }
                if (CliCommandLineOptions.Instance.Register)
                {
                    // Register and resync call the same method and differ only in the second
                    // argument.
                    client.ClientToServerChannel.Register(false, true);
                }
                if (CliCommandLineOptions.Instance.Resync)
                {
                    client.ClientToServerChannel.Register(false, false);
                }
                if (CliCommandLineOptions.Instance.Location)
                {
                    client.ClientToServerChannel.Location(CliCommandLineOptions.Instance.LocationIndx);
                }
                if (CliCommandLineOptions.Instance.WindowsUpdates)
                {
                    client.ClientToServerChannel.WindowsUpdatesOnlineCheck();
                }
                if (CliCommandLineOptions.Instance.GetCurrentPowerPlan)
                {
                    client.ClientToServerChannel.GetCurrentPowerPlan();
                }
                if (CliCommandLineOptions.Instance.RefreshTriggers)
                {
                    client.ClientToServerChannel.HandleTriggerManagerReady();
                }
                // Runs last; for example, --command=restart now sends "restart" with the arguments
                // ["now"].
                if (!string.IsNullOrEmpty(CliCommandLineOptions.Instance.Command))
                {
                    // Extras holds any unrecognised switches, and all of them are forwarded as the
                    // command's arguments.
                    client.ClientToServerChannel.Command(CliCommandLineOptions.Instance.Command, CliCommandLineOptions.Instance.Extras.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Only the message is shown, without type or stack trace, and exit code 1
                // separates failure from the 0 returned below.
                Console.WriteLine(ex.Message.ToString());
                return 1;
            }

            return 0;
        }

        static void WcfIpcClient_ClientConnected(object sender, EventArgs e)
        {
            log.Debug("connected!");
        }

        static void WcfIpcClient_ClientDisConnected(object sender, EventArgs e)
        {
            log.Debug("disconnected!");
        }


    }


}
