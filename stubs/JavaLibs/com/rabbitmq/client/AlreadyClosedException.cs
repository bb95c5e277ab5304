// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.AlreadyClosedException): an operation on a closed connection or channel.
namespace com.rabbitmq.client
{
    public class AlreadyClosedException : ShutdownSignalException
    {
        public AlreadyClosedException(string message, System.Exception cause = null) : base(false, false, message, cause)
        {
        }
    }
}
