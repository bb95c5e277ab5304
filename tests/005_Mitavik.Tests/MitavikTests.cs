using valmebex.mitavik;
using Xunit;

namespace Mitavik.Tests
{
    public class MitavikTests
    {
        private sealed class Fn : java.lang.Object, IFunction1
        {
            private readonly System.Func<object, object> f;
            public Fn(System.Func<object, object> f) { this.f = f; }
            public object invoke(object arg) => f(arg);
        }

        private sealed class Act : java.lang.Object, IAction1
        {
            private readonly System.Action<object> a;
            public Act(System.Action<object> a) { this.a = a; }
            public void invoke(object arg) => a(arg);
        }

        [Fact]
        public void PromiseChainResolvesThroughThen()
        {
            Promise first = new Promise();
            Future chained = first.then(new Fn(x =>
            {
                Promise next = new Promise();
                next.resolve(((int)x) * 10);
                return next;
            }));
            first.resolve(4);
            Assert.Equal(FutureState.Resolved, chained.getState());
            Assert.Equal(40, chained.getResult());
        }

        [Fact]
        public void PromiseChainRejectionReachesFail()
        {
            Promise first = new Promise();
            object seen = null;
            bool thenRan = false;
            Future chained = first.then(new Act(x => thenRan = true)).fail(new Act(e => seen = e));
            first.reject(new java.lang.Exception("boom"));
            Assert.False(thenRan);
            Assert.Equal("boom", ((System.Exception)seen).Message);
            Assert.Equal(FutureState.Rejected, chained.getState());
            Assert.False(first.resolve(1));
        }

        [Fact]
        public void ErrorJsonRoundTrip()
        {
            Error error = new Error(ErrorCode.StunBadRequest, new java.lang.Exception("bad request"));
            string json = error.toJson();
            Error back = Error.fromJson(json);
            Assert.Same(ErrorCode.StunBadRequest, back.getErrorCode());
            Assert.Equal("bad request", back.getException().Message);
            Assert.True(JsonSerializer.isValidJson(json));
            Assert.False(JsonSerializer.isValidJson("{\"errorCode\":}"));
        }

        private static byte[] WriteBindingRequest(byte[] key)
        {
            valmebex.mitavik.stun.BindingRequest request = new valmebex.mitavik.stun.BindingRequest();
            request.setUsername(new valmebex.mitavik.stun.UsernameAttribute("remote:local"));
            request.setPriority(new valmebex.mitavik.stun.ice.PriorityAttribute(1853824767L));
            request.setIceControlling(new valmebex.mitavik.stun.ice.ControllingAttribute(0x1122334455667788L));
            request.setMessageIntegrity(new valmebex.mitavik.stun.MessageIntegrityAttribute(key));
            request.setFingerprint(new valmebex.mitavik.stun.FingerprintAttribute());
            DataBuffer buffer = DataBuffer.allocate(request.getLength());
            request.writeTo(buffer);
            return buffer.toArray();
        }

        [Fact]
        public void DateFormattedWithAShortPatternIsWhole()
        {
            Assert.Equal("2020-06", DateExtensions.toString(new java.util.Date(1593000000000L), "yyyy-MM", null));
        }

        [Fact]
        public void StunBindingRequestWrittenAndReadBack()
        {
            byte[] key = System.Text.Encoding.UTF8.GetBytes("0123456789abcdefghijklmn");
            byte[] bytes = WriteBindingRequest(key);
            Assert.Equal(0x0001, (bytes[0] << 8) | bytes[1]);
            Assert.Equal(0x2112A442u, (uint)((bytes[4] << 24) | (bytes[5] << 16) | (bytes[6] << 8) | bytes[7]));

            valmebex.mitavik.stun.Message read = valmebex.mitavik.stun.Message.readFrom(DataBuffer.wrap(bytes));
            Assert.IsType<valmebex.mitavik.stun.BindingRequest>(read);
            Assert.Equal("remote:local", read.getUsername().getValue());
            Assert.Equal(1853824767L, read.getPriority().getPriority());
            Assert.Equal(0x1122334455667788L, read.getIceControlling().getValue());
            Assert.True(read.getMessageIntegrity().isValid(key));
            Assert.False(read.getMessageIntegrity().isValid(System.Text.Encoding.UTF8.GetBytes("wrong-password-000000000")));
        }

        [Fact]
        public void StunMessageWithBrokenIntegrityRefused()
        {
            byte[] bytes = WriteBindingRequest(System.Text.Encoding.UTF8.GetBytes("0123456789abcdefghijklmn"));
            bytes[24] ^= 0x01; // a byte of the USERNAME value
            Assert.ThrowsAny<System.Exception>(() => valmebex.mitavik.stun.Message.readFrom(DataBuffer.wrap(bytes)));
        }

