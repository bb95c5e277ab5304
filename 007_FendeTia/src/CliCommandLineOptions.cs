/*
 * Turns the raw argument array into flags and values held by one shared options object.
 * ParseCommandLine registers each switch with a Mono.Options OptionSet whose callbacks fill the
 * properties as the arguments are read. Whatever no switch claims is kept in Extras, and if help
 * was asked for the option list is printed and the process stops. Other code reads the results
 * through the static Instance, so parsing must run before any property is consulted.
 */
using Mono.Options;
using System;
using System.Collections.Generic;

namespace FendeTia
{
    class CliCommandLineOptions
    {
        /// <summary>
        /// Backing store for Instance; stays null until the getter is first read or a value is
        /// assigned through the setter.
        /// </summary>
        private static CliCommandLineOptions instance;

        public OptionSet p { get; private set; }

        public string Key { get; set; }
        /// <summary>
        /// Empty until --filter is given; an empty filter lets every dumped key through.
        /// </summary>
        public string DumpFilter { get; set; } = string.Empty;
        public string Type { get; set; }
        public bool Getprop { get; set; }
        public bool Setprop { get; set; }
        public bool Dump { get; set; }
        public bool Location { get; set; }
        public bool Register { get; set; }
        public bool Resync { get; set; }
        public bool WindowsUpdates { get; set; }
        public bool GetCurrentPowerPlan { get; set; }
        public bool RefreshTriggers { get; set; }
        public bool GetOfficeVersion { get; set; }
        public bool GetPrinters { get; set; }
        public bool GetOsDisk { get; set; }
        public bool GetDisks { get; set; }
        public string[] LocationIndx { get; set; }
        public string Command { get; set; }
        public List<string> Extras { get; set; }
        /// <summary>
        /// Holds the raw string from --val; typed as object and handed unchanged to SetProp.
        /// </summary>
        public object Val { get; set; }

        /// <summary>
        /// Creates the shared object on first read; the setter can replace it, after which reads
        /// return the new object until it is replaced again.
        /// </summary>
        public static CliCommandLineOptions Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CliCommandLineOptions();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }



        /// <summary>
        /// Parses the arguments Main was given (without the executable path).
        /// </summary>
        public void ParseCommandLine(string[] args)
        {
            // Rebuilt on every call and kept in p, so the registered switches and their
            // descriptions stay reachable after parsing.
            p = new OptionSet();
            // Read only after all arguments are parsed, so the callbacks of other switches given
            // alongside help have still run before the exit.
            var showHelp = false;
            p.Add("?|h|help", "show this message and exit",
              v => { showHelp = true; });
            // A trailing '=' means the switch needs a value. Getprop and setprop both write Key,
            // so if both appear, the one later on the command line decides it.
            p.Add("getprop=", "", v =>
            {
                Getprop = true;
                Key = v;
            });            
            p.Add("type=", "", v =>
            {
               Type = v;
            });
            p.Add("setprop=", "", v =>
            {
                Setprop = true;
                Key = v;                
            });
            p.Add("val=", "", v =>
            {
                Val = v;
            });
            // No '=' marks a plain flag, and the callback runs when the switch is present.
            p.Add("dump", "", v =>
            {
                Dump = true;
            }); 
            p.Add("filter=", "", v =>
            {
                DumpFilter = v;
            });
            p.Add("register", "", v =>
            {
                Register = true;
            });
            p.Add("resync", "", v =>
            {
                Resync = true;
            });
            p.Add("location=", "", v =>
            {
                // Comma-separated list, e.g. --location=3,7 gives ["3","7"]; entries stay strings
                // and are not checked here.
                LocationIndx = v.Split(',');
                Location = true;
            });
            p.Add("WindowsUpdates", "", v =>
            {
                WindowsUpdates = true;
            });
            p.Add("GetCurrentPowerPlan", "", v =>
            {
                GetCurrentPowerPlan = true;
            });
            p.Add("refreshTriggers", "", v =>
            {
                RefreshTriggers = true;
            });
            p.Add("GetOfficeVersion", "", v =>
            {
                GetOfficeVersion = true;
            });
            p.Add("GetPrinters", "", v =>
            {
                GetPrinters = true;
            });
            p.Add("GetOsDisk", "", v =>
            {
                GetOsDisk = true;
            });
            p.Add("GetDisks", "", v =>
            {
                GetDisks = true;
            });

            p.Add("command=", "", s => { Command = s; });
            // Extras holds the unrecognised arguments.
            Extras = p.Parse(args);
            if (showHelp)
            {
                p.WriteOptionDescriptions(Console.Out);
                // Ends the process with code 0 before Main can act on any other switch.
                Environment.Exit(0);
            }

        }



    }
}
