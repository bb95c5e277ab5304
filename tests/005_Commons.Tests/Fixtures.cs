using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using com.evsazo.agent.commons;
using com.evsazo.agent.commons.mock;
using com.evsazo.entities;
using com.evsazo.entities.commands;
using java.util;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Commons.Tests
{
    /// <summary>A request the loopback server received.</summary>
    public sealed class Received
    {
        public string Method;
        public string Path;
        public string Body;
        public System.Collections.Specialized.NameValueCollection Headers;
    }

    /// <summary>An HTTP listener on 127.0.0.1 standing in for the management server; Reply decides each answer.</summary>
    public sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        public readonly List<Received> Requests = new List<Received>();
        public Func<Received, Tuple<int, string>> Reply = r => Tuple.Create(200, "");
        public readonly int Port;

        public LoopbackServer()
        {
            for (int attempt = 0; ; attempt++)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                try
                {
                    listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
                    listener.Start();
                    break;
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                    listener.Prefixes.Clear();
                }
            }
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public string BaseUri => "http://127.0.0.1:" + Port + "/rest/";

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                var r = new Received
                {
                    Method = ctx.Request.HttpMethod,
                    Path = ctx.Request.RawUrl,
                    Headers = ctx.Request.Headers,
                    Body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd(),
                };
                lock (Requests) Requests.Add(r);
                var answer = Reply(r);
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2 ?? "");
                ctx.Response.StatusCode = answer.Item1;
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (Exception) { }
        }
    }

    /// <summary>Runs each task at once on the caller's thread, so a test sees its effects when the call returns.</summary>
    public sealed class SyncExecutor : java.lang.Object, java.util.concurrent.Executor
    {
        public void execute(java.lang.Runnable command) => command.run();
    }

    /// <summary>The platform hub for tests: records lock requests and toasts; the network state is a flag.</summary>
    public sealed class TestManager : ManagerBase
    {
        public bool Online = true;
        public string LockedWith;

        public TestManager()
        {
            threadExecutor = new SyncExecutor();
        }

        public void Use(com.evsazo.agent.commons.commands.CommandsManagerBase commands, com.evsazo.agent.commons.services.PendingOpsManagerBase pendingOps, com.evsazo.agent.commons.services.CommonTriggerManagerBase triggers)
        {
            commandsManagerBase = commands;
            pendingOpsManagerBase = pendingOps;
            commonTriggerManagerBase = triggers;
        }

        public override void doLock(string message) => LockedWith = message;
        public override void doUnlock() => LockedWith = null;
        public override bool networkAvailable() => Online;
        public override void handleToast(ToastCommand toastCommand) { }
        public override string getRegistrationId() => "reg-1";
    }

    /// <summary>The platform REST client for tests: Base64 through .NET, no OS data or location.</summary>
    public sealed class TestRestClient : RestClientBase
    {
        public readonly List<string> Pushes = new List<string>();

        protected override bool doWhenManagersAreReady(bool isFromRegister, ResponseMetaData rmd) => true;
        protected override void handlePushResponse(string messagePart) => Pushes.Add(messagePart);
        protected override void setOSSpecificData(Device d) { }
        protected override void setLocation(Device d) { }
        protected override string getDeviceType() => "WINDOWS";
        protected override string printJson(string str1, string str2) => str1;
        protected override void checkNetwork() { }
        protected override string encodeBase64ToString(byte[] barr) => Convert.ToBase64String(barr);
        public override void notifyBadAuthToken(string message) { }
        protected override void handleAccountPrefs(HashMap hm) { }
        protected override void showUserMessage(string str) { }
        protected override void handleZeroTouch(HashMap hm) { }
    }

    /// <summary>A temp working folder (MockConfigManager keeps its prefs file in the working directory) and a wired hub.</summary>
    public class AgentFixture : IDisposable
    {
        private readonly string oldDir = Environment.CurrentDirectory;
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "commons-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly LoopbackServer Server = new LoopbackServer();
        protected readonly TestManager Manager = new TestManager();
        protected readonly TestRestClient Rest = new TestRestClient();
        protected readonly MockConfigManager Config;

        public AgentFixture()
        {
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            Config = new MockConfigManager("t");
            Config.putString("base_uri", Server.BaseUri);
            Config.putBoolean(ConfigManagerCommon.SHOW_WIZARD, false);
            Manager.configManagerCommon = Config;
            Manager.restClientBase = Rest;
            Rest.init(Manager, Config);
        }

        public virtual void Dispose()
        {
            Server.Dispose();
            Environment.CurrentDirectory = oldDir;
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }
    }
}
