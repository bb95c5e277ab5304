/*
 * Records whether the command line asks for a preferences import from an XML file, the path of
 * that file, and whether to import only when the database file is missing. The values are exposed
 * read-only and are filled in only by ParseCommandLine, so they stay at their defaults until it is
 * called.
 */
using Mono.Options;

using System;

using valrerel.common.windows.ManagedObjects;

namespace valrerel.common.windows.PrefsCommandLine
{
    public class PrefsImportFromXmlCommandLine
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(PrefsImportFromXmlCommandLine));

        #region singleton
        private static readonly object PrefsImportFromXmlCommandLineSingletonLocker = new object();
        public static PrefsImportFromXmlCommandLine Instance
        {
            // singleton using double-checked locking for performance
            get
            {
                if (SingletonContext == null)
                {
                    // make sure thread has exclusive access to creating the instance
                    lock (PrefsImportFromXmlCommandLineSingletonLocker)
                    {
                        // probe again
                        if (SingletonContext == null)
                        {
                            SingletonContext = new PrefsImportFromXmlCommandLine();
                        }
                    }
                }

                return SingletonContext;
            }
        }

        /// <summary>
        /// Backing store for Instance; because the setter is internal, code in this assembly can
        /// replace or clear it, and the next Instance read then creates a fresh object.
        /// </summary>
        internal static PrefsImportFromXmlCommandLine SingletonContext
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Becomes true only together with a path, when importprefs receives a value.
        /// </summary>
        private bool _isEnabled;
        private string _xmlPath = string.Empty;
        private bool _onlyIfnotExsit;

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
        }
        public string XmlPath
        {
            get
            {
                return _xmlPath;
            }
        }
        public bool OnlyIfnotExsit
        {
            get
            {
                return _onlyIfnotExsit;
            }
        }

        public void ParseCommandLine()
        {
            bool showHelp = false;
            // Mono.Options (NDesk.Options under its new name) accepts -, -- or / prefixes; "importprefs=" needs a value, while
            // "onlyifnotexsit" is a flag.
            var p = new OptionSet() {
            {
                "?|h|help", "show this message and exit", v => { showHelp = true; }
            },
            { "importprefs=", "Xml settings xml path", v => { _isEnabled = true; _xmlPath = v;   } },
            { "onlyifnotexsit", "Import only if db file doesnt exsit", v => { _onlyIfnotExsit = true;   } },
            };

            try
            {
                // Errors such as importprefs given without a value are discarded, and the method
                // then returns with whatever was set so far.
                p.Parse(Environment.GetCommandLineArgs());
            }
            catch
            {
            }

            if (showHelp)
            {
                // Help exits with 0 even when importprefs was given too.
                Environment.Exit(0);
            }
        }
    }
}
