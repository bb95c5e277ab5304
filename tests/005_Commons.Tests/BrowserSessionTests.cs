using System;
using System.Collections.Concurrent;
using com.evsazo.agent.commons.ws;
using com.evsazo.entities.ws;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

namespace Commons.Tests
{
    /// <summary>The server's browser relay: on connect it asks whether remote view is allowed and keeps what the device answers.</summary>
    public sealed class BrowserRelay : WebSocketBehavior
    {
        public static readonly BlockingCollection<string> Received = new BlockingCollection<string>();

        protected override void OnOpen() => Send("{\"@class\":\"com.evsazo.entities.ws.WSDevicePayloadIsStartRemoteViewAllowed\"}");

        protected override void OnMessage(MessageEventArgs e) => Received.Add(e.Data);
    }

    public class BrowserSessionTests : AgentFixture
    {
        [Fact]
        public void SessionAnswersTheBrowserOverTheWebsocket()
        {
            int port;
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new WebSocketServer(System.Net.IPAddress.Loopback, port, false);
            server.AddWebSocketService<BrowserRelay>("/ws");
            server.Start();
            try
            {
                var handler = new WSConnectionsHandler { managerBase = Manager };
                var connect = new WSDevicePayloadBrowserConnect();
                connect.setBrowserWSID("b1");
                var session = new WSConnectionSession("ws://127.0.0.1:" + port + "/ws", connect, handler);
                session.start();

                Assert.True(BrowserRelay.Received.TryTake(out string answer, 10000), "no answer from the device");
                Assert.Contains("\"@class\":\"com.evsazo.entities.ws.WSDevicePayloadIsRemoteAllowedResponse\"", answer);
                Assert.Contains("\"allowed\":true", answer);
                Assert.True(session.isRemoteSession);
                Assert.True(session.isConnected());

                session.stop(1000, "done");
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
