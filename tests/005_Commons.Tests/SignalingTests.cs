using System.Collections.Concurrent;
using com.evsazo.agent.commons.webrtc;
using java.util;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

namespace Commons.Tests
{
    /// <summary>The other side of a NextRTC room: it keeps each envelope and answers an offer.</summary>
    public sealed class SignalingPeer : WebSocketBehavior
    {
        public static readonly BlockingCollection<string> Received = new BlockingCollection<string>();

        protected override void OnMessage(MessageEventArgs e)
        {
            Received.Add(e.Data);
            if (e.Data.Contains("\"signal\":\"offer\""))
                Send("{\"from\":\"teacher\",\"to\":\"device-1\",\"signal\":\"answer\",\"content\":\"v=0 answer-sdp\"}");
        }
    }

    /// <summary>A room whose peer connection only records what signalling hands it.</summary>
    public sealed class RecordingRoom : WebRTCClientBase
    {
        public readonly BlockingCollection<string> Answers = new BlockingCollection<string>();

        public RecordingRoom() : base(null, "room-1", null) { }

        public override void addIceCandidate(HashMap candidateMap) { }
        public override void setRemoteSDP(string sdp, java.lang.Boolean isAnswer) { if (isAnswer.booleanValue()) Answers.Add(sdp); }
        public override void sendMessageToRoom(object message) { }
    }

    /// <summary>A signalling transport whose socket is a list: connect and disconnect are flags.</summary>
    public sealed class ListSignaling : WebRTCSignalingClientBase
    {
        public readonly BlockingCollection<string> Sent = new BlockingCollection<string>();

        public ListSignaling(WebRTCClientBase room) { webRTCClientBase = room; }

        public void Connected(bool connected)
        {
            isConnected = connected;
            if (connected) onConnectedValrerelObservable.notifyObservers();
        }

        protected override void sendText(string message) => Sent.Add(message);
        public override HashMap getIceServers() => null;
        public override void sendCandidate(int i, string str1, string str2) { }
        public override void sendAnswer(string str) { }
    }

    public class SignalingTests
    {
        [Fact]
        public void MessagesQueuedWhileDisconnectedAreSentAfterReconnect()
        {
            var client = new ListSignaling(new RecordingRoom());
            client.send("first");
            client.Connected(true);
            Assert.True(client.Sent.TryTake(out string first, 10000));
            Assert.Equal("first", first);
            System.Threading.Thread.Sleep(200);

            client.Connected(false);
            client.send("second");
            client.Connected(true);
            Assert.True(client.Sent.TryTake(out string second, 10000), "the message queued before the reconnect was not sent");
            Assert.Equal("second", second);
            client.disconnect();
        }

        [Fact]
        public void OfferQueuedBeforeConnectIsSentAndTheAnswerReachesTheRoom()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new WebSocketServer(System.Net.IPAddress.Loopback, port, false);
            server.AddWebSocketService<SignalingPeer>("/device/signaling");
            server.Start();
            try
            {
                var room = new RecordingRoom();
                var client = new NextRTCSignalingClient(room, "ws://127.0.0.1:" + port + "/device/signaling");
                client.send("device-1", "teacher", "offer", "v=0 offer-sdp", null);
                client.connect();

                Assert.True(SignalingPeer.Received.TryTake(out string envelope, 10000), "the queued offer was not sent");
                Assert.Contains("\"content\":\"v=0 offer-sdp\"", envelope);
                Assert.True(room.Answers.TryTake(out string answer, 10000), "the answer did not reach the room");
                Assert.Equal("v=0 answer-sdp", answer);
                client.disconnect();
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
