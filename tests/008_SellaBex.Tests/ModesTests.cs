using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using WcfIpcLib.Server;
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
            using (var process = StartSellaBex(dir, args))
            {
                Assert.True(process.WaitForExit(60000), "SellaBex did not end");
                return process.ExitCode;
            }
        }

        private static Process StartSellaBex(string dir, string args)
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
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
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

        /// <summary>
        /// Opens the agent's side at the endpoint SellaBex.exe is configured with, starts SellaBex.exe
        /// with args, waits until it connects as client, and hands both on; cleans up after.
        /// </summary>
        private static void RunAgainstAgent(string args, string client,
            Action<Process, WcfIpcServer<UserProxyServiceContract, IUserProxyServiceContract>, string> job)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var exe = new Uri(typeof(CommandLineOptions).Assembly.CodeBase).LocalPath;
            var endpoint = ConfigurationManager.OpenExeConfiguration(exe).AppSettings.Settings[UserProxyWcfIpcServerManager.URL].Value;
            var agent = new WcfIpcServer<UserProxyServiceContract, IUserProxyServiceContract>(endpoint);
            var registered = new System.Threading.ManualResetEventSlim();
            agent.ServiceContract.ClientConnected += (s, name) => { if (name == client) registered.Set(); };
            var opener = new System.Threading.Thread(() => agent.Open());
            opener.Start();
            opener.Join();
            var store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Evsazo");
            bool storeExisted = Directory.Exists(store);
            Process process = null;
            try
            {
                process = StartSellaBex(dir, args);
                Assert.True(registered.Wait(30000), args + " did not connect");
                job(process, agent, dir);
            }
            finally
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                }
                agent.serviceHost.Abort();
                Directory.Delete(dir, true);
                if (!storeExisted && Directory.Exists(store))
                {
                    Directory.Delete(store, true);
                }
            }
        }

        [Fact]
        public void LockMode_EndsWhenTheAgentsCloseMessageArrives()
        {
            RunAgainstAgent("--lock", "LockManager", (lockWindow, agent, dir) =>
            {
                // the window is up once it has stored the password it opens with
                var passwordStore = Path.Combine(dir, "registry", "LocalMachine", "software", "rdx", "wsrvislck", "uscpwd", "values.xml");
                var up = DateTime.UtcNow.AddSeconds(30);
                while (!File.Exists(passwordStore) && DateTime.UtcNow < up)
                {
                    System.Threading.Thread.Sleep(100);
                }
                System.Threading.Thread.Sleep(1000);
                agent.ServiceContract.GetClientCallback("LockManager").ActionRequired(LockWindowMessages.CLOSE_WINDOW.ToString());
                Assert.True(lockWindow.WaitForExit(15000), "the lock window is still up");
                Assert.Equal(0, lockWindow.ExitCode);
            });
        }

        [Fact]
        public void UserMode_ShowsTheCmsViewTheAgentAsksFor_AndStaysUp()
        {
            RunAgainstAgent("--user", Environment.UserName, (user, agent, dir) =>
            {
                agent.ServiceContract.GetClientCallback(Environment.UserName).ShowCmsWeb("http://127.0.0.1:1/cms");
                var shown = DateTime.UtcNow.AddSeconds(30);
                Func<bool> logged = () => Directory.GetFiles(Path.Combine(dir, "Evsazo"), "*_user_*.log")
                    .Any(f => File.ReadAllText(f).Contains("CMS view shown for http://127.0.0.1:1/cms"));
                while (!logged() && DateTime.UtcNow < shown)
                {
                    System.Threading.Thread.Sleep(200);
                }
                Assert.True(logged(), "the CMS view was not shown");
                // the window's own timers and paints have run by now
                Assert.False(user.WaitForExit(3000), "the user helper ended with the CMS view open");
            });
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
