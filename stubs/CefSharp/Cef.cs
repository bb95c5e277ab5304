// Stand-in for CefSharp: the process-wide browser engine settings and start-up.
using System;
using System.Collections.Generic;

namespace CefSharp
{
    public enum LogSeverity { Default = 0, Verbose = 1, Info = 2, Warning = 3, Error = 4, Fatal = 5, Disable = 99 }

    public class CefSettings
    {
        public bool PersistUserPreferences { get; set; }
        public string CachePath { get; set; }
        public string LogFile { get; set; }
        public LogSeverity LogSeverity { get; set; } = LogSeverity.Default;
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }
        public static CefSettings Settings { get; private set; }

        /// <summary>Once per process, as in CefSharp.</summary>
        public static bool Initialize(CefSettings settings)
        {
            if (IsInitialized) throw new InvalidOperationException("Cef can only be initialized once per process.");
            Settings = settings;
            IsInitialized = true;
            return true;
        }
    }
}
