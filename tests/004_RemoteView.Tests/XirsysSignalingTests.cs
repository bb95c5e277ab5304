using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using com.evsazo.agent.commons;
using com.evsazo.agent.commons.tools;
using com.evsazo.agent.commons.webrtc;
using com.evsazo.entities;
using Evsazo.Agent.BL.WebRtc;
using java.util;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    /// <summary>
    /// The Xirsys signalling transport against a secure websocket server on loopback (self-signed) playing the
    /// signalling service.
    /// </summary>
    public class XirsysSignalingTests
    {
        private static readonly BlockingCollection<string> serverReceived = new BlockingCollection<string>();

        /// <summary>The signalling service: the teacher's offer on connect; whatever the device sends is kept.</summary>
        public class SignalingService : WebSocketBehavior
        {
            protected override void OnOpen()
            {
                Send("{\"m\":{\"o\":\"message\",\"f\":\"/room1/teacher\",\"t\":\"device\"},\"p\":{\"msg\":{\"type\":\"offer\",\"sdp\":\"v=0 offer\"}}}");
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                if (e.Data != "ping") serverReceived.Add(e.Data);
            }
        }

        /// <summary>The room's peer connection: what signalling hands it is kept.</summary>
        private class Room : WebRTCClientBase
        {
            public readonly BlockingCollection<string> RemoteSdps = new BlockingCollection<string>();

            public Room() : base(null, "room1", null)
            {
            }

            public override void addIceCandidate(HashMap candidateMap) { }
            public override void setRemoteSDP(string sdp, java.lang.Boolean isAnswer) => RemoteSdps.Add(sdp + "|" + isAnswer.booleanValue());
            public override void sendMessageToRoom(object message) { }
        }

        /// <summary>The management server's REST answers for the signalling token and host.</summary>
        private class ServerAnswers : RestClientBase
        {
            private readonly string host;

            public ServerAnswers(string host)
            {
                this.host = host;
            }

            public override object getDataFromServer(string url, java.lang.Class type, string method)
            {
                var answer = new HashMap();
                if (url.StartsWith("signaling/xirsys/_token/room1?k=device") && method == "PUT")
                {
                    answer.put("s", "ok");
                    answer.put("v", "tok1");
                }
                else if (url.StartsWith("signaling/xirsys/_host?type=signal&k=device") && method == "GET")
                {
                    answer.put("v", host);
                }
                return answer;
            }

            protected override bool doWhenManagersAreReady(bool isFromRegister, ResponseMetaData rmd) => true;
            protected override void handlePushResponse(string messagePart) { }
            protected override void setOSSpecificData(Device d) { }
            protected override void setLocation(Device d) { }
            protected override string getDeviceType() => "windows";
            protected override string printJson(string str1, string str2) => str1;
            protected override void checkNetwork() { }
            protected override string encodeBase64ToString(byte[] barr) => Convert.ToBase64String(barr);
            public override void notifyBadAuthToken(string message) { }
            protected override void handleAccountPrefs(HashMap hm) { }
            protected override void showUserMessage(string str) { }
            protected override void handleZeroTouch(HashMap hm) { }
        }

        private static X509Certificate2 SelfSigned()
        {
            var random = new SecureRandom();
            var keyGenerator = new RsaKeyPairGenerator();
            keyGenerator.Init(new KeyGenerationParameters(random, 2048));
            var keys = keyGenerator.GenerateKeyPair();
            var generator = new X509V3CertificateGenerator();
            var name = new X509Name("CN=localhost");
            generator.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.One);
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddDays(1));
            generator.SetPublicKey(keys.Public);
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random));
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("key", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            using (var stream = new MemoryStream())
            {
                store.Save(stream, "pw".ToCharArray(), random);
                return new X509Certificate2(stream.ToArray(), "pw", X509KeyStorageFlags.Exportable);
            }
        }

        [Fact]
        public void ReceivesTheOfferAndSendsTheAnswerOverTheSignallingSocket()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new WebSocketServer(IPAddress.Loopback, port, true);
            server.SslConfiguration.ServerCertificate = SelfSigned();
            server.AddWebSocketService<SignalingService>("/v2/tok1");
            server.Start();
            var room = new Room();
            var client = new XirsysSignalingClientWindows(room, new ServerAnswers("wss://localhost:" + port), "dev-1");
            try
            {
                client.connect();

                string offer;
                Assert.True(room.RemoteSdps.TryTake(out offer, 10000));
                Assert.Equal("v=0 offer|False", offer);

                client.sendAnswer("v=0 answer");
                string sent;
                Assert.True(serverReceived.TryTake(out sent, 10000));
                var packet = (HashMap)JsonTools.get().StrToObj(sent, ikvm.@internal.ClassLiteral<HashMap>.Value);
                var m = (HashMap)packet.get("m");
                var msg = (HashMap)((HashMap)packet.get("p")).get("msg");
                Assert.Equal("message", m.get("o"));
                Assert.Equal("/room1/" + room.mySignalingID, m.get("f"));
                Assert.Equal("teacher", m.get("t"));
                Assert.Equal("answer", msg.get("type"));
                Assert.Equal("v=0 answer", msg.get("sdp"));
            }
            finally
            {
                client.disconnect();
                server.Stop();
            }
        }
    }
}
