// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.ShutdownListener).
namespace com.rabbitmq.client
{
    public interface ShutdownListener : global::java.util.EventListener
    {
        void shutdownCompleted(ShutdownSignalException cause);
    }
}
