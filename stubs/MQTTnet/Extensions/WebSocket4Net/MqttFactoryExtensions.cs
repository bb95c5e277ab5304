// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.WebSocket4Net.MqttFactoryExtensions): clients of this factory reach
// websocket servers through WebSocket4Net.
using System;

namespace MQTTnet.Extensions.WebSocket4Net
{
    public static class MqttFactoryExtensions
    {
        public static MqttFactory UseWebSocket4Net(this MqttFactory mqttFactory)
        {
            if (mqttFactory == null)
                throw new ArgumentNullException(nameof(mqttFactory));
            mqttFactory.UsesWebSocket4Net = true;
            return mqttFactory;
        }
    }
}
