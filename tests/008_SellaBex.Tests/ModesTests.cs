using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using Xunit;

namespace SellaBex.Tests
{
    public class ModesTests
    {
        /// <summary>
        /// Runs SellaBex.exe as a user would (Program.Main and its handlers), with its registry and
        /// logs in a temp dir; gives the exit code.
        /// </summary>
        private static int RunSellaBex(string dir, string args)
        {
            // the build output, not the test runner's shadow copy
            var exe = new Uri(typeof(CommandLineOptions).Assembly.CodeBase).LocalPath;
            var start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, $"\"{exe}\" {args}")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry");
            start.EnvironmentVariables["ALLUSERSPROFILE"] = dir;
            start.EnvironmentVariables["HOME"] = dir;
            using (var process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(60000), "SellaBex did not end");
                return process.ExitCode;
            }
        }

        [Fact]
        public void PasswordMode_SetsThePassword_AndRefusesAWrongCurrentOne()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                Assert.Equal(0, RunSellaBex(dir, "--password=first -s"));
                Assert.Equal(71, RunSellaBex(dir, "--password=second --currentpass=wrong -s"));
                Assert.Equal(0, RunSellaBex(dir, "--password=second --currentpass=first -s"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UserProxyClient_ConnectsOnceTheAgentIsUp_AndGetsTheAgentsMessages()
        {
            var client = new UserProxyWcfIpcClientManager { ReconnectPeriod = 500 };
            var messages = new BlockingCollection<object>();
            try
            {
                // started before the agent's server: it keeps trying
                client.Start("LockManager");
                client.Callback.actionRequired += (s, message) => messages.Add(message);
                Assert.False(client.IsConnected);

                UserProxyWcfIpcServerManager.Instance.Start();
                var connected = DateTime.UtcNow.AddSeconds(20);
                while (UserProxyWcfIpcServerManager.Instance.GetClientCallback("LockManager") == null && DateTime.UtcNow < connected)
                {
                    System.Threading.Thread.Sleep(100);
                }

                UserProxyWcfIpcServerManager.Instance.GetClientCallback("LockManager")
                    .ActionRequired(LockWindowMessages.CLOSE_WINDOW.ToString());
                object received;
                Assert.True(messages.TryTake(out received, 10000));
                Assert.Equal("CLOSE_WINDOW", received);
            }
            finally
            {
                client.Stop();
                UserProxyWcfIpcServerManager.Instance.WcfIpcServer?.serviceHost.Abort();
            }
        }
    }
}
