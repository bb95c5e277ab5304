// Stand-in for the device-management server (REST side) that the agent's RestClientBase talks to; that server commands other
// machines and is not rebuilt. It answers the requests RestClientBase and its callers build, relative to the base URI
// (server_uri_A/B, ".../rest/"), with the JSON shapes of the agent's own entities (field names, "@class" on ResponseMetaData),
// keeps what it is sent in memory, and logs one line per request. A fresh stand-in knows no device: it issues an auth token
// on registration and hands empty command and policy lists. Tests read the recorded state here or under <prefix>_stub/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ManagementServer
{
    public sealed class ManagementServerStub : IDisposable
    {
        public const string DefaultPrefix = "http://127.0.0.1:18080/rest/";

        private const string ResponseMetaDataClass = "com.evsazo.entities.ResponseMetaData";
        private const string ClientResponseMetaDataClass = "com.evsazo.entities.ClientResponseMetaData";

        private readonly object sync = new object();
        private readonly Dictionary<string, JObject> devices = new Dictionary<string, JObject>();
        private readonly Dictionary<string, string> authTokens = new Dictionary<string, string>();
        private readonly List<JObject> registrations = new List<JObject>();
        private readonly List<JObject> results = new List<JObject>();
        private readonly List<JObject> locations = new List<JObject>();
        private readonly List<PostedData> posts = new List<PostedData>();
        private readonly List<string> requestLog = new List<string>();
        private readonly Dictionary<string, Queue<string>> replies = new Dictionary<string, Queue<string>>();
        private readonly Dictionary<string, List<JObject>> commands = new Dictionary<string, List<JObject>>();
        private readonly Dictionary<string, List<JObject>> policies = new Dictionary<string, List<JObject>>();

        private HttpListener listener;
        private Thread acceptThread;
        private string basePath;

        public string Prefix { get; private set; }

        /// <summary>Where the one-line request log goes (stdout unless set; null silences it).</summary>
        public TextWriter Log { get; set; } = Console.Out;

        /// <summary>A loopback prefix on a port that is free now, e.g. "http://127.0.0.1:40123/rest/".</summary>
        public static string FreeLoopbackPrefix()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/rest/";
        }

        public void Start(string prefix = DefaultPrefix)
        {
            if (!prefix.EndsWith("/")) prefix += "/";
            Prefix = prefix;
            basePath = new Uri(prefix).AbsolutePath;
            listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "ManagementServerStub" };
            acceptThread.Start();
        }

        public void Stop()
        {
            var l = listener;
            listener = null;
            if (l == null) return;
            try { l.Stop(); l.Close(); } catch (ObjectDisposedException) { }
            acceptThread?.Join(2000);
        }

        public void Dispose()
        {
            Stop();
        }

        // ---------------------------------------------------------------- recorded state

        /// <summary>The last device record each device posted to register1/, by its hardwareId.</summary>
        public IList<JObject> Devices { get { lock (sync) return devices.Values.Select(d => (JObject)d.DeepClone()).ToList(); } }

        /// <summary>Every register1/ post in order, each as {"query": "...", "device": {...}}.</summary>
        public IList<JObject> Registrations { get { lock (sync) return registrations.Select(r => (JObject)r.DeepClone()).ToList(); } }

        /// <summary>The ResultData bodies posted to result/.</summary>
        public IList<JObject> Results { get { lock (sync) return results.Select(r => (JObject)r.DeepClone()).ToList(); } }

        /// <summary>The device bodies (hardwareId, lat, lon) posted to updateloc/.</summary>
        public IList<JObject> Locations { get { lock (sync) return locations.Select(r => (JObject)r.DeepClone()).ToList(); } }

        /// <summary>The bodies posted to the data paths (command status, system info, telemetry, webrtc notices).</summary>
        public IList<PostedData> Posts { get { lock (sync) return posts.ToList(); } }

        /// <summary>The request log lines so far.</summary>
        public IList<string> Requests { get { lock (sync) return requestLog.ToList(); } }

        public JObject GetDevice(string deviceId)
        {
            lock (sync) return devices.TryGetValue(deviceId ?? "", out var d) ? (JObject)d.DeepClone() : null;
        }

        /// <summary>The auth token issued to a registered device, or null.</summary>
        public string GetAuthToken(string deviceId)
        {
            lock (sync) return authTokens.TryGetValue(deviceId ?? "", out var t) ? t : null;
        }

        // ---------------------------------------------------------------- what the server sends

        /// <summary>
        /// The body of the device's next POST reply (other than register1/): "resync", "unregistered", "lock[:msg]",
        /// "unlock", "push:..." as RestClientBase.handleResponseFromPost reads them.
        /// </summary>
        public void QueueReply(string deviceId, string reply)
        {
            lock (sync)
            {
                if (!replies.TryGetValue(deviceId ?? "", out var q)) replies[deviceId ?? ""] = q = new Queue<string>();
                q.Enqueue(reply);
            }
        }

        /// <summary>Adds a command (a Command JSON with its "@class") to the device's list; gives it an id when it has none.</summary>
        public string AddCommand(string deviceId, JObject command)
        {
            command = (JObject)command.DeepClone();
            if (string.IsNullOrEmpty((string)command["id"])) command["id"] = Guid.NewGuid().ToString("N");
            lock (sync)
            {
                if (!commands.TryGetValue(deviceId ?? "", out var list)) commands[deviceId ?? ""] = list = new List<JObject>();
                list.Add(command);
            }
            return (string)command["id"];
        }

        /// <summary>Adds a PolicyMetaData JSON ({"policy": {...}, "trigger": ...}) to the device's policy list.</summary>
        public void AddPolicy(string deviceId, JObject policyMetaData)
        {
            lock (sync)
            {
                if (!policies.TryGetValue(deviceId ?? "", out var list)) policies[deviceId ?? ""] = list = new List<JObject>();
                list.Add((JObject)policyMetaData.DeepClone());
            }
        }

        // ---------------------------------------------------------------- serving

        private void AcceptLoop()
        {
            while (true)
            {
                var l = listener;
                if (l == null) return;
                HttpListenerContext ctx;
                try
                {
                    ctx = l.GetContext();
                }
                catch (Exception) when (listener == null || !l.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private sealed class Reply
        {
            internal int Status = 200;
            internal string Body = "";
            internal string ContentType = "application/json";
        }

        private void Serve(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string raw = req.RawUrl ?? "/";
            int q = raw.IndexOf('?');
            string query = q >= 0 ? raw.Substring(q + 1) : "";
            string path = q >= 0 ? raw.Substring(0, q) : raw;
            if (Uri.IsWellFormedUriString(path, UriKind.Absolute)) path = new Uri(path).AbsolutePath;
            // The agent joins base and path with extra slashes ("rest//ping", "rest///device/..."): collapse them.
            path = Regex.Replace(path, "/{2,}", "/");
            string bp = Regex.Replace(basePath, "/{2,}", "/");
            path = path.StartsWith(bp, StringComparison.OrdinalIgnoreCase) ? path.Substring(bp.Length) : path.TrimStart('/');
            path = path.Trim('/');

            string body;
            using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            string deviceId = DeviceIdFromAuth(req.Headers["Authorization"]);

            Reply reply;
            try
            {
                reply = Route(req.HttpMethod.ToUpperInvariant(), path, query, body, deviceId);
            }
            catch (JsonException e)
            {
                reply = new Reply { Status = 400, Body = FailureJson(ResponseMetaDataClass, "bad json: " + e.Message) };
            }
            catch (Exception e)
            {
                reply = new Reply { Status = 500, Body = FailureJson(ResponseMetaDataClass, e.Message) };
            }

            string line = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + " " + req.HttpMethod + " " + raw + " device=" + deviceId
                + " body=" + body.Length + " -> " + reply.Status + (reply.Body.Length > 0 && reply.Body.Length <= 60 && reply.ContentType == "text/plain" ? " " + reply.Body : "");
            lock (sync) requestLog.Add(line);
            try { Log?.WriteLine(line); } catch (Exception) { }

            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                ctx.Response.StatusCode = reply.Status;
                ctx.Response.ContentType = reply.ContentType + "; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception) { }
        }

        private Reply Route(string method, string path, string query, string body, string authId)
        {
            string[] seg = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string first = seg.Length > 0 ? seg[0] : "";

            if (first == "_stub") return StubEndpoint(method, seg, body);

            if (method == "POST")
            {
                switch (path)
                {
                    case "register1": return Register(query, body, authId);
                    case "updateloc": return Record(locations, body, authId);
                    case "result": return Record(results, body, authId);
                    case "device/webrtc/nextrtcisconnected":
                        // No conversation room lives on a fresh server.
                        RecordPost(path, query, body, authId);
                        return Json(new JObject { ["data"] = new JObject { ["connected"] = false } });
                    case "device/webrtc/nextrtcalreadyconnected":
                    case "device2/updatedata/updatetelemtrydata":
                        RecordPost(path, query, body, authId);
                        return PostReply(authId);
                }
                if (seg.Length == 4 && (path.StartsWith("device2/command/updatedevicecommandstatus/") || path.StartsWith("device2/updatedata/updatedevicesystemdata/")))
                {
                    RecordPost(path, query, body, authId);
                    return PostReply(authId);
                }
            }
            else if (method == "GET" || method == "PUT")
            {
                if (path == "ping") return Text("pong");
                if (seg.Length == 4 && path.StartsWith("device/command/getdevicecommands/"))
                {
                    lock (sync) return Json(new JObject { ["commands"] = new JArray(ListFor(commands, seg[3]).Select(c => c.DeepClone())) });
                }
                if (seg.Length == 4 && path.StartsWith("device2/command/getcommandbyid4/"))
                {
                    JObject cmd;
                    lock (sync) cmd = commands.Values.SelectMany(l => l).FirstOrDefault(c => (string)c["id"] == seg[3]);
                    if (cmd == null) return new Reply { Status = 404, Body = FailureJson(ClientResponseMetaDataClass, "command not found: " + seg[3]) };
                    return Json(new JObject
                    {
                        ["@class"] = ClientResponseMetaDataClass,
                        ["result"] = "SUCCESS",
                        ["data"] = new JObject { ["command"] = cmd.DeepClone() },
                    });
                }
                if (seg.Length == 4 && path.StartsWith("device2/policies/getpolicies1/"))
                {
                    lock (sync) return Json(new JObject { ["policyMetaDatas"] = new JArray(ListFor(policies, seg[3]).Select(p => p.DeepClone())) });
                }
            }
            return new Reply { Status = 404, Body = "not found", ContentType = "text/plain" };
        }

        /// <summary>
        /// register1/[?force=true][&amp;afwprovision=true]: keeps the posted Device under its hardwareId (or the
        /// authorization id) and answers a ResponseMetaData carrying the device's auth token (issued once).
        /// </summary>
        private Reply Register(string query, string body, string authId)
        {
            var device = JObject.Parse(body);
            string id = (string)device["hardwareId"];
            if (string.IsNullOrEmpty(id)) id = authId;
            string token;
            lock (sync)
            {
                devices[id] = device;
                registrations.Add(new JObject { ["query"] = query, ["device"] = device.DeepClone() });
                if (!authTokens.TryGetValue(id, out token)) authTokens[id] = token = Guid.NewGuid().ToString("N");
            }
            return Json(new JObject
            {
                ["@class"] = ResponseMetaDataClass,
                ["result"] = "SUCCESS",
                ["message"] = "",
                ["data"] = new JObject { ["authToken"] = token },
            });
        }

        private Reply Record(List<JObject> into, string body, string authId)
        {
            var obj = JObject.Parse(body);
            lock (sync) into.Add(obj);
            return PostReply(authId);
        }

        private void RecordPost(string path, string query, string body, string authId)
        {
            lock (sync) posts.Add(new PostedData { Time = DateTime.UtcNow, Path = path, Query = query, DeviceId = authId, Body = body });
        }

        /// <summary>A queued reply for the device, else "unregistered" for a device this server does not know, else empty.</summary>
        private Reply PostReply(string authId)
        {
            lock (sync)
            {
                if (replies.TryGetValue(authId, out var q) && q.Count > 0) return Text(q.Dequeue());
                if (!devices.ContainsKey(authId)) return Text("unregistered");
            }
            return Text("");
        }

        /// <summary>
        /// The stand-in's own endpoints: GET _stub/devices|registrations|results|locations|posts|requests, and
        /// POST _stub/reply/{deviceId} (body = reply text), _stub/commands/{deviceId}, _stub/policies/{deviceId} (body = JSON).
        /// </summary>
        private Reply StubEndpoint(string method, string[] seg, string body)
        {
            string what = seg.Length > 1 ? seg[1] : "";
            if (method == "GET" && seg.Length == 2)
            {
                switch (what)
                {
                    case "devices": return Json(new JArray(Devices));
                    case "registrations": return Json(new JArray(Registrations));
                    case "results": return Json(new JArray(Results));
                    case "locations": return Json(new JArray(Locations));
                    case "posts": return Json(JArray.FromObject(Posts));
                    case "requests": return Json(new JArray(Requests));
                }
            }
            if (method == "POST" && seg.Length == 3)
            {
                switch (what)
                {
                    case "reply": QueueReply(seg[2], body); return Text("");
                    case "commands": return Text(AddCommand(seg[2], JObject.Parse(body)));
                    case "policies": AddPolicy(seg[2], JObject.Parse(body)); return Text("");
                }
            }
            return new Reply { Status = 404, Body = "not found", ContentType = "text/plain" };
        }

        private static List<JObject> ListFor(Dictionary<string, List<JObject>> map, string deviceId)
        {
            return map.TryGetValue(deviceId, out var list) ? list : new List<JObject>();
        }

        /// <summary>The id part of "Basic base64(id:authToken)", the form RestClientBase.addAuthToken sends.</summary>
        private static string DeviceIdFromAuth(string header)
        {
            if (string.IsNullOrEmpty(header) || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return "";
            try
            {
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                int colon = pair.IndexOf(':');
                return colon >= 0 ? pair.Substring(0, colon) : pair;
            }
            catch (FormatException)
            {
                return "";
            }
        }

        private static string FailureJson(string cls, string message)
        {
            return new JObject { ["@class"] = cls, ["result"] = "FAILURE", ["message"] = message }.ToString(Formatting.None);
        }

        private static Reply Json(JToken token)
        {
            return new Reply { Body = token.ToString(Formatting.None) };
        }

        private static Reply Text(string text)
        {
            return new Reply { Body = text ?? "", ContentType = "text/plain" };
        }
    }
}
