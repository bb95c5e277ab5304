// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.Connection).
namespace com.rabbitmq.client
{
    public interface Connection
    {
        Channel createChannel();
        void close();
        void abort();
        bool isOpen();
        void addShutdownListener(ShutdownListener listener);
        void removeShutdownListener(ShutdownListener listener);
        global::java.util.Map getServerProperties();
    }
}
