// Stand-in for the Java class library as IKVM exposes it to .NET: java.nio.ByteBuffer (a heap buffer over a byte
// array with a position, limit and byte order; big-endian unless order() says otherwise).
namespace java.nio
{
    public class ByteBuffer : java.lang.Object
    {
        private readonly byte[] hb;
        private readonly int offset;
        private readonly int cap;
        private int pos;
        private int lim;
        private bool bigEndian = true;

        private ByteBuffer(byte[] hb, int offset, int capacity, int position, int limit)
        {
            this.hb = hb;
            this.offset = offset;
            this.cap = capacity;
            this.pos = position;
            this.lim = limit;
        }

        public static ByteBuffer allocate(int capacity)
        {
            if (capacity < 0)
            {
                throw new java.lang.IllegalArgumentException();
            }
            return new ByteBuffer(new byte[capacity], 0, capacity, 0, capacity);
        }

        public static ByteBuffer wrap(byte[] array) => wrap(array, 0, array.Length);

        public static ByteBuffer wrap(byte[] array, int offset, int length)
        {
            if (offset < 0 || length < 0 || offset + length > array.Length)
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            return new ByteBuffer(array, 0, array.Length, offset, offset + length);
        }

        public byte[] array() => hb;

        public int arrayOffset() => offset;

        public int position() => pos;

        public int limit() => lim;

        public int capacity() => cap;

        public int remaining() => lim - pos;

        public bool hasRemaining() => pos < lim;

        public ByteOrder order() => bigEndian ? ByteOrder.BIG_ENDIAN : ByteOrder.LITTLE_ENDIAN;

        public ByteBuffer order(ByteOrder bo)
        {
            bigEndian = bo == ByteOrder.BIG_ENDIAN;
            return this;
        }

        private int next(int count)
        {
            if (lim - pos < count)
            {
                throw new BufferUnderflowException();
            }
            int p = pos;
            pos += count;
            return offset + p;
        }

        private int nextPut(int count)
        {
            if (lim - pos < count)
            {
                throw new BufferOverflowException();
            }
            int p = pos;
            pos += count;
            return offset + p;
        }

        private long read(int count)
        {
            int p = next(count);
            long v = 0;
            for (int i = 0; i < count; i++)
            {
                int b = hb[p + (bigEndian ? i : count - 1 - i)];
                v = (v << 8) | (long)b;
            }
            return v;
        }

        private ByteBuffer write(long v, int count)
        {
            int p = nextPut(count);
            for (int i = 0; i < count; i++)
            {
                int shift = 8 * (bigEndian ? count - 1 - i : i);
                hb[p + i] = (byte)(v >> shift);
            }
            return this;
        }

        public byte get() => hb[next(1)];

        public ByteBuffer put(byte b) => write(b, 1);

        public short getShort() => (short)read(2);

        public ByteBuffer putShort(short value) => write(value, 2);

        public int getInt() => (int)read(4);

        public ByteBuffer putInt(int value) => write(value, 4);

        public long getLong() => read(8);

        public ByteBuffer putLong(long value) => write(value, 8);

        public float getFloat() => global::System.BitConverter.ToSingle(global::System.BitConverter.GetBytes(getInt()), 0);

        public ByteBuffer putFloat(float value) => putInt(global::System.BitConverter.ToInt32(global::System.BitConverter.GetBytes(value), 0));

        public double getDouble() => global::System.BitConverter.Int64BitsToDouble(getLong());

        public ByteBuffer putDouble(double value) => putLong(global::System.BitConverter.DoubleToInt64Bits(value));
    }
}
