using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using com.valrerel.kiosk.commons.entities.policies;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using WcfIpcLib.Client;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    /// <summary>
    /// The agent's settings store under a name of its own, removed afterwards.
    /// </summary>
    public sealed class ConfigScope : IDisposable
    {
        private readonly string configName = "rv-test-" + Guid.NewGuid().ToString("N");
        private readonly Dictionary<string, bool> configDirs = new Dictionary<string, bool>();

        public ConfigScope()
        {
            foreach (var folder in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.ApplicationData })
            {
                var configDir = Path.Combine(Environment.GetFolderPath(folder), valrerel.common.windows.OEM.GetProduct());
                configDirs[configDir] = Directory.Exists(configDir);
            }
            ConfigManagerWindows.Instance.init(configName);
        }

        public void Dispose()
        {
            foreach (var configDir in configDirs)
            {
                if (!Directory.Exists(configDir.Key)) continue;
                foreach (var file in Directory.GetFiles(configDir.Key, configName + ".dat*"))
                    File.Delete(file);
                if (!configDir.Value)
                    Directory.Delete(configDir.Key, true);
            }
        }
    }

    /// <summary>
    /// The endpoint map of this project's App.config (the code's net.pipe endpoints to net.tcp loopback, as the
    /// programs' .config files carry it). The tests run in the test host's own AppDomain (the agent's OEM lookups
    /// need its entry assembly), whose config is the host's: the map is added to the configuration Mono's config
    /// system holds for it.
    /// </summary>
    public static class EndpointMap
    {
        public static void Apply()
        {
            var own = ConfigurationManager.OpenExeConfiguration(typeof(EndpointMap).Assembly.Location).AppSettings.Settings;
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var load = ConfigurationManager.AppSettings;
            var hostConfig = (Configuration)configSystem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(configSystem);
            foreach (KeyValueConfigurationElement setting in own)
            {
                hostConfig.AppSettings.Settings.Remove(setting.Key);
                hostConfig.AppSettings.Settings.Add(setting.Key, setting.Value);
            }
        }
    }

    /// <summary>
    /// The agent as the service starts it (ManagerWindows._init: policy handler, user-proxy, CLI and WebRTC servers,
    /// net.pipe mapped to net.tcp loopback by App.config; the server address is a loopback port nobody answers on),
    /// with the "System" session proxy connected, for the collection. The store is opened and set before the servers
    /// open: in this test host, settings written after a net.tcp host opened were not seen.
    /// </summary>
    public sealed class UserProxyServerFixture : IDisposable
    {
        private readonly ConfigScope config = new ConfigScope();

        public UserProxyServerFixture()
        {
            // under Mono each open WCF listener and session holds a pool thread: the pool starts with room for them
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            ConfigManagerWindows.Instance.putString("GST_DEBUG", "4");
            ConfigManagerWindows.Instance.putFloat("scale", 0.5f);
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            string nobody = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/rest/";
            probe.Stop();
            ConfigManagerWindows.Instance.putString("server_uri_A", nobody);
            ConfigManagerWindows.Instance.putString("server_uri_B", nobody);
            EndpointMap.Apply();
            var agent = ManagerWindows.Instance;
            agent.configManagerCommon = ConfigManagerWindows.Instance;
            agent.restClientBase = RestClientWindows.Instance;
            agent._init();
            SystemProxy = new FakeUserProxy("System");
        }

        public FakeUserProxy SystemProxy { get; }

        public void Dispose()
        {
            ManagerWindows.Instance.stop();
            SystemProxy.Dispose();
            config.Dispose();
        }
    }

    [CollectionDefinition("user proxy")]
    public class UserProxyCollection : ICollectionFixture<UserProxyServerFixture>
    {
    }

    /// <summary>
    /// A session process (SellaBex --service/--user) connected to the service, recording what the service calls.
    /// </summary>
    public sealed class FakeUserProxy : IUserProxyCallback, IDisposable
    {
        private readonly BlockingCollection<string> calls = new BlockingCollection<string>();
        private readonly WcfIpcClient<IUserProxyServiceContract> client;

        public FakeUserProxy(string name)
        {
            client = new WcfIpcClient<IUserProxyServiceContract>(this, UserProxyWcfIpcServerManager.URL, name);
            client.Start();
        }

        /// <summary>The argument of the next call named <paramref name="name"/>, skipping others.</summary>
        public string Next(string name, int timeoutMs = 10000)
        {
            var until = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            string call;
            while (calls.TryTake(out call, Math.Max(0, (int)(until - DateTime.UtcNow).TotalMilliseconds)))
            {
                if (call.StartsWith(name + ":")) return call.Substring(name.Length + 1);
            }
            throw new TimeoutException("no " + name + " call");
        }

        public void Clear()
        {
            string call;
            while (calls.TryTake(out call)) { }
        }

        public bool Any(int timeoutMs)
        {
            string call;
            return calls.TryTake(out call, timeoutMs);
        }

        public void PolicyStopped() => calls.Add("PolicyStopped:");
        public void PolicyChanged(Policy policy) => calls.Add("PolicyChanged:");
        public void ActionRequired(object message) => calls.Add("ActionRequired:" + message);
        public void TouchHandeler(string message) => calls.Add("TouchHandeler:" + message);
        public void StartStream(string json) => calls.Add("StartStream:" + json);
        public void StartStreamLiveSwitch(string json) => calls.Add("StartStreamLiveSwitch:" + json);
        public void StopStream() => calls.Add("StopStream:");
        public void ShowCmsWeb(string url) => calls.Add("ShowCmsWeb:" + url);
        public void CloseCmsWeb() => calls.Add("CloseCmsWeb:");

        public void Dispose()
        {
            ((ICommunicationObject)client.ClientToServerChannel).Abort();
        }
    }
}
