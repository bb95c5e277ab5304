// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.QueueingConsumer): deliveries are queued and taken with nextDelivery,
// which blocks; a cancel or shutdown makes it throw ConsumerCancelledException / ShutdownSignalException.
namespace com.rabbitmq.client
{
    public class QueueingConsumer : global::java.lang.Object, Consumer
    {
        private readonly Channel channel;
        private readonly System.Collections.Concurrent.BlockingCollection<object> queue = new System.Collections.Concurrent.BlockingCollection<object>();
        private volatile object terminal;

        public QueueingConsumer(Channel channel)
        {
            this.channel = channel;
        }

        public virtual Channel getChannel() => channel;

        public virtual void handleConsumeOk(string consumerTag) { }

        public virtual void handleCancel(string consumerTag)
        {
            terminal = new ConsumerCancelledException();
            queue.Add(terminal);
        }

        public virtual void handleShutdownSignal(string consumerTag, ShutdownSignalException sig)
        {
            terminal = sig;
            queue.Add(terminal);
        }

        public virtual void handleDelivery(string consumerTag, Envelope envelope, byte[] body)
        {
            queue.Add(new Delivery(envelope, body));
        }

        /// <summary>Waits for the next message.</summary>
        public virtual Delivery nextDelivery()
        {
            object item = queue.Take();
            if (item is Delivery d) return d;
            queue.Add(item);
            throw (System.Exception)item;
        }

        /// <summary>Waits at most timeout milliseconds; null when none came.</summary>
        public virtual Delivery nextDelivery(long timeout)
        {
            object item;
            if (!queue.TryTake(out item, (int)System.Math.Min(timeout, int.MaxValue))) return null;
            if (item is Delivery d) return d;
            queue.Add(item);
            throw (System.Exception)item;
        }

        public sealed class Delivery : global::java.lang.Object
        {
            private readonly Envelope envelope;
            private readonly byte[] body;

            public Delivery(Envelope envelope, byte[] body)
            {
                this.envelope = envelope;
                this.body = body;
            }

            public Envelope getEnvelope() => envelope;
            public byte[] getBody() => body;
        }
    }
}
