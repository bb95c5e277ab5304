using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace valrerel.common.windows.Tests
{
    /// <summary>
    /// Starts CmdHost.exe (beside the tests) with the given command line and returns its exit
    /// code and output.
    /// </summary>
    internal static class CmdHostRunner
    {
        public static (int exitCode, string output) Run(string arguments, IDictionary<string, string> environment = null)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CmdHost.exe");
            var onWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            var startInfo = new ProcessStartInfo
            {
                FileName = onWindows ? exe : "mono",
                Arguments = onWindows ? arguments : $"\"{exe}\" {arguments}",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            if (environment != null)
            {
                foreach (var variable in environment)
                {
                    startInfo.EnvironmentVariables[variable.Key] = variable.Value;
                }
            }
            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException("CmdHost " + arguments);
                }
                return (process.ExitCode, output.Trim());
            }
        }
    }
}
