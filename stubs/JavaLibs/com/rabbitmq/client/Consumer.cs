// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.Consumer): what basicConsume delivers to.
namespace com.rabbitmq.client
{
    public interface Consumer
    {
        void handleConsumeOk(string consumerTag);
        void handleCancel(string consumerTag);
        void handleShutdownSignal(string consumerTag, ShutdownSignalException sig);
        void handleDelivery(string consumerTag, Envelope envelope, byte[] body);
    }
}
