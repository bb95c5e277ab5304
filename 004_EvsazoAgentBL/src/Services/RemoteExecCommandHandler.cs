using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using log4net;

namespace Evsazo.Agent.BL.Services
{
    /// <summary>
    /// Runs a program elevated for a remote command: the agent's service already runs elevated, so the
    /// program is started from it, its output collected, and the signed-in user's proxy handed back so
    /// the caller can tell the user.
    /// </summary>
    public static class RemoteExecCommandHandler
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RemoteExecCommandHandler));

        /// <summary>
        /// Starts fileName with args and gives (exit code, standard output + error). A run longer than
        /// timeoutMs is killed and gives (-1, what it wrote + "timeout"). timeout tells whether the
        /// start itself failed to happen in time (never, for a local start); hidden runs with no window.
        /// </summary>
        public static Task<Tuple<int, string>> RusAsElevatedUser(ConfigManagerWindows configManager, string fileName, string args,
            int timeoutMs, out IUserProxyCallback callbackProxy, out bool timeout, bool hidden)
        {
            timeout = false;
            callbackProxy = null;
            try
            {
                callbackProxy = UserProxyWcfIpcServerManager.Instance.GetActiveUserClientCallback();
            }
            catch (Exception e)
            {
                log.Debug("no user proxy: " + e.Message);
            }

            var startInfo = new ProcessStartInfo(fileName, args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = hidden
            };

            // a run may take half an hour: it waits on a thread of its own, not the pool's
            return Task.Factory.StartNew(() =>
            {
                var output = new StringBuilder();
                using (var process = new Process { StartInfo = startInfo })
                {
                    process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                    process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                    process.Start();
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    if (!process.WaitForExit(timeoutMs))
                    {
                        try { process.Kill(); } catch (Exception e) { log.Error("", e); }
                        lock (output) return Tuple.Create(-1, output + "timeout");
                    }
                    process.WaitForExit();
                    lock (output) return Tuple.Create(process.ExitCode, output.ToString());
                }
            }, TaskCreationOptions.LongRunning);
        }
    }
}
