using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using com.evsazo.agent.commons.tools;
using com.evsazo.agent.commons.ws;
using com.evsazo.entities.ws;
using Evsazo.Agent.BL.Services;
using Evsazo.Agent.BL.ws;
using java.util;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    /// <summary>
    /// A browser session as the server relays it (a websocket server on loopback plays the server's
    /// connect_to_browser end): the browser's messages reach the agent's handlers, the agent's answers reach the
    /// browser.
    /// </summary>
    [Collection("user proxy")]
    public class BrowserSessionTests
    {
        private static readonly BlockingCollection<string> toBrowser = new BlockingCollection<string>();
        private static Relay relay;
        private readonly FakeUserProxy proxy;

        public BrowserSessionTests(UserProxyServerFixture server)
        {
            proxy = server.SystemProxy;
            proxy.Clear();
        }

        public class Relay : WebSocketBehavior
        {
            protected override void OnOpen() => relay = this;
            protected override void OnMessage(MessageEventArgs e) => toBrowser.Add(e.Data);
            public void FromBrowser(string text) => Send(text);
        }

        private static string Next()
        {
            string text;
            Assert.True(toBrowser.TryTake(out text, 10000), "nothing reached the browser");
            return text;
        }

        [Fact]
        public void LiveSwitchStartFromTheBrowserGoesToTheSystemProxyAndSessionChangeIsToldToTheBrowser()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new WebSocketServer(IPAddress.Loopback, port, false);
            server.AddWebSocketService<Relay>("/ws/device/connect_to_browser/");
            server.Start();
            var handler = WinWSConnectionsHandler.Instance;
            var connect = new WSDevicePayloadBrowserConnect();
            connect.setBrowserWSID("browser-1");
            var session = new WSConnectionSession("ws://127.0.0.1:" + port + "/ws/device/connect_to_browser/?browserid=browser-1", connect, handler);
            try
            {
                session.start();
                handler.sessions.put(session.browserSessionID, session);
                for (int i = 0; i < 100 && relay == null; i++) System.Threading.Thread.Sleep(100);

                relay.FromBrowser(JsonTools.get().ObjToString(new WSDevicePayloadIsStartRemoteViewAllowed()));
                Assert.Contains("\"allowed\":true", Next());

                // a LiveSwitch session (its props name the gateway) goes to the System proxy
                var props = new HashMap();
                props.put("serverUrl", "http://localhost:8443");
                props.put("token", "tok-b");
                relay.FromBrowser(JsonTools.get().ObjToString(new WSDevicePayloadStartRemoteView("S2", 0, null, props)));
                var started = (WSDevicePayloadStartRemoteView)JsonTools.get().StrToObj(proxy.Next("StartStreamLiveSwitch"), ikvm.@internal.ClassLiteral<WSDevicePayloadStartRemoteView>.Value);
                Assert.Equal("tok-b", started.getProps().get("token"));
                Assert.True(session.isRemoteSession);

                RemoteViewManagerWindows.Instance.OnDesktopSessionChanged("session_lock");
                Assert.Contains("\"going_to_background\":true", Next());
            }
            finally
            {
                handler.sessions.remove(session.browserSessionID);
                session.stop(1000, "test end");
                server.Stop();
            }
        }
    }
}
