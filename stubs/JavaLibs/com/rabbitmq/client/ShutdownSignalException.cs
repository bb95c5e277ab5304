// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.ShutdownSignalException): a connection or channel was shut down.
namespace com.rabbitmq.client
{
    public class ShutdownSignalException : global::java.lang.RuntimeException
    {
        private readonly bool hardError;
        private readonly bool initiatedByApplication;

        public ShutdownSignalException(bool hardError, bool initiatedByApplication, string message, System.Exception cause = null)
            : base(message, cause)
        {
            this.hardError = hardError;
            this.initiatedByApplication = initiatedByApplication;
        }

        public virtual bool isHardError() => hardError;
        public virtual bool isInitiatedByApplication() => initiatedByApplication;

        internal static ShutdownSignalException From(global::RabbitMQ.Client.ShutdownEventArgs args, bool hardError)
        {
            string text = args == null ? "clean connection shutdown" : "clean connection shutdown; protocol method: #method<connection.close>(reply-code=" + args.ReplyCode + ", reply-text=" + args.ReplyText + ")";
            return new ShutdownSignalException(hardError, args != null && args.Initiator == global::RabbitMQ.Client.ShutdownInitiator.Application, text);
        }
    }
}
