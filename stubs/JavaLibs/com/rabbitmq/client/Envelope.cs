// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.Envelope): a delivery's tag and routing.
namespace com.rabbitmq.client
{
    public class Envelope : global::java.lang.Object
    {
        private readonly long deliveryTag;
        private readonly bool redeliver;
        private readonly string exchange;
        private readonly string routingKey;

        public Envelope(long deliveryTag, bool redeliver, string exchange, string routingKey)
        {
            this.deliveryTag = deliveryTag;
            this.redeliver = redeliver;
            this.exchange = exchange;
            this.routingKey = routingKey;
        }

        public virtual long getDeliveryTag() => deliveryTag;
        public virtual bool isRedeliver() => redeliver;
        public virtual string getExchange() => exchange;
        public virtual string getRoutingKey() => routingKey;
    }
}