        [Fact]
        public void TurnConnectionAttemptIndicationWrittenWithItsOwnMethod()
        {
            var indication = new valmebex.mitavik.stun.turn.ConnectionAttemptIndication();
            DataBuffer buffer = DataBuffer.allocate(indication.getLength());
            indication.writeTo(buffer);
            byte[] bytes = buffer.toArray();
            Assert.Equal(0x001C, (bytes[0] << 8) | bytes[1]); // method 12 as an indication
            Assert.IsType<valmebex.mitavik.stun.turn.ConnectionAttemptIndication>(valmebex.mitavik.stun.Message.readFrom(DataBuffer.wrap(bytes)));
        }

        private const string Offer =
            "v=0\r\n" +
            "o=- 4611731400430051336 2 IN IP4 127.0.0.1\r\n" +
            "s=-\r\n" +
            "t=0 0\r\n" +
            "a=group:BUNDLE 0\r\n" +
            "m=audio 9 UDP/TLS/RTP/SAVPF 111\r\n" +
            "c=IN IP4 0.0.0.0\r\n" +
            "a=mid:0\r\n" +
            "a=rtcp-mux\r\n" +
            "a=ice-pwd:x9cml/YzichV2+XlhiMu8g\r\n" +
            "a=rtpmap:111 opus/48000/2\r\n" +
            "a=fmtp:111 minptime=10;useinbandfec=1\r\n" +
            "a=setup:actpass\r\n" +
            "a=sendrecv\r\n" +
            "a=ice-ufrag:F7gI\r\n";

        [Fact]
        public void SdpOfferParsedAndWrittenBack()
        {
            valmebex.mitavik.sdp.Message message = valmebex.mitavik.sdp.Message.parse(Offer);
            Assert.Single(message.getMediaDescriptions());
            Assert.Equal(Offer, message.toString());
        }

        [Fact]
        public void SdpMediaOnlyAttributeAtSessionLevelRefused()
        {
            string sdp = "v=0\r\no=- 1 2 IN IP4 127.0.0.1\r\ns=-\r\nt=0 0\r\na=rtpmap:111 opus/48000/2\r\n";
            System.Exception ex = Assert.ThrowsAny<System.Exception>(() => valmebex.mitavik.sdp.Message.parse(sdp));
            Assert.Contains("media-only", ex.ToString());
        }

        [Fact]
        public void RsaKeyMadeWrittenAndReadBack()
        {
            RsaKey key = RsaCrypto.createKey(1024);
            Assert.True(key.hasPrivate());
            byte[] der = key.getBytes();
            Assert.Equal(0x30, der[0]); // an ASN.1 SEQUENCE

            RsaKey back = RsaKey.parseBytes(der);
            Assert.True(back.hasPrivate());
            Assert.Equal(key.getModulus(), back.getModulus());

            byte[] data = System.Text.Encoding.ASCII.GetBytes("payload");
            byte[] signature = RsaCrypto.signSha256(data, key);
            Assert.True(RsaCrypto.verifySha256(data, signature, back));
            data[0] ^= 1;
            Assert.False(RsaCrypto.verifySha256(data, signature, back));
        }

        [Fact]
        public void EcdsaKeySignsAndVerifies()
        {
            EcdsaKey key = EcdsaCrypto.createKey(EcdsaNamedCurve.P256);
            Assert.Equal(32, key.getPrivateKey().Length);
            Assert.Equal(64, key.getPublicKey().Length);
            byte[] data = System.Text.Encoding.ASCII.GetBytes("payload");
            byte[] signature = EcdsaCrypto.sign(data, key);

            EcdsaKey publicOnly = new EcdsaKey();
            publicOnly.setNamedCurve(EcdsaNamedCurve.P256);
            publicOnly.setPublicKey(key.getPublicKey());
            Assert.True(EcdsaCrypto.verify(data, signature, publicOnly));
            Assert.False(EcdsaCrypto.verify(System.Text.Encoding.ASCII.GetBytes("other"), signature, publicOnly));
        }

        [Fact]
        public void LicenceCheckRefuses()
        {
            Assert.Null(License.getCurrent());
            Assert.ThrowsAny<System.Exception>(() => License.checkKey());
        }

        [Fact]
        public void ErrorDescriptionTrimsAndEndsWithFullStop()
        {
            var error = new Error(ErrorCode.DtlsNotReady, new java.lang.Exception("handshake not done  "));
            Assert.Equal("DtlsNotReady handshake not done.", error.getDescription());
        }

        [Fact]
        public void IceServerBracketedHostKeepsItsPort()
        {
            var server = new IceServer("stun:[2001:db8::1]:19302");
            Assert.Equal("2001:db8::1", server.getHost());
            Assert.Equal(19302, server.getPort());
        }

        [Fact]
        public void JsonStringArrayKeepsSpacesAndQuotesInsideItems()
        {
            Assert.Equal(new[] { " a ", "'b'" }, JsonSerializer.deserializeStringArray("[\" a \",\"'b'\"]"));
        }

