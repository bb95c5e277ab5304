using System;
using System.Net;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using log4net;
using System.IO;

namespace Evsazo.Agent.BL.Services
{
    /// <summary>
    /// Manages Chocolatey package installation and updates
    /// </summary>
    public class ChocolateyManager
    {
        /// <summary>
        /// One logger shared by all instances of this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ChocolateyManager));
        
        // Singleton
        private static ChocolateyManager instance;
        /// <summary>
        /// Guards only the creation of the singleton instance in the getter below.
        /// </summary>
        private static readonly object lockObj = new object();
        
        // Chocolatey executable path
        private const string CHOCO_EXE_PATH = @"C:\ProgramData\chocolatey\bin\choco.exe";
        private const string CHOCO_INSTALL_SCRIPT_URL = "https://community.chocolatey.org/install.ps1";

        // Default timeout for Chocolatey operations (30 minutes)
        private const int DEFAULT_TIMEOUT_MS = 1800000;

        /// <summary>
        /// Gets the singleton instance of ChocolateyManager
        /// </summary>
        public static ChocolateyManager Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // The second check stops two threads that both passed the outer check from
                        // each creating an instance.
                        if (instance == null)
                        {
                            instance = new ChocolateyManager();
                        }
                    }
                }
                return instance;
            }
        }

        private ChocolateyManager()
        {
            log.Debug("ChocolateyManager initialized");
        }

        /// <summary>
        /// Checks if Chocolatey is installed
        /// </summary>
        /// <returns>True if Chocolatey is installed, false otherwise</returns>
        public bool IsChocolateyInstalled()
        {
            try
            {
                // The only test is whether choco.exe exists at this fixed path, so a Chocolatey
                // installed elsewhere counts as not installed.
                bool installed = File.Exists(CHOCO_EXE_PATH);
                log.DebugFormat("Chocolatey installed: {0} (path: {1})", installed, CHOCO_EXE_PATH);
                return installed;
            }
            catch (Exception e)
            {
                log.Error("Error checking Chocolatey installation", e);
                // Any failure while checking is reported as not installed, which makes
                // EnsureChocolateyInstalled attempt an install.
                return false;
            }
        }

        /// <summary>
        /// Ensures Chocolatey is installed, installs it if needed
        /// </summary>
        /// <returns>True if Chocolatey is available, false otherwise</returns>
        public bool EnsureChocolateyInstalled()
        {
            if (IsChocolateyInstalled())
            {
                log.Debug("Chocolatey is already installed");
                return true;
            }

            log.Info("Chocolatey not found, attempting auto-installation...");
            
            try
            {
                // Download and execute Chocolatey install script
                // This script requires PowerShell with Admin privileges
                string installCommand = $"Set-ExecutionPolicy Bypass -Scope Process -Force; [System.Net.ServicePointManager]::SecurityProtocol = [System.Net.ServicePointManager]::SecurityProtocol -bor 3072; iex ((New-Object System.Net.WebClient).DownloadString('{CHOCO_INSTALL_SCRIPT_URL}'))";
                
                log.DebugFormat("Running Chocolatey install script via PowerShell");
                
                // Execute PowerShell command to install Chocolatey
                IUserProxyCallback callbackProxy;
                bool timeout;
                // Success is decided by the exit code and the choco.exe re-check below. The
                // timeout flag and callback proxy are not read.
                var task = RemoteExecCommandHandler.RusAsElevatedUser(
                    ConfigManagerWindows.Instance,
                    "powershell.exe",
                    $"-NoProfile -ExecutionPolicy Bypass -Command \"{installCommand}\"",
                    DEFAULT_TIMEOUT_MS,
                    out callbackProxy, out timeout, true);
                // Blocks the caller until the elevated process task ends. A fault in the task
                // surfaces here as an AggregateException and is caught below, returning false.
                task.Wait();
                var exitCode = task.Result.Item1;
                var output = task.Result.Item2;
                
                log.DebugFormat("Chocolatey install exit code: {0}", exitCode);
                log.DebugFormat("Chocolatey install output: {0}", output);
                
                // An exit code of 0 is not enough on its own; choco.exe must also be present
                // afterwards.
                if (exitCode == 0)
                {
                    log.Info("Chocolatey installed successfully");
                    
                    // Verify installation
                    if (IsChocolateyInstalled())
                    {
                        return true;
                    }
                    else
                    {
                        log.Warn("Chocolatey install reported success but choco.exe not found");
                        return false;
                    }
                }
                else
                {
                    log.ErrorFormat("Chocolatey installation failed with exit code {0}: {1}", exitCode, output);
                    return false;
                }
            }
            catch (Exception e)
            {
                log.Error("Error installing Chocolatey", e);
                return false;
            }
        }
        
        /// <summary>
        /// Builds Chocolatey command arguments for package installation/upgrade
        /// </summary>
        /// <param name="packageName">Name of the package</param>
        /// <param name="version">Optional specific version to install</param>
        /// <param name="source">Optional source (url, path, or chocolatey repo name)</param>
        /// <param name="packageParams">Optional package parameters</param>
        /// <param name="force">Force reinstall even if installed</param>
        /// <returns>The choco command to execute</returns>
        private string BuildChocoCommand(string packageName, string version, string source, string packageParams, bool force)
        {
            // A null or empty name throws. InstallOrUpdatePackage catches this and returns (-1,
            // message).
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentException("Package name cannot be null or empty", nameof(packageName));
            }
            // Name and version are rejected if they contain whitespace, a quote or & | < > ^, so
            // each stays one argument. An empty version passes this check and is then left out
            // below.
            if (ContainsArgumentBreak(packageName) || (version != null && ContainsArgumentBreak(version)))
            {
                throw new ArgumentException("Package name or version contains invalid characters", nameof(packageName));
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // upgrade serves both install and update, since Chocolatey's upgrade installs a
            // package that is not yet present.
            sb.Append("upgrade ");
            sb.Append(packageName);
            sb.Append(" -y");

            // Add version if specified
            if (!string.IsNullOrEmpty(version)) 
            {
                sb.AppendFormat(" --version={0}", version);
            }

            // Add source if specified
            if (!string.IsNullOrEmpty(source))
            {
                // Quotes are stripped so the value cannot close the surrounding quotes; a"b
                // becomes ab.
                sb.AppendFormat(" --source=\"{0}\"", source.Replace("\"", ""));
            }

            // Add package params if specified
            if (!string.IsNullOrEmpty(packageParams))
            {
                // Appended as given, so the caller supplies any quoting the parameters need.
                sb.AppendFormat(" {0}", packageParams);
            }

            // Add force flag if requested
            if (force)
            {
                sb.Append(" --force");
            }

            // Add common flags
            sb.Append(" --no-progress");
            sb.Append(" --accept-license");

            // ("git", "2.40.0", null, null, true) gives "upgrade git -y --version=2.40.0 --force
            // --no-progress --accept-license".
            string command = sb.ToString();
            log.DebugFormat("Built Chocolatey command: choco.exe {0}", command);
            
            return command;
        }

        /// <summary>
        /// Returns true at the first whitespace, quote or shell metacharacter. An empty string
        /// returns false.
        /// </summary>
        private static bool ContainsArgumentBreak(string value)
        {
            foreach (char ch in value)
            {
                if (char.IsWhiteSpace(ch) || ch == '"' || ch == '&' || ch == '|' || ch == '<' || ch == '>' || ch == '^')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Installs or updates a Chocolatey package
        /// </summary>
        /// <param name="packageName">Name of the package</param>
        /// <param name="version">Optional specific version to install (null for latest)</param>
        /// <param name="source">Optional source (url, path, or chocolatey repo name)</param>
        /// <param name="packageParams">Optional package parameters</param>
        /// <param name="force">Force reinstall even if installed</param>
        /// <param name="timeoutMs">Timeout in milliseconds</param>
        /// <returns>Tuple of (exitCode, message)</returns>
        public Tuple<int,string> InstallOrUpdatePackage(string packageName, string version = null, string source = null, 
            string packageParams = null, bool force = false, int timeoutMs = DEFAULT_TIMEOUT_MS)
        {
            try
            {
                log.InfoFormat("Installing/updating Chocolatey package: {0} (version: {1}, force: {2})", 
                    packageName, version ?? "latest", force);

                // Ensure Chocolatey is installed
                if (!EnsureChocolateyInstalled())
                {
                    string errorMsg = "Chocolatey is not installed and auto-installation failed";
                    log.Error(errorMsg);
                    return Tuple.Create(-1, errorMsg);
                }

                // Build the Chocolatey command
                string command = BuildChocoCommand(packageName, version, source, packageParams, force);
                
                // Execute as elevated user
                IUserProxyCallback callbackProxy;
                bool timeout;
                var firstTask = RemoteExecCommandHandler.RusAsElevatedUser(
                    ConfigManagerWindows.Instance,
                    CHOCO_EXE_PATH, 
                    command, 
                    timeoutMs, 
                    out callbackProxy, out timeout, true);

                // A null task means no user proxy callback was available to run the command.
                if (firstTask == null)
                {
                    string errorMsg = "Failed to execute Chocolatey command - could not get user proxy callback";
                    log.Error(errorMsg);
                    return Tuple.Create(-1, errorMsg);
                }

                firstTask.Wait();
                // The choco exit code is passed through unchanged. -1 is also returned for local
                // failures, paired with a message instead of choco output.
                int exitCode = firstTask.Result.Item1;
                string output = firstTask.Result.Item2;

                if (exitCode == 0)
                {
                    log.InfoFormat("Chocolatey package '{0}' installed/updated successfully", packageName);
                }
                else
                {
                    log.ErrorFormat("Chocolatey package '{0}' installation failed with exit code {1}: {2}", 
                        packageName, exitCode, output);
                }

                return Tuple.Create(exitCode, output);
            }
            catch (Exception e)
            {
                log.Error($"Error installing Chocolatey package '{packageName}'", e);
                return Tuple.Create(-1, e.Message);
            }
        }
        
        /// <summary>
        /// Gets the installed Chocolatey version
        /// </summary>
        /// <returns>Chocolatey version string, or null if not installed</returns>
        public string GetChocolateyVersion()
        {
            try
            {
                // Reports null without trying to install Chocolatey.
                if (!IsChocolateyInstalled())
                {
                    return null;
                }

                IUserProxyCallback callbackProxy;
                bool timeout;
                // The version query gets a fixed 10000 ms (10 s) timeout, not DEFAULT_TIMEOUT_MS.
                var task = RemoteExecCommandHandler.RusAsElevatedUser(
                    ConfigManagerWindows.Instance,
                    CHOCO_EXE_PATH, 
                    "--version", 
                    10000, 
                    out callbackProxy, out timeout, true);

                task.Wait();
                
                // A non-zero exit gives null, the same as not installed.
                if (task.Result.Item1 == 0)
                {
                    // Trim drops the trailing newline of the console output.
                    string version = task.Result.Item2.Trim();
                    log.DebugFormat("Chocolatey version: {0}", version);
                    return version;
                }
                
                return null;
            }
            catch (Exception e)
            {
                log.Error("Error getting Chocolatey version", e);
                return null;
            }
        }
    }
}
