// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.LongString): an AMQP long string (server properties); toString gives the UTF-8 text.
namespace com.rabbitmq.client
{
    public interface LongString
    {
        long length();
        byte[] getBytes();
    }
}
