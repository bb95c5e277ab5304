// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.impl.LongStringHelper's byte-array long string).
namespace com.rabbitmq.client
{
    internal sealed class ByteLongString : global::java.lang.Object, LongString
    {
        private readonly byte[] bytes;

        internal ByteLongString(byte[] bytes) { this.bytes = bytes ?? new byte[0]; }

        public long length() => bytes.Length;
        public byte[] getBytes() => bytes;
        public override string toString() => System.Text.Encoding.UTF8.GetString(bytes);
        public override bool equals(object obj) => obj is ByteLongString o && System.Linq.Enumerable.SequenceEqual(o.bytes, bytes);
        public override int hashCode() => toString().GetHashCode();
    }
}
