// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.ConsumerCancelledException): the broker cancelled the consumer.
namespace com.rabbitmq.client
{
    public class ConsumerCancelledException : global::java.lang.RuntimeException
    {
        public ConsumerCancelledException() : base("consumer cancelled")
        {
        }
    }
}
