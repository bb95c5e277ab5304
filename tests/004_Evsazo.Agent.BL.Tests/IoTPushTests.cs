using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Evsazo.Agent.BL.Network;
using Evsazo.Agent.BL.Network.IoT;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Protocol;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    /// <summary>
    /// The agent's IoT receiver against Debian's mosquitto on loopback (plain MQTT: the broker has no websocket listener).
    /// </summary>
    public class IoTPushTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "iot-" + Guid.NewGuid().ToString("N"));
        private readonly string configName = "iot-test-" + Guid.NewGuid().ToString("N");
        private readonly System.Collections.Generic.List<string> configDirs = new System.Collections.Generic.List<string>();
        private readonly Process broker;
        private readonly int port;

        public IoTPushTests()
        {
            // the settings store goes to <common and user app data>\<product>, beside the shared config.dat whose push
            // tables the CommonPushHandler singleton keeps using: only this test's store is removed afterwards
            foreach (var folder in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.ApplicationData })
                configDirs.Add(Path.Combine(Environment.GetFolderPath(folder), valrerel.common.windows.OEM.GetProduct()));
            Directory.CreateDirectory(dir);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            File.WriteAllText(Path.Combine(dir, "mosquitto.conf"), $"listener {port} 127.0.0.1\nallow_anonymous true\npersistence false\n");
            broker = Process.Start(new ProcessStartInfo("mosquitto", "-c " + Path.Combine(dir, "mosquitto.conf")) { UseShellExecute = false, RedirectStandardError = true });
            for (int i = 0; i < 50; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            IoTReceiverWebSocket4Net.Instance.DisconnectAsync().Wait(5000);
            try { broker.Kill(); } catch (InvalidOperationException) { }
            broker.WaitForExit(5000);
            Directory.Delete(dir, true);
            foreach (var configDir in configDirs.Where(Directory.Exists))
            {
                foreach (var file in Directory.GetFiles(configDir, configName + ".dat*"))
                    File.Delete(file);
            }
        }

        [Fact]
        public async Task PushFromBrokerReachesHandlerOnceAndRepeatIsDropped()
        {
            string deviceId = "dev" + Guid.NewGuid().ToString("N").Substring(0, 8);
            ConfigManagerWindows.Instance.init(configName);
            ConfigManagerWindows.Instance.putString("id", deviceId);
            var received = new ConcurrentQueue<string>();
            Action<string, string> onMessage = (message, source) => received.Enqueue(source + ":" + message);
            CommonPushHandler.Instance.MessageReceived += onMessage;
            try
            {
                var receiver = IoTReceiverWebSocket4Net.Instance;
                receiver.Initialize();
                Assert.True(await receiver.ConnectWithWebSocket4Net($"tcp://127.0.0.1:{port}", deviceId, 30, 10000));

                var server = new MqttFactory().CreateMqttClient();
                await server.ConnectAsync(new MqttClientOptionsBuilder().WithClientId("server").WithWebSocketServer(b => b.WithUri($"tcp://127.0.0.1:{port}")).Build());
                string messageId = Guid.NewGuid().ToString();
                var push = new MqttApplicationMessageBuilder().WithTopic(deviceId).WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce)
                    .WithPayload("{\"id\":\"" + messageId + "\",\"message\":\"command:sync\"}").Build();
                await server.PublishAsync(push);
                await server.PublishAsync(push);
                await server.DisconnectAsync();

                for (int i = 0; i < 50 && received.Count == 0; i++)
                    await Task.Delay(100);
                await Task.Delay(500);
                Assert.Equal(new[] { "iot:command:sync" }, received.ToArray());
                new MessagesDB().RemoveID(messageId);
            }
            finally
            {
                CommonPushHandler.Instance.MessageReceived -= onMessage;
            }
        }
    }
}