        [Fact]
        public void HttpDeflateReplyIsInflatedAsZlib()
        {
            byte[] text = System.Text.Encoding.UTF8.GetBytes("pong pong pong");
            var zlib = new System.IO.MemoryStream();
            zlib.WriteByte(0x78); zlib.WriteByte(0x9C);
            using (var d = new System.IO.Compression.DeflateStream(zlib, System.IO.Compression.CompressionMode.Compress, true)) d.Write(text, 0, text.Length);
            uint a = 1, b = 0;
            foreach (byte x in text) { a = (a + x) % 65521; b = (b + a) % 65521; }
            uint adler = (b << 16) | a;
            zlib.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            byte[] body = zlib.ToArray();

            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            using (var listener = new System.Net.HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                var serverThread = new System.Threading.Thread(() =>
                {
                    var ctx = listener.GetContext();
                    ctx.Response.ContentType = "text/plain";
                    ctx.Response.AddHeader("Content-Encoding", "deflate");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                });
                serverThread.IsBackground = true;
                serverThread.Start();

                var args = new HttpRequestArgs();
                args.setUrl($"http://127.0.0.1:{port}/ping");
                args.setMethod(HttpMethod.Get);
                args.setTimeout(10000);
                HttpTransfer transfer = HttpTransferFactory.getHttpTransfer();
                HttpResponseArgs response = transfer.sendText(args);
                transfer.shutdown();
                Assert.Equal("pong pong pong", response.getTextContent());
            }
        }

        [Fact]
        public void SdpFmtpValueKeepsItsEqualsSigns()
        {
            var fmtp = valmebex.mitavik.sdp.FormatParametersAttribute.fromAttributeValue("96 packetization-mode=1;sprop-parameter-sets=Z0IAH5WoFAFuQA==,aM48gA==");
            Assert.Equal("Z0IAH5WoFAFuQA==,aM48gA==", fmtp.getFormatSpecificParameter("sprop-parameter-sets"));
        }

        [Fact]
        public void H264BaselineProfileLevelIdNegotiates()
        {
            var media = valmebex.mitavik.sdp.Message.parse(
                "v=0\r\no=- 1 2 IN IP4 127.0.0.1\r\ns=-\r\nt=0 0\r\n" +
                "m=video 9 UDP/TLS/RTP/SAVPF 96\r\nc=IN IP4 0.0.0.0\r\n" +
                "a=rtpmap:96 H264/90000\r\na=fmtp:96 profile-level-id=42e01f;packetization-mode=1\r\n").getMediaDescriptions()[0];
            var negotiated = new Holder(null);
            Assert.Null(valmebex.mitavik.h264.Utility.negotiateProfileLevelId(media, true, false, new VideoFormat("H264", 90000), new valmebex.mitavik.h264.ProfileLevelId(), negotiated));
            Assert.Equal(66, ((valmebex.mitavik.h264.ProfileLevelId)negotiated.getValue()).getProfileIdc());
        }

        [Fact]
        public void DsaSignatureKeepsAShortSignificantFirstByte()
        {
            byte[] r = new byte[31], s = new byte[32];
            r[0] = 0x7F; s[0] = 0x01;
            var signature = X509DsaSignature.fromAsn1(new Asn1Sequence(new Asn1Any[] { new Asn1Integer(r), new Asn1Integer(s) }));
            Assert.Equal(r, signature.getR());
            Assert.Equal(s, signature.getS());
        }

        // An audio sink with nothing behind it but a frame count; every other call answers a default.
        private sealed class CountingSink : System.Runtime.Remoting.Proxies.RealProxy
        {
            public int Frames;
            private readonly AudioFormat format;
            public CountingSink(AudioFormat format) : base(typeof(IAudioInput)) { this.format = format; }
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                System.Type type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                object result = call.MethodName == "getInputFormat" ? format
                    : call.MethodName == "processFrame" ? (object)(++Frames > 0)
                    : type.IsValueType && type != typeof(void) ? System.Activator.CreateInstance(type) : null;
                return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void StreamRaisesFrameToEveryOutputOfItsFormat()
        {
            var format = new valmebex.mitavik.pcmu.Format();
            CountingSink first = new CountingSink(format), second = new CountingSink(format);
            var stream = new AudioStream(new IAudioInput[0]);
            stream.addOutput((IAudioInput)first.GetTransparentProxy());
            stream.addOutput((IAudioInput)second.GetTransparentProxy());
            stream.raiseFrame(new AudioFrame(20, new AudioBuffer(DataBuffer.allocate(160), format)));
            Assert.Equal(1, first.Frames);
            Assert.Equal(1, second.Frames);
        }

        [Fact]
        public void FormatFillsEveryPlaceholderPastTheSixth()
        {
            Assert.Equal("a b c d e f g h", valmebex.StringExtensions.format("{0} {1} {2} {3} {4} {5} {6} {7}", new object[] { "a", "b", "c", "d", "e", "f", "g", "h" }));
        }
    }
}
