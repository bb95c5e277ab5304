using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Lock.Tests
{
    /// <summary>
    /// Plain stand-in for the display-stand controller service on loopback: answers "Radix" with the
    /// handshake word, records each command and answers it with a fixed reply.
    /// </summary>
    public sealed class BracketStandIn : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly BlockingCollection<string> Commands = new BlockingCollection<string>();
        public string Handshake = "ConnectSuccessed";
        public string Reply = "{\"Result\":\"OK\"}";

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public BracketStandIn()
        {
            listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                using (client)
                {
                    var stream = client.GetStream();
                    var buffer = new byte[4096];
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (Encoding.UTF8.GetString(buffer, 0, n) != "Radix") continue;
                    var handshake = Encoding.UTF8.GetBytes(Handshake);
                    stream.Write(handshake, 0, handshake.Length);
                    if (Handshake != "ConnectSuccessed") continue;
                    n = stream.Read(buffer, 0, buffer.Length);
                    Commands.Add(Encoding.UTF8.GetString(buffer, 0, n));
                    var reply = Encoding.UTF8.GetBytes(Reply);
                    stream.Write(reply, 0, reply.Length);
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
