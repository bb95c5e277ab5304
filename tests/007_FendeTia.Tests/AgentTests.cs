using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.CliProxy;
using ManagementServer;
using Newtonsoft.Json.Linq;
using WcfIpcLib.Server;
using Xunit;

namespace FendeTia.Tests
{
    /// <summary>
    /// The agent's side as the service joins it: its settings in a temp folder, its REST client
    /// pointed at the server stand-in, and its CLI server open (on the net.tcp port App.config maps).
    /// The stand-in runs as a process of its own: in the test host its listener never answers a POST.
    /// </summary>
    public sealed class AgentFixture : IDisposable
    {
        public readonly string Prefix = ManagementServerStub.FreeLoopbackPrefix();
        public readonly string DeviceId = "dev" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fendetia-agent-" + Guid.NewGuid().ToString("N"));
        private readonly Process server;
        private readonly WcfIpcServer<CliProxyServiceContract, ICliProxyServiceContract> cliServer;

        public AgentFixture()
        {
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ManagementServerStub).Assembly.Location), "ManagementServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Prefix}") { UseShellExecute = false, RedirectStandardOutput = true });
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            for (int i = 0; i < 100 && !Answers("ping"); i++)
                Thread.Sleep(100);

            // a rooted name puts the settings (the common and the user store) in the temp folder
            var config = ConfigManagerWindows.Instance;
            config.init(Path.Combine(dir, "config"));
            config.putString("server_uri_A", Prefix);
            config.putString("server_uri_B", Prefix);
            config.putString("id", DeviceId);

            var manager = ManagerWindows.Instance;
            manager.configManagerCommon = config;
            manager.restClientBase = RestClientWindows.Instance;
            manager.restClientBase.init(manager, config);

            var type = typeof(ManagerWindows).Assembly.GetType("Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc.CliProxyWcfIpcServerManager", true);
            object cliManager = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            type.GetMethod("Start").Invoke(cliManager, null);
            cliServer = (WcfIpcServer<CliProxyServiceContract, ICliProxyServiceContract>)type.GetField("wcfIpcServer").GetValue(cliManager);
            for (int i = 0; i < 100 && !cliServer.IsOpen(); i++)
                Thread.Sleep(100);
        }

        private bool Answers(string path)
        {
            try { using (var client = new WebClient()) return client.DownloadString(Prefix + path) == "pong"; }
            catch (WebException) { return false; }
        }

        /// <summary>What the stand-in recorded of the register1/ posts: {"query": ..., "device": {...}} each.</summary>
        public JArray Registrations()
        {
            using (var client = new WebClient())
                return JArray.Parse(client.DownloadString(Prefix + "_stub/registrations"));
        }

        public void Dispose()
        {
            cliServer.serviceHost.Abort();
            try { server.Kill(); } catch (InvalidOperationException) { }
            server.WaitForExit(5000);
            server.Dispose();
            Directory.Delete(dir, true);
        }
    }

    [Collection("FendeTia")]
    public class AgentTests : IClassFixture<AgentFixture>
    {
        private readonly AgentFixture agent;

        public AgentTests(AgentFixture agent)
        {
            this.agent = agent;
        }

        [Fact]
        public void SetpropThenGetpropGivesTheValue()
        {
            var set = Tool.Run("--setprop=cli_count", "--val=42", "--type=int");
            Assert.Equal((0, ""), (set.Code, set.Output));
            Assert.Equal(42, ConfigManagerWindows.Instance.getInt("cli_count", 0));

            var get = Tool.Run("--getprop=cli_count", "--type=int");
            Assert.Equal((0, "42" + Environment.NewLine), (get.Code, get.Output));
        }

        [Fact]
        public void DumpListsOnlyKeysHoldingTheFilter()
        {
            ConfigManagerWindows.Instance.putString("cli_dump_alpha", "a1");
            ConfigManagerWindows.Instance.putString("cli_other", "o1");

            var dump = Tool.Run("--dump", "--filter=DUMP_A");

            Assert.Equal(0, dump.Code);
            Assert.Equal($"{"cli_dump_alpha",-50}  {"a1",-50}" + Environment.NewLine, dump.Output);
        }

        [Fact]
        public void RegisterForcesARegistrationAndResyncDoesNot()
        {
            int before = agent.Registrations().Count;

            Assert.Equal((0, ""), Tool.Run("--register"));
            var registrations = agent.Registrations();
            Assert.Equal(before + 1, registrations.Count);
            Assert.Equal(agent.DeviceId, (string)registrations.Last()["device"]["hardwareId"]);
            Assert.Contains("force=true", (string)registrations.Last()["query"]);

            Assert.Equal((0, ""), Tool.Run("--resync"));
            registrations = agent.Registrations();
            Assert.Equal(before + 2, registrations.Count);
            Assert.DoesNotContain("force=true", (string)registrations.Last()["query"]);
        }

        [Fact]
        public void CommandGoesToThePushPipelineWithItsArguments()
        {
            var observer = new Recorder();
            ManagerWindows.Instance.onGCMMessageObservable.addObserver(observer);
            try
            {
                Assert.Equal(0, Tool.Run("--command=sync", "now", "full").Code);
                Assert.Equal(new[] { "sync:now,full" }, observer.Messages.ToArray());
            }
            finally
            {
                ManagerWindows.Instance.onGCMMessageObservable.deleteObserver(observer);
            }
        }

        [Fact]
        public void FailedCallPrintsTheMessageAndExitsOne()
        {
            // the agent refuses a location without a longitude; the fault's message is all that is printed
            var location = Tool.Run("--location=52.5");

            Assert.Equal(1, location.Code);
            Assert.Single(location.Output.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        private sealed class Recorder : java.util.Observer
        {
            public readonly ConcurrentQueue<string> Messages = new ConcurrentQueue<string>();

            public void update(java.util.Observable o, object arg) => Messages.Enqueue((string)arg);
        }
    }
}
