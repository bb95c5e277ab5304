using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.ServiceModel;
using com.valrerel.kiosk.commons.entities.policies;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using valrerel.common.windows.SharedPreferences;
using WcfIpcLib.Client;
using Xunit;

namespace Lock.Tests
{
    /// <summary>
    /// LockManager as the agent runs it. The Windows process start (CreateProcessAsSystemWithUI) is
    /// followed through its log here.
    /// </summary>
    public class LockManagerTests : IDisposable
    {
        private readonly string storeDir = "evsazo-lock-test-" + Guid.NewGuid().ToString("N");
        private readonly MemoryAppender appender = new MemoryAppender();

        public LockManagerTests()
        {
            // Errors only: the Windows process start is followed through what it logs on failure.
            var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(LockManager).Assembly);
            hierarchy.Root.Level = Level.Error;
            hierarchy.Root.AddAppender(appender);
            hierarchy.Configured = true;
            // The store goes under a directory of the test's own (OEM.GetProduct reads the entry
            // assembly, which the test runner's domain lacks).
            var store = new SharedPreferencesAdapterDotNet();
            store.init("config", storeDir);
            ConfigManagerWindows.Instance.prefrencesAdapterDotNet = store;
        }

        public void Dispose()
        {
            LogManager.GetRepository(typeof(LockManager).Assembly).ResetConfiguration();
            foreach (var folder in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.ApplicationData })
            {
                var dir = Path.Combine(Environment.GetFolderPath(folder), storeDir);
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }

        private bool IsLocked => ConfigManagerWindows.Instance.getBoolean(ConfigManagerConsts.IS_LOCKED.Key, false);

        [Fact]
        public void DoLockStartsBothLockWindowsRecordsTheLockAndLocksTheStand()
        {
            using (var stand = new BracketStandIn())
            {
                ConfigManagerWindows.Instance.putString("custom_lock", "garrerel-x86-bracket-control-interface");
                ConfigManagerWindows.Instance.putInt("GarrerelX86BracketControlInterface_Port", stand.Port);

                LockManager.Instance.doLock(true);

                Assert.True(IsLocked);
                string lockWindow = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SellaBex.exe") + "\" --lock ";
                var starts = appender.GetEvents().Select(e => e.RenderedMessage).Where(m => m.Contains(lockWindow)).ToList();
                Assert.Contains(starts, m => m.EndsWith(lockWindow + "--lockmessage=\"\""));
                Assert.Contains(starts, m => m.EndsWith(lockWindow + "--lockdesktop=winlogon --lockmessage=\"\""));
                Assert.True(stand.Commands.TryTake(out var command, 5000));
                Assert.Contains("\"TargetSoftwareFuncName\":\"SetStandLock\",\"TargetSoftwareValue\":\"1\"", command);

                LockManager.Instance.doLock(false);

                Assert.False(IsLocked);
                Assert.True(stand.Commands.TryTake(out command, 5000));
                Assert.Contains("\"TargetSoftwareValue\":\"0\"", command);
            }
        }

        [Fact]
        public void StopLockSendsCloseToTheLockWindowsOfBothDesktops()
        {
            // Opened on a thread of their own, as the agent does: under Mono, opening WCF channels can
            // leave an ambient transaction on the thread, which the SQLite store would then join.
            LockWindow[] lockWindows = null;
            var opener = new System.Threading.Thread(() =>
            {
                UserProxyWcfIpcServerManager.Instance.Start();
                lockWindows = new[] { new LockWindow("LockManager"), new LockWindow("LockManagerwinlogon") };
            });
            opener.Start();
            opener.Join();
            try
            {
                ConfigManagerWindows.Instance.putBoolean(ConfigManagerConsts.IS_LOCKED.Key, true);

                LockManager.Instance.stopLock();

                Assert.False(IsLocked);
                foreach (var lockWindow in lockWindows)
                {
                    Assert.True(lockWindow.Messages.TryTake(out var message, 5000), lockWindow.Name);
                    // LockProgram (SellaBex --lock) exits on a message starting with this name.
                    Assert.StartsWith(LockWindowMessages.CLOSE_WINDOW.ToString(), message.ToString());
                }
            }
            finally
            {
                foreach (var lockWindow in lockWindows)
                    lockWindow.Close();
                UserProxyWcfIpcServerManager.Instance.WcfIpcServer.serviceHost.Abort();
            }
        }

        /// <summary>
        /// What SellaBex --lock connects as: a user-proxy client named LockManager plus its desktop.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false)]
        private class LockWindow : IUserProxyCallback
        {
            public readonly string Name;
            public readonly BlockingCollection<object> Messages = new BlockingCollection<object>();
            private readonly WcfIpcClient<IUserProxyServiceContract> client;

            public LockWindow(string name)
            {
                Name = name;
                client = new WcfIpcClient<IUserProxyServiceContract>(this, UserProxyWcfIpcServerManager.URL, name, null, "", "");
                client.Start(10000);
            }

            public void Close()
            {
                (client.ClientToServerChannel as ICommunicationObject)?.Abort();
            }

            public void ActionRequired(object message) => Messages.Add(message);
            public void PolicyStopped() { }
            public void PolicyChanged(Policy policy) { }
            public void TouchHandeler(string message) { }
            public void StartStream(string json) { }
            public void StartStreamLiveSwitch(string json) { }
            public void StopStream() { }
            public void ShowCmsWeb(string url) { }
            public void CloseCmsWeb() { }
        }
    }
}
