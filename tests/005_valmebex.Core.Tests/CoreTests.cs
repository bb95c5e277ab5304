using System.Net;
using System.Threading;
using valmebex;
using Xunit;

namespace valmebex.Core.Tests
{
    public class CoreTests
    {
        private sealed class Person
        {
            public string Name;
            public int Age;
        }

        private sealed class PersonWriter : SerializeCallback
        {
            public override void invoke(object source, java.util.HashMap jsonObject)
            {
                var p = (Person)source;
                jsonObject.put("name", Serializer.serializeString(p.Name));
                jsonObject.put("age", Serializer.serializeInteger(new NullableInteger(p.Age)));
            }
        }

        private sealed class PersonReader : DeserializeCallback
        {
            public override void invoke(object target, string name, string valueJson)
            {
                var p = (Person)target;
                if (name == "name")
                {
                    p.Name = Serializer.deserializeString(valueJson);
                }
                else if (name == "age")
                {
                    p.Age = Serializer.deserializeInteger(valueJson).getValue();
                }
            }
        }

        private sealed class NewPerson : EmptyFunction
        {
            public override object invoke() => new Person();
        }

        [Fact]
        public void JsonObjectRoundTripKeepsEscapedText()
        {
            var source = new Person { Name = "Ann \"A\" \\ \u00e9\n", Age = 42 };

            string json = Serializer.serializeObject(source, new PersonWriter());
            var back = (Person)Serializer.deserializeObject(json, new NewPerson(), new PersonReader());

            Assert.True(Serializer.isValidJson(json), json);
            Assert.Equal(source.Name, back.Name);
            Assert.Equal(42, back.Age);
        }

        [Fact]
        public void JsonCheckerRefusesBrokenText()
        {
            Assert.True(Serializer.isValidJson("{\"a\":[1,2.5e3,true,null,\"x\"]}"));
            Assert.False(Serializer.isValidJson("{\"a\":[1,2,]}"));
            Assert.False(Serializer.isValidJson("{\"a\" 1}"));
        }

        [Fact]
        public void TextLogProviderWritesOnlyFromItsLevel()
        {
            var provider = new TextLogProvider(LogLevel.Warn);
            LogProvider before = Log.getProvider();
            Log.setProvider(provider);
            try
            {
                Log.info("quiet line");
                Log.warn("loud line");
            }
            finally
            {
                Log.setProvider(before);
            }

            string text = provider.getText();
            Assert.Contains("loud line", text);
            Assert.DoesNotContain("quiet line", text);
            // the line's date carries the full year (Date counts years from 1900)
            Assert.Contains(System.DateTime.Now.Year + "/", text);
        }

        private sealed class Fired : SingleAction
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public object State;

            public override void invoke(object state)
            {
                State = state;
                Done.Set();
            }
        }

        [Fact]
        public void TimeoutTimerFiresOnceWithItsState()
        {
            var fired = new Fired();
            var timer = new TimeoutTimer(fired, "state");

            timer.start(50);

            Assert.True(fired.Done.Wait(5000));
            Assert.Equal("state", fired.State);
            // After firing the timer is idle again, so stop has nothing to stop.
            Assert.False(timer.stop());
        }

        [Fact]
        public void StoppedTimeoutTimerDoesNotFire()
        {
            var fired = new Fired();
            var timer = new TimeoutTimer(fired, null);

            timer.start(100);
            Assert.True(timer.stop());

            Assert.False(fired.Done.Wait(400));
        }

        [Fact]
        public void NegativeTimeoutTimerDoesNotFireAndCanStartAgain()
        {
            var fired = new Fired();
            var timer = new TimeoutTimer(fired, null);

            timer.start(-1);
            Assert.False(fired.Done.Wait(300));

            timer.start(50);
            Assert.True(fired.Done.Wait(5000));
        }

        private sealed class Resolved : DoubleAction
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public string[] Addresses;
            public object State;

