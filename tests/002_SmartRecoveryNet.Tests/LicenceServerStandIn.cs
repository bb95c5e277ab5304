// Stand-in for the licence service: a loopback HTTP listener that refuses every request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmartRecoveryNet.Tests
{
    /// <summary>
    /// Answers every request with 403 and {"result":"FAILURE","errorCode":..,"message":..}, and keeps
    /// each request's path and body.
    /// </summary>
    public sealed class LicenceServerStandIn : IDisposable
    {
        public const string ErrorCode = "SERIAL_BLOCKED";
        public const string ErrorMessage = "This serial is blocked";

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        public readonly List<string> Requests = new List<string>();
        public string Url { get; }

        public LicenceServerStandIn()
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            try
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        lock (Requests) Requests.Add(context.Request.Url.AbsolutePath + " " + reader.ReadToEnd());
                    byte[] reply = Encoding.UTF8.GetBytes("{\"result\":\"FAILURE\",\"errorCode\":\"" + ErrorCode + "\",\"message\":\"" + ErrorMessage + "\"}");
                    context.Response.StatusCode = 403;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // listener stopped
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
