using valmebex.mitavik.matroska;

namespace valmebex.mitavik.matroska
{
    /// <summary>
    /// Seek index: a list of Seek entries written back to back in array order.
    /// </summary>
    public class SeekHead : Element
    {
        public static byte[] getEbmlId()
        {
            return new byte[] { (byte)0x11, (byte)0x4D, (byte)0x9B, (byte)0x74 };
        }

        private Seek[] _seeks;

        public virtual Seek[] getSeeks()
        {
            return _seeks;
        }

        public SeekHead()
        {
        }

        public virtual void setSeeks(Seek[] value)
        {
            _seeks = value;
        }

        public override byte[] getId()
        {
            return getEbmlId();
        }

        protected internal override byte[] getInnerBytes()
        {
            var byteBuilder = new ByteOutputStream();
            // With no seeks, the element is written with an empty body.
            if ((getSeeks() != null))
            {
                foreach (var item in getSeeks())
                {
                    byteBuilder.writeBuffer(item.getBytes());
                }

            }

            return byteBuilder.toArray();
        }

        public SeekHead(byte[] bytes)
            : this()
        {
            var seeks = new java.util.ArrayList();
            for (int i = 0; (i < ArrayExtensions.getLength(bytes)); )
            {
                var id_passByRefLength = new IntegerHolder(i);
                var id = readId(bytes, i, id_passByRefLength);
                i = id_passByRefLength.getValue();
                var value_passByRefLength = new IntegerHolder(i);
                var value = readValue(bytes, i, value_passByRefLength);
                i = value_passByRefLength.getValue();

                if (compare(id, Seek.getEbmlId()))
                {
                    // note that in Matroska documentation the seek element
                    // is singular (by not ending in "s"). in theory though,
                    // we could have multiple sequential entries of those elements,
                    // which would safely be interpreted as a list of Seek objects.
                    seeks.add(new Seek(value));
                }
                else
                {
                    // Unknown children are logged and dropped, so they are lost when this element
                    // is written again.
                    Log.warn(((string)"Unrecognized ID in MatroskaSeekHead: " + BitAssistant.getHexString(id)));
                }
            }

            // saves time, but means that when toBytes is called the result will be
            // slightly different then the original buffer.
            if ((ArrayListExtensions.getCount(seeks) > 0))
            {
                // This is only set when at least one Seek was read, so an index without entries
                // leaves getSeeks null rather than an empty array.
                setSeeks((Seek[])seeks.toArray(new Seek[] { }));
            }
        }
    }
}
