using System;
using valrerel.common.windows;
using valrerel.common.windows.Password;
using valrerel.common.windows.PrefsCommandLine;

[assembly: AssemblyCustomProperties.AssemblyShortProductName("sampleprod")]

namespace CmdHost
{
    /// <summary>
    /// The first argument names what to run; the parsers read the whole command line themselves.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            switch (args[0])
            {
                case "oem":
                    Console.WriteLine(string.Join("|", OEM.GetProduct(), OEM.GetCompany(), OEM.GetCopyright(), OEM.GetShortProduct()));
                    return 0;
                case "prefs":
                    PrefsCommandLine.Instance.ParseCommandLine(
                        (key, value, type) => Console.WriteLine($"set|{key}|{value}|{type}"),
                        key => Console.WriteLine($"get|{key}"));
                    return 0;
                case "importprefs":
                    PrefsImportFromXmlCommandLine.Instance.ParseCommandLine();
                    var import = PrefsImportFromXmlCommandLine.Instance;
                    Console.WriteLine($"{import.IsEnabled}|{import.XmlPath}|{import.OnlyIfnotExsit}");
                    return 0;
                case "password":
                    PasswordCommandLineOptions.Instance.ParseCommandLine();
                    var options = PasswordCommandLineOptions.Instance;
                    Console.WriteLine($"{options.Password}|{options.CurrentPassword}|{options.SilentMode}");
                    return 0;
                case "setpassword":
                    // As the password switch of the programs does it; SetPasswordByCommandLine exits.
                    PasswordCommandLineOptions.Instance.ParseCommandLine();
                    PassWordTools.Instance.Init(@"SOFTWARE\rdx\wsrvis", "uscpwd", "UninstallPasswd");
                    PasswordCommandLineOptions.Instance.SetPasswordByCommandLine();
                    return 1;
            }
            return 2;
        }
    }
}
