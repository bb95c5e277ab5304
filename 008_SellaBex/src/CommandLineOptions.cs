using Mono.Options;
using System;
using System.Collections.Generic;

namespace SellaBex
{
    /// <summary>
    /// Holds the switches of one run; Program's handlers each read their own switch. Values keep
    /// their defaults until ParseCommandLine is called. Switch names take "-", "--" or "/", so
    /// "-kiosk" and "--kiosk" are the same switch.
    /// </summary>
    class CommandLineOptions
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CommandLineOptions));

        private static CommandLineOptions instance;

        public OptionSet p { get; private set; }

        public bool About { get; set; }
        public bool Debug { get; set; }
        public bool DpiAwareness { get; set; }
        public bool FixPush { get; set; }
        public bool FromRunAs { get; set; }
        public bool FromSetup { get; set; }
        public bool Id { get; set; }
        public bool InitGst { get; set; }
        public bool Kiosk { get; set; }
        public bool Lock { get; set; }
        public bool Service { get; set; }
        public bool Session0 { get; set; }
        public bool ShowMessage { get; set; }
        public bool SilentMode { get; set; }
        public bool StudentMode { get; set; }
        public bool User { get; set; }
        public bool UserHelper { get; set; }
        public bool Wizard { get; set; }
        public string CurrentPassword { get; set; } = "";
        public string Password { get; set; }
        // The lock desktop is part of the lock client's name ("LockManager" + desktop), so the
        // default desktop is the empty string.
        public string LockDesktop { get; set; } = "";
        // Read with isEmpty() by the lock screen, so it must never be null.
        public string LockMessage { get; set; } = "";
        public string MessageText { get; set; } = "";
        public string MessageTitle { get; set; } = "";
        public string PushHost { get; set; }
        public List<string> Extras { get; set; }

        /// <summary>
        /// Lazily creates a single shared instance; the setter allows replacing it, which resets
        /// every parsed value.
        /// </summary>
        public static CommandLineOptions Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommandLineOptions();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Parses the process's own arguments.
        /// </summary>
        public void ParseCommandLine()
        {
            ParseCommandLine(Environment.GetCommandLineArgs());
        }

        /// <summary>
        /// Unknown arguments (the exe path, the other parsers' switches such as pref_key=...) end
        /// up in Extras. A malformed switch (a value switch without its value) is logged; the
        /// switches read before it keep their values.
        /// </summary>
        public void ParseCommandLine(IEnumerable<string> args)
        {
            p = new OptionSet();
            p.Add("about", "Show the about window.", v => { About = true; });
            p.Add("id", "Show the device ID window.", v => { Id = true; });
            p.Add("kiosk", "Run the kiosk shell on its own desktop.", v => { Kiosk = true; });
            p.Add("wizard", "Run the enrollment wizard.", v => { Wizard = true; });
            p.Add("password|pwd=", "Current password (wizard).", v => { Password = v; });
            p.Add("currentpass|currentpwd=", "Current password.", v => { CurrentPassword = v; });
            p.Add("s|silent", "Dont show message box.", v => { SilentMode = true; });
            p.Add("fromsetup", "The wizard is started by setup.", v => { FromSetup = true; });
            p.Add("fromrunas", "The wizard was relaunched elevated.", v => { FromRunAs = true; });
            p.Add("dpiawareness", "Keep DPI awareness in the wizard.", v => { DpiAwareness = true; });
            p.Add("service", "Headless helper connected to the agent as System.", v => { Service = true; });
            p.Add("user", "Tray icon of the user.", v => { User = true; });
            p.Add("debug", "Log window.", v => { Debug = true; });
            p.Add("userhelper", "Headless helper of the user.", v => { UserHelper = true; });
            p.Add("showmessage", "Show a message box.", v => { ShowMessage = true; });
            p.Add("messagetext=", "Text of the message box.", v => { MessageText = v; });
            p.Add("messagetitle=", "Title of the message box.", v => { MessageTitle = v; });
            p.Add("lock", "Lock window.", v => { Lock = true; });
            p.Add("lockdesktop=", "Desktop of the lock window (winlogon).", v => { LockDesktop = v; });
            p.Add("lockmessage=", "Message of the lock window.", v => { LockMessage = v; });
            p.Add("studentapp|student", "Student app.", v => { StudentMode = true; });
            p.Add("initgst", "Start the video streamer once.", v => { InitGst = true; });
            p.Add("fixpush", "TLS handshake with the push host.", v => { FixPush = true; });
            p.Add("pushhost=", "Push host.", v => { PushHost = v; });
            p.Add("session0", "Session 0 interaction.", v => { Session0 = true; });

            try
            {
                Extras = p.Parse(args);
            }
            catch (OptionException ex)
            {
                log.Error("command line: " + ex.OptionName, ex);
            }
        }
    }
}
