// Stand-in for the RabbitMQ Java client's connection, over RabbitMQ.Client's IConnection.
namespace com.rabbitmq.client
{
    internal sealed class AmqpConnection : global::java.lang.Object, Connection
    {
        private readonly global::RabbitMQ.Client.IConnection connection;
        private readonly System.Collections.Generic.List<ShutdownListener> listeners = new System.Collections.Generic.List<ShutdownListener>();

        internal AmqpConnection(global::RabbitMQ.Client.IConnection connection)
        {
            this.connection = connection;
            connection.ConnectionShutdown += (s, e) =>
            {
                ShutdownListener[] current;
                lock (listeners) current = listeners.ToArray();
                var sig = ShutdownSignalException.From(e, true);
                foreach (var l in current) l.shutdownCompleted(sig);
            };
        }

        public Channel createChannel()
        {
            try
            {
                return new AmqpChannel(connection.CreateModel());
            }
            catch (global::RabbitMQ.Client.Exceptions.AlreadyClosedException ex)
            {
                throw new AlreadyClosedException(ex.Message, ex);
            }
        }

        public void close()
        {
            try { connection.Close(); }
            catch (global::RabbitMQ.Client.Exceptions.AlreadyClosedException ex) { throw new AlreadyClosedException(ex.Message, ex); }
        }

        public void abort() => connection.Abort();

        public bool isOpen() => connection.IsOpen;

        public void addShutdownListener(ShutdownListener listener)
        {
            lock (listeners) listeners.Add(listener);
        }

        public void removeShutdownListener(ShutdownListener listener)
        {
            lock (listeners) listeners.Remove(listener);
        }

        /// <summary>The broker's properties; text values (byte arrays on the wire) come as LongString.</summary>
        public global::java.util.Map getServerProperties()
        {
            var map = new global::java.util.HashMap();
            if (connection.ServerProperties != null)
            {
                foreach (var kv in connection.ServerProperties)
                    map.put(kv.Key, kv.Value is byte[] b ? new ByteLongString(b) : kv.Value);
            }
            return map;
        }
    }
}
