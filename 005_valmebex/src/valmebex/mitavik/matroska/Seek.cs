/*
 * Holds one seek entry as two unsigned integers, a seek ID and a seek position, and converts it
 * between a child-element byte buffer and properties. The byte constructor walks the buffer one
 * child at a time with readId and readValue, stores the children it recognizes and logs the rest.
 * getInnerBytes writes both children back in a fixed order.
 */
using valmebex.mitavik.matroska;

namespace valmebex.mitavik.matroska
{
    public class Seek : Element
    {
        static Seek()
        {
            // The two child IDs are built once here, before any instance exists, because both
            // parsing and serialization compare against or write them.
            _seekIdId = new byte[] { (byte)0x53, (byte)0xAB };
            _seekPositionId = new byte[] { (byte)0x53, (byte)0xAC };
        }

        public static byte[] getEbmlId()
        {
            return new byte[] { (byte)0x4D, (byte)0xBB };
        }

        private long _seekId;
        private static byte[] _seekIdId;
        private long _seekPosition;
        private static byte[] _seekPositionId;

        public virtual long getSeekId()
        {
            return _seekId;
        }

        public virtual long getSeekPosition()
        {
            return _seekPosition;
        }

        public Seek()
        {
        }

        public virtual void setSeekId(long value)
        {
            _seekId = value;
        }

        public virtual void setSeekPosition(long value)
        {
            _seekPosition = value;
        }

        public override byte[] getId()
        {
            return getEbmlId();
        }

        protected internal override byte[] getInnerBytes()
        {
            var byteBuilder = new ByteOutputStream();
            // Both children are always written, including a value left at zero, so a Seek parsed
            // without one of them gains it on output.
            writeUnsignedInteger(getSeekId(), _seekIdId, byteBuilder);
            writeUnsignedInteger(getSeekPosition(), _seekPositionId, byteBuilder);
            return byteBuilder.toArray();
        }

        public Seek(byte[] bytes)
            : this()
        {
            // i only advances through the holders that readId and readValue update, each step
            // moving past one child's ID and then its value.
            for (int i = 0; (i < ArrayExtensions.getLength(bytes)); )
            {
                var id_passByRefLength = new IntegerHolder(i);
                var id = readId(bytes, i, id_passByRefLength);
                i = id_passByRefLength.getValue();
                var value_passByRefLength = new IntegerHolder(i);
                var value = readValue(bytes, i, value_passByRefLength);
                i = value_passByRefLength.getValue();

                // If a child ID repeats, the later value overwrites the earlier one.
                if (compare(id, _seekIdId))
                {
                    setSeekId(readUnsignedInteger(value));
                }
                else if (compare(id, _seekPositionId))
                {
                    setSeekPosition(readUnsignedInteger(value));
                }
                else
                {
                    Log.warn(((string)"Unrecognized ID in MatroskaSeek: " + BitAssistant.getHexString(id)));
                }
            }
        }
    }
}
