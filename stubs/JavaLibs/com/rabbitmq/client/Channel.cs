// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.Channel).
namespace com.rabbitmq.client
{
    public interface Channel
    {
        object queueDeclare(string queue, bool durable, bool exclusive, bool autoDelete, global::java.util.Map arguments);
        object queueDelete(string queue);
        string basicConsume(string queue, bool autoAck, Consumer callback);
        GetResponse basicGet(string queue, bool autoAck);
        void basicAck(long deliveryTag, bool multiple);
        void basicNack(long deliveryTag, bool multiple, bool requeue);
        void close();
        void abort();
        bool isOpen();
    }
}
