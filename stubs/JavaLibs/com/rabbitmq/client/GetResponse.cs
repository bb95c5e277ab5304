// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.GetResponse): a message fetched with basicGet.
namespace com.rabbitmq.client
{
    public class GetResponse : global::java.lang.Object
    {
        private readonly Envelope envelope;
        private readonly byte[] body;
        private readonly int messageCount;

        public GetResponse(Envelope envelope, byte[] body, int messageCount)
        {
            this.envelope = envelope;
            this.body = body;
            this.messageCount = messageCount;
        }

        public virtual Envelope getEnvelope() => envelope;
        public virtual byte[] getBody() => body;
        public virtual int getMessageCount() => messageCount;
    }
}
