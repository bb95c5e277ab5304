// Stand-in for MQTTnet 4.x (MQTTnet.MqttFactory): creates clients; UseWebSocket4Net picks the WebSocket4Net transport.
using MQTTnet.Client;

namespace MQTTnet
{
    public sealed class MqttFactory
    {
        internal bool UsesWebSocket4Net { get; set; }

        public MqttClient CreateMqttClient()
        {
            return new MqttClient(UsesWebSocket4Net);
        }
    }
}
