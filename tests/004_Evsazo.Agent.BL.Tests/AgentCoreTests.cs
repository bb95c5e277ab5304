using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using com.evsazo.entities;
using com.valrerel.kiosk.commons.entities.policies;
using Evsazo.Agent.BL.CliProxy;
using Evsazo.Agent.BL.Policies;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.Net;
using ManagementServer;
using Newtonsoft.Json.Linq;
using WcfIpcLib.Client;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    /// <summary>
    /// The agent as the service starts it: config, REST client against the server stand-in, _init().
    /// </summary>
    public sealed class AgentFixture : IDisposable
    {
        public readonly string Prefix;
        private readonly Process server;
        private readonly WebClient Http = new WebClient();
        public readonly string DeviceId = "dev" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string configName = "agent-test-" + Guid.NewGuid().ToString("N");
        private readonly List<string> dirs = new List<string>();

        public AgentFixture()
        {
            foreach (var folder in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.ApplicationData })
            {
                foreach (var name in new[] { valrerel.common.windows.OEM.GetProduct(), "Evsazo" })
                {
                    dirs.Add(Path.Combine(Environment.GetFolderPath(folder), name ?? ""));
                }
            }
            // the server stand-in runs as its own program (the test host's older Json.NET is no match for it in-process)
            Prefix = ManagementServerStub.FreeLoopbackPrefix();
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(AgentFixture).Assembly.Location), "ManagementServer.exe") + "\" " + Prefix)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { if (Http.DownloadString(Prefix + "ping") == "pong") break; }
                catch (WebException) { Thread.Sleep(100); }
            }

            // the program's .config maps the agent's net.pipe endpoints to net.tcp loopback; this test runs in the
            // test host's own process, whose config the test can't supply, so the map goes into its appSettings here
            MapEndpoint(UserProxyWcfIpcServerManager.URL, $"net.tcp://localhost:{FreePort()}/ServerEvsazo");
            MapEndpoint("net.pipe://localhost/CliServer", $"net.tcp://localhost:{FreePort()}/CliServer");

            ConfigManagerWindows.Instance.init(configName);
            ConfigManagerWindows.Instance.putString("server_uri_A", Prefix);
            ConfigManagerWindows.Instance.putString("server_uri_B", Prefix);
            ConfigManagerWindows.Instance.putString("id", DeviceId);
            // the policies come from the tests, not from the pending-tasks check (the server's list is empty)
            ConfigManagerWindows.Instance.putBoolean("has_policies", false);

            var managerBase = ManagerWindows.Instance;
            managerBase.configManagerCommon = ConfigManagerWindows.Instance;
            managerBase.restClientBase = RestClientWindows.Instance;
            managerBase._init();
        }

        private static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void MapEndpoint(string pipe, string tcp)
        {
            // Mono keeps the loaded configuration in its config system; .NET keeps the appSettings collection
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            var configuration = configSystem?.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(configSystem) as Configuration;
            if (configuration != null)
            {
                configuration.AppSettings.Settings.Remove(pipe);
                configuration.AppSettings.Settings.Add(pipe, tcp);
                return;
            }
            var appSettings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(appSettings, false);
            appSettings[pipe] = tcp;
        }

        /// <summary>
        /// What the server stand-in recorded: devices, registrations, results, requests.
        /// </summary>
        public JArray Recorded(string what)
        {
            lock (Http) return JArray.Parse(Http.DownloadString(Prefix + "_stub/" + what));
        }

        public void QueueReply(string reply)
        {
            lock (Http) Http.UploadString(Prefix + "_stub/reply/" + DeviceId, reply);
        }

        public void Dispose()
        {
            ManagerWindows.Instance.stop();
            try { server.Kill(); } catch (InvalidOperationException) { }
            server.WaitForExit(5000);
            // only this fixture's store: the folders and the shared config.dat stay for the other tests' singletons
            foreach (var dir in dirs.Where(Directory.Exists))
            {
                foreach (var file in Directory.GetFiles(dir, configName + ".dat*"))
                    File.Delete(file);
            }
        }
    }

    [Collection(AgentCollection.Name)]
    public class AgentCoreTests
    {
        private readonly AgentFixture agent;

        public AgentCoreTests(AgentFixture agent)
        {
            this.agent = agent;
        }

        [Fact]
        public void InitRegistersDeviceWithServer()
        {
            var device = agent.Recorded("devices").Single(d => (string)d["hardwareId"] == agent.DeviceId);
            Assert.NotNull(device);
            Assert.Equal("windows", (string)device["deviceType"]);
            Assert.Equal(Environment.MachineName, (string)device["label"]);
            Assert.True(ManagerWindows.Instance.isRegisteredOnServer());
            // the token the server issued is kept
            Assert.False(string.IsNullOrEmpty(ManagerWindows.Instance.getAuthToken()));
        }

        [Fact]
        public void ResyncReplyRegistersAgain()
        {
            int before = agent.Recorded("registrations").Count(r => (string)r["device"]["hardwareId"] == agent.DeviceId);
            agent.QueueReply("resync");

            ManagerWindows.Instance.restClientBase.sendResult("test", "SUCCESS", "resync please");

            Assert.Equal(before + 1, agent.Recorded("registrations").Count(r => (string)r["device"]["hardwareId"] == agent.DeviceId));
            Assert.Contains(agent.Recorded("results"), r => (string)r["resultMessage"] == "resync please");
        }

        [Fact]
        public void PolicyStartsChangesAndEnds()
        {
            var handler = WindowsPolicyCommandHandler.Instance;
            var events = new List<string>();
            EventHandler started = (s, e) => events.Add("started");
            EventHandler<WindowsPolicyCommandHandler.PolicyChangedEventArgs> changed = (s, e) => events.Add("changed:" + e.Policy.getPolicyId());
            EventHandler ended = (s, e) => events.Add("ended");
            handler.PolicyStarted += started;
            handler.PolicyChanged += changed;
            handler.PolicyEnded += ended;
            try
            {
                handler.handlePolicyFromServer(PolicyList(NewPolicy("p1")));
                Assert.True(PolicyManager.Instance.IsKioskOn);
                Assert.Equal("p1", PolicyManager.Instance.CurrPolicyData.getPolicyId());

                handler.handlePolicyFromServer(PolicyList(NewPolicy("p2")));
                Assert.Equal("p2", PolicyManager.Instance.CurrPolicyData.getPolicyId());

                handler.handlePolicyFromServer(PolicyList());
                Assert.False(PolicyManager.Instance.IsKioskOn);
                Assert.Null(PolicyManager.Instance.CurrPolicyData);

                Assert.Equal(new[] { "started", "changed:p2", "ended" }, events);
            }
            finally
            {
                handler.PolicyStarted -= started;
                handler.PolicyChanged -= changed;
                handler.PolicyEnded -= ended;
            }
        }

        private static Policy NewPolicy(string id)
        {
            var policy = new Policy();
            policy.setPolicyId(id);
            policy.setPolicyName("policy " + id);
            return policy;
        }

        private static PolicyMetaDataList PolicyList(params Policy[] policies)
        {
            var list = new java.util.ArrayList();
            foreach (var policy in policies)
                list.add(new PolicyMetaData(policy, null));
            var metaDataList = new PolicyMetaDataList();
            metaDataList.setPolicyMetaDatas(list);
            return metaDataList;
        }

        [Fact]
        public void CliServerAnswersOverIpc()
        {
            WaitOpen(() => CliProxyWcfIpcServerManager.Instance.wcfIpcServer?.IsOpen() == true);
            OnOwnThread(CliCalls);
        }

        private void CliCalls()
        {
            var client = new WcfIpcClient<ICliProxyServiceContract>(null, "net.pipe://localhost/CliServer", "tester", null, "", "");
            client.Start(-1, false);
            try
            {
                var cli = client.ClientToServerChannel;
                cli.SetProp("cli_text", "hello", "");
                cli.SetProp("cli_number", "42", "int");
                Assert.Equal("hello", cli.GetProp("cli_text", "", ""));
                Assert.Equal(42, cli.GetProp("cli_number", "", "int"));
                Assert.Equal("dflt", cli.GetProp("cli_missing", "dflt", ""));
                Assert.Contains(cli.GetAll(), kv => kv.Key == "cli_text" && kv.Value == "hello");

                int before = agent.Recorded("registrations").Count;
                cli.Register(false, true);
                Assert.Equal(before + 1, agent.Recorded("registrations").Count);
                Assert.Contains("force=true", (string)agent.Recorded("registrations").Last()["query"]);
            }
            finally
            {
                ((ICommunicationObject)client.ClientToServerChannel).Abort();
            }
        }

        [Fact]
        public void UserProxyServerCallsNamedClientBack()
        {
            OnOwnThread(UserProxyCalls);
        }

        private void UserProxyCalls()
        {
            var callback = new RecordingCallback();
            var client = new WcfIpcClient<IUserProxyServiceContract>(callback, "net.pipe://localhost/ServerEvsazo", "kiosk", null, "", "");
            client.Start(-1, false);
            try
            {
                var server = UserProxyWcfIpcServerManager.Instance;
                WaitOpen(() => server.GetClientCallback("kiosk") != null);
                Assert.Null(server.GetClientCallback("LockManager"));

                server.GetClientCallback("kiosk").ActionRequired(LockWindowMessages.CLOSE_WINDOW.ToString());
                server.GetClientCallback("kiosk").PolicyStopped();

                WaitOpen(() => callback.Calls.Count >= 2);
                Assert.Equal(new[] { "ActionRequired:CLOSE_WINDOW", "PolicyStopped" }, callback.Calls.ToArray());
                Assert.Contains("kiosk", client.ClientToServerChannel.GetClients());
            }
            finally
            {
                ((ICommunicationObject)client.ClientToServerChannel).Abort();
            }
        }

        /// <summary>
        /// Mono's WCF leaves an ambient transaction on the thread that opens a net.tcp channel; the clients
        /// run on a thread of their own so the agent's settings store (SQLite) is not enlisted in it.
        /// </summary>
        private static void OnOwnThread(Action body)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo error = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e); }
            });
            thread.Start();
            thread.Join();
            error?.Throw();
        }

        private static void WaitOpen(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition());
        }

        [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
        public class RecordingCallback : IUserProxyCallback
        {
            public readonly ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();
            public void PolicyStopped() => Calls.Enqueue("PolicyStopped");
            public void PolicyChanged(Policy policy) => Calls.Enqueue("PolicyChanged");
            public void ActionRequired(object message) => Calls.Enqueue("ActionRequired:" + message);
            public void TouchHandeler(string message) => Calls.Enqueue("TouchHandeler");
            public void StartStream(string json) => Calls.Enqueue("StartStream");
            public void StartStreamLiveSwitch(string json) => Calls.Enqueue("StartStreamLiveSwitch");
            public void StopStream() => Calls.Enqueue("StopStream");
            public void ShowCmsWeb(string url) => Calls.Enqueue("ShowCmsWeb:" + url);
            public void CloseCmsWeb() => Calls.Enqueue("CloseCmsWeb");
        }
    }
}