            public override void invoke(object addresses, object state)
            {
                Addresses = (string[])addresses;
                State = state;
                Done.Set();
            }
        }

        [Fact]
        public void DateFormattedWithAShortPatternIsWhole()
        {
            Assert.Equal("2020-06", DateExtensions.toString(new java.util.Date(1593000000000L), "yyyy-MM", null));
        }

        [Fact]
        public void DnsResolvesLocalhostToLoopback()
        {
            var resolved = new Resolved();

            Dns.resolve("localhost", resolved, "s");

            Assert.True(resolved.Done.Wait(10000));
            Assert.Equal("s", resolved.State);
            Assert.Contains(resolved.Addresses, a => a == "127.0.0.1" || a == "::1");
        }

        [Fact]
        public void HttpTransferPostsToLoopbackListener()
        {
            int port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                string received = null;
                var server = new Thread(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    using (var reader = new System.IO.StreamReader(ctx.Request.InputStream, System.Text.Encoding.UTF8))
                    {
                        received = ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + reader.ReadToEnd();
                    }
                    byte[] body = System.Text.Encoding.UTF8.GetBytes("pong");
                    ctx.Response.StatusCode = 201;
                    ctx.Response.ContentType = "text/plain; charset=utf-8";
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                });
                server.IsBackground = true;
                server.Start();

                var args = new HttpRequestArgs();
                args.setUrl($"http://127.0.0.1:{port}/ping");
                args.setMethod(HttpMethod.Post);
                args.setTextContent("hello");
                args.setTimeout(10000);
                HttpTransfer transfer = HttpTransferFactory.getHttpTransfer();
                HttpResponseArgs response = transfer.sendText(args);
                transfer.shutdown();

                Assert.True(server.Join(10000));
                Assert.Equal("POST /ping hello", received);
                Assert.Equal(201, response.getStatusCode());
                Assert.Equal("pong", response.getTextContent());
            }
        }

        [Fact]
        public void HttpTransferToClosedPortThrowsTheConnectFailure()
        {
            var args = new HttpRequestArgs();
            args.setUrl($"http://127.0.0.1:{FreePort()}/ping");
            args.setMethod(HttpMethod.Post);
            args.setTextContent("hello");
            HttpTransfer transfer = HttpTransferFactory.getHttpTransfer();
            try
            {
                Assert.ThrowsAny<java.io.IOException>(() => transfer.sendText(args));
            }
            finally
            {
                transfer.shutdown();
            }
        }

        internal sealed class OnEvent : SingleAction
        {
            private readonly System.Action<object> action;

            public OnEvent(System.Action<object> action)
            {
                this.action = action;
            }

            public override void invoke(object e) => action(e);
        }

        [Fact]
        public void WebSocketHandshakesSendsAndReceivesOverLoopback()
        {
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            string requestLine = null;
            string clientText = null;
            var server = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var head = new System.Text.StringBuilder();
                    while (!head.ToString().EndsWith("\r\n\r\n"))
                    {
                        head.Append((char)stream.ReadByte());
                    }
                    string[] lines = head.ToString().Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                    requestLine = lines[0];
                    string key = System.Array.Find(lines, l => l.StartsWith("Sec-WebSocket-Key:")).Substring(18).Trim();
                    string accept;
                    using (var sha1 = System.Security.Cryptography.SHA1.Create())
                    {
                        accept = System.Convert.ToBase64String(sha1.ComputeHash(System.Text.Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                    }
                    byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                    stream.Write(reply, 0, reply.Length);

                    // One masked text frame from the client (short payload).
                    int b0 = stream.ReadByte();
                    int len = stream.ReadByte() & 0x7F;
                    var mask = new byte[4];
                    for (int i = 0; i < 4; i++) mask[i] = (byte)stream.ReadByte();
                    var payload = new byte[len];
                    for (int i = 0; i < len; i++) payload[i] = (byte)(stream.ReadByte() ^ mask[i % 4]);
                    clientText = (b0 == 0x81 ? "text:" : "other:") + System.Text.Encoding.UTF8.GetString(payload);

                    byte[] answer = System.Text.Encoding.UTF8.GetBytes("echo " + System.Text.Encoding.UTF8.GetString(payload));
                    stream.WriteByte(0x81);
                    stream.WriteByte((byte)answer.Length);
                    stream.Write(answer, 0, answer.Length);
                    stream.Flush();
                    Thread.Sleep(500);
                }
            });
            server.IsBackground = true;
            server.Start();

            var socket = new WebSocket($"ws://127.0.0.1:{port}/chat");
            var received = new ManualResetEventSlim();
            string answerText = null;
            string failure = null;
            var openArgs = new WebSocketOpenArgs();
            openArgs.setOnSuccess(new OnEvent(e =>
            {
                var send = new WebSocketSendArgs();
                send.setTextMessage("hi");
                socket.send(send);
            }));
            openArgs.setOnFailure(new OnEvent(e =>
            {
                failure = ((WebSocketOpenFailureArgs)e).getException()?.getMessage();
                received.Set();
            }));
            openArgs.setOnReceive(new OnEvent(e =>
            {
                answerText = ((WebSocketReceiveArgs)e).getTextMessage();
                received.Set();
            }));

            socket.open(openArgs);

            Assert.True(received.Wait(10000));
            Assert.Null(failure);
            Assert.Equal("echo hi", answerText);
            Assert.Equal("GET /chat HTTP/1.1", requestLine);
            Assert.Equal("text:hi", clientText);
            socket.close();
            server.Join(5000);
            listener.Stop();
        }

        [Fact]
        public void WebSocketOpenToClosedPortReportsFailure()
        {
            int port = FreePort();
            var socket = new WebSocket($"ws://127.0.0.1:{port}/");
            var failed = new ManualResetEventSlim();
            WebSocketOpenFailureArgs failure = null;
            var openArgs = new WebSocketOpenArgs();
            openArgs.setOnSuccess(new OnEvent(e => failed.Set()));
            openArgs.setOnFailure(new OnEvent(e =>
            {
                failure = (WebSocketOpenFailureArgs)e;
                failed.Set();
            }));

            socket.open(openArgs);

            Assert.True(failed.Wait(10000));
            Assert.NotNull(failure);
            Assert.NotNull(failure.getException());
            Assert.False(socket.getIsOpen());
        }

        private static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
