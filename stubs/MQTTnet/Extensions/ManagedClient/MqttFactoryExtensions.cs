// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.ManagedClient.MqttFactoryExtensions).
using System;

namespace MQTTnet.Extensions.ManagedClient
{
    public static class MqttFactoryExtensions
    {
        public static IManagedMqttClient CreateManagedMqttClient(this MqttFactory factory)
        {
            if (factory == null)
                throw new ArgumentNullException(nameof(factory));
            return new ManagedMqttClient(factory.CreateMqttClient());
        }
    }
}
