using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using com.evsazo.commons.xml.commands;
using com.valrerel.kiosk.commons.entities.policies;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.CliProxy;
using Evsazo.Agent.BL.Policies;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using Evsazo.Service;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using valrerel.common.windows.Extensions;
using valrerel.common.windows.ProcessTools;
using WcfIpcLib.Client;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace EvsazoService.Tests
{
    /// <summary>
    /// The service as ServiceBase drives it: its protected handlers called from a subclass.
    /// </summary>
    public class TestableService : Evsazo.Service.EvsazoService
    {
        public void Start() => OnStart(new string[0]);
        public void Stop() => OnStop();
        public void Command(int command) => OnCustomCommand(command);
    }

    /// <summary>
    /// Writes the service's config (store "config" of the product Evsazo) the way an installed machine has it,
    /// then starts the service once: a kiosk policy is stored, the log level is 4 (info), the server address is a
    /// closed loopback port. The endpoint map is the test project's App.config (ports 47161-47163).
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        public readonly TestableService Service = new TestableService();
        public readonly MemoryAppender ServiceLog = new MemoryAppender();
        private readonly string logRoot = Path.Combine(Path.GetTempPath(), "evsazo-service-test-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> createdDirs = new List<string>();
        private readonly Dictionary<string, string> savedDirs = new Dictionary<string, string>();
        private readonly string oldAllUsersProfile = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");

        public ServiceFixture()
        {
            // as mono-service does: the service's Main runs first (ServiceBase.Run outside mono-service only says so
            // and returns), so EvsazoService.exe is the entry assembly whose product names the config store
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(Evsazo.Service.EvsazoService).Assembly.Location);

            // logconf.xml (beside the service) logs under %ALLUSERSPROFILE%\Evsazo
            Directory.CreateDirectory(logRoot);
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", logRoot);
            foreach (var folder in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.ApplicationData })
                foreach (var name in new[] { valrerel.common.windows.OEM.GetProduct(), "Evsazo" })
                {
                    var dir = Path.Combine(Environment.GetFolderPath(folder), name);
                    if (!Directory.Exists(dir)) createdDirs.Add(dir);
                    else if (!savedDirs.ContainsKey(dir))
                    {
                        // the machine's own store (CommonApplicationData can't be moved): saved, and put back at the end
                        var copy = Path.Combine(logRoot, "saved", savedDirs.Count.ToString());
                        Directory.CreateDirectory(copy);
                        foreach (var file in Directory.GetFiles(dir)) File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
                        savedDirs[dir] = copy;
                    }
                }

            var config = ConfigManagerWindows.Instance;
            config.init("config");
            config.putString("server_uri_A", "http://127.0.0.1:9/rest/");
            config.putString("server_uri_B", "http://127.0.0.1:9/rest/");
            config.putInt("log_level", 4);
            config.putString("service_test_key", "from-config");
            var policy = new Policy();
            policy.getAppWhiteList().setBlockingType(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_WHITE);
            var policies = new java.util.ArrayList();
            policies.add(policy);
            config.savePolicies(policies);
            config.putBoolean("is_kiosk_on", true);

            var logger = (Logger)LogManager.GetLogger(typeof(Evsazo.Service.EvsazoService)).Logger;
            logger.Level = Level.Debug;
            logger.AddAppender(ServiceLog);

            Service.Start();
        }

        public string[] Messages() => ServiceLog.PopAllEvents().Select(e => e.RenderedMessage).ToArray();

        /// <summary>
        /// The SellaBex processes started from beside the tests (the stand-in) whose command line ends with ending.
        /// </summary>
        public Process[] Helpers(string ending) => ProcessTools.GetProcessesByName("SellaBex")
            .Where(p => p.GetCommandLine().Contains(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')) && p.GetCommandLine().EndsWith(ending))
            .ToArray();

        public void Dispose()
        {
            Service.Stop();
            ServiceManager.Instance.KeepProcessAlive = false;
            foreach (var helper in Helpers(""))
            {
                try { helper.Kill(); } catch (InvalidOperationException) { }
            }
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", oldAllUsersProfile);
            foreach (var saved in savedDirs)
            {
                foreach (var file in Directory.GetFiles(saved.Key)) File.Delete(file);
                foreach (var file in Directory.GetFiles(saved.Value)) File.Copy(file, Path.Combine(saved.Key, Path.GetFileName(file)));
            }
            foreach (var dir in createdDirs.Append(logRoot))
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }

    public class ByNameOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
            => testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }

    [TestCaseOrderer("EvsazoService.Tests.ByNameOrderer", "006_EvsazoService.Tests")]
    public class EvsazoServiceTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture fixture;

        public EvsazoServiceTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void T1_OnStartBringsTheAgentUp()
        {
            Assert.Equal(Level.Info, ((Hierarchy)LogManager.GetRepository()).Root.Level);

            var cli = Connect(() => new WcfIpcClient<ICliProxyServiceContract>(null, "net.pipe://localhost/CliServer", "tester", null, "", ""),
                c => { c.Start(-1, false); c.ClientToServerChannel.Ping(); });
            var kiosk = Connect(() => new WcfIpcClient<IUserProxyServiceContract>(new KioskCallback(), "net.pipe://localhost/ServerEvsazo", "kiosk", null, "", ""),
                c => { c.Start(-1, false); c.ClientToServerChannel.Ping(); });
            try
            {
                Assert.Equal("from-config", cli.ClientToServerChannel.GetProp("service_test_key", "", ""));
                Assert.True(WaitFor(() => UserProxyWcfIpcServerManager.Instance.GetClientCallback("kiosk") != null));
            }
            finally
            {
                ((ICommunicationObject)cli.ClientToServerChannel).Abort();
                ((ICommunicationObject)kiosk.ClientToServerChannel).Abort();
            }
        }

        [Fact]
        public void T1b_TheLoopKeepsOneServiceAndOneUserHelperRunning()
        {
            // the loop's first pass follows the agent's init: "SellaBex.exe --service", which brings "--user" along
            Assert.True(WaitFor(() => fixture.Helpers(" --service").Length == 1 && fixture.Helpers(" --user").Length == 1));

            // a pass that finds both running starts neither again
            ServiceManager.Instance.RunProcess();
            ServiceManager.Instance.RunUserProxy();
            Assert.Single(fixture.Helpers(" --service"));
            Assert.Single(fixture.Helpers(" --user"));
        }

        [Fact]
        public void T2_KioskRunWithAKioskPolicyStartsTheKiosk()
        {
            Assert.True(WaitFor(() => PolicyManager.Instance.IsKioskOn));
            fixture.Messages();

            fixture.Service.Command((int)SendCommandMessage.KIOSK_RUN);

            // past the policy check RunKiosk closes kiosks of other sessions and starts "SellaBex.exe -kiosk"
            // from beside the service in the active one
            var messages = fixture.Messages();
            Assert.Contains("RunKiosk", messages);
            Assert.DoesNotContain("not running kiosk", messages);
            Assert.True(WaitFor(() => fixture.Helpers(" -kiosk").Length == 1));
        }

        [Fact]
        public void T3_KioskRunWithoutAKioskPolicyDoesNothing()
        {
            Assert.True(WaitFor(() => PolicyManager.Instance.IsKioskOn));
            var appWhiteList = PolicyManager.Instance.CurrPolicyData.getAppWhiteList();
            appWhiteList.setBlockingType(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_NONE);
            fixture.Messages();
            try
            {
                fixture.Service.Command((int)SendCommandMessage.KIOSK_RUN);
            }
            finally
            {
                appWhiteList.setBlockingType(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_WHITE);
            }

            var messages = fixture.Messages();
            Assert.Contains("not running kiosk", messages);
            Assert.DoesNotContain("RunKiosk", messages);
        }

        [Fact]
        public void T4_OnStopStopsTheAgent()
        {
            Connect(() => new TcpClient(), c => c.Connect("127.0.0.1", 47162)).Close();

            fixture.Service.Stop();

            Assert.True(WaitFor(() => !Accepts(47162) && !Accepts(47161)));
        }

        private static bool Accepts(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// The agent comes up on a pool thread after OnStart returns: retried until it answers.
        /// </summary>
        private static T Connect<T>(Func<T> create, Action<T> probe)
        {
            for (int i = 0; ; i++)
            {
                var client = create();
                try
                {
                    probe(client);
                    return client;
                }
                catch (Exception) when (i < 300)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        private class KioskCallback : IUserProxyCallback
        {
            public void PolicyStopped() { }
            public void PolicyChanged(Policy policy) { }
            public void ActionRequired(object message) { }
            public void TouchHandeler(string message) { }
            public void StartStream(string json) { }
            public void StartStreamLiveSwitch(string json) { }
            public void StopStream() { }
            public void ShowCmsWeb(string url) { }
            public void CloseCmsWeb() { }
        }
    }
}
