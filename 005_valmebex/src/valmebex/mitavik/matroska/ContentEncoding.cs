/*
 * Parses and serializes a content-encoding element: three unsigned numbers for order, scope and
 * type, plus an optional nested ContentCompression. The byte constructor reads each child by ID.
 * It hands the compression child's value bytes to ContentCompression's own constructor, so parsing
 * recurses one level. getInnerBytes writes each number only when it differs from its default or
 * defaults are requested. It then appends what the nested element's getBytes returns.
 */
using valmebex.mitavik;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.matroska
{
    public class ContentEncoding : Element
    {

        #region Fields

        private static byte[] _contentEncodingOrderId;
        private static byte[] _contentEncodingScopeId;
        private static byte[] _contentEncodingTypeId;
        
        private ContentCompression _contentCompression;
        /// <summary>
        /// Order and type start at 0, which equals their defaults, so neither is written until it
        /// is set to something else.
        /// </summary>
        private long _contentEncodingOrder;
        /// <summary>
        /// The initializer calls the static default getter, so scope starts at 1 under both
        /// constructors, before any child is parsed.
        /// </summary>
        private long _contentEncodingScope = getDefaultContentEncodingScope();
        private long _contentEncodingType;

        #endregion

        #region Properties

        public virtual void setContentEncodingOrder(
            long value)
        {
            _contentEncodingOrder = value;
        }

        public virtual void setContentEncodingScope(
            long value)
        {
            _contentEncodingScope = value;
        }

        public virtual void setContentEncodingType(
            long value)
        {
            _contentEncodingType = value;
        }

        public virtual void setContentCompression(
            ContentCompression value)
        {
            _contentCompression = value;
        }

        #endregion

        #region Methods

        public static byte[] getEbmlId()
        {
            return new byte[] { 0x62, 0x40 };
        }

        public virtual long getContentEncodingOrder()
        {
            return _contentEncodingOrder;
        }

        public static long getDefaultContentEncodingOrder()
        {
            return 0;
        }

        public virtual long getContentEncodingScope()
        {
            return _contentEncodingScope;
        }

        public static long getDefaultContentEncodingScope()
        {
            return 1;
        }

        public virtual long getContentEncodingType()
        {
            return _contentEncodingType;
        }

        public static long getDefaultContentEncodingType()
        {
            return 0;
        }

        /// <summary>
        /// Null when no compression child was parsed or set, in which case getInnerBytes writes
        /// none.
        /// </summary>
        public virtual ContentCompression getContentCompression()
        {
            return _contentCompression;
        }

        public ContentEncoding()
        {
        }

        /// <summary>
        /// Child elements may come in any order, and unknown IDs are logged and skipped. An absent
        /// numeric element leaves its field at that field's default.
        /// </summary>
        public ContentEncoding(
            byte[] bytes) : this()
        {
            var i = 0;
            // Each pass moves i past one whole child, using the offsets returned through the two
            // holders.
            while (i < ArrayExtensions.getLength(bytes))
            {
                var idOffset = new IntegerHolder(i);
                var id = readId(bytes, i, idOffset);
                i = idOffset.getValue();
                var valueOffset = new IntegerHolder(i);
                var value = readValue(bytes, i, valueOffset);
                i = valueOffset.getValue();

                // A repeated child replaces the value set by an earlier one.
                if (compare(id, _contentEncodingOrderId))
                {
                    setContentEncodingOrder(readUnsignedInteger(value));
                }
                else if (compare(id, _contentEncodingScopeId))
                {
                    setContentEncodingScope(readUnsignedInteger(value));
                }
                else if (compare(id, _contentEncodingTypeId))
                {
                    setContentEncodingType(readUnsignedInteger(value));
                }
                else if (compare(id, ContentCompression.getEbmlId()))
                {
                    // The nested value is parsed right away, and a second compression child
                    // replaces the first ContentCompression.
                    setContentCompression(new ContentCompression(value));
                }
                else
                {
                    Log.warn("Unrecognized ID in MatroskaContentEncoding: " + BitAssistant.getHexString(id));
                }
            }
        }

        public override byte[] getId()
        {
            return getEbmlId();
        }

        protected internal override byte[] getInnerBytes()
        {
            var stream = new ByteOutputStream();

            // With getWriteDefaultValues false, order 0 is skipped and order 1 is written. With it
            // true, all three numbers are written.
            if (getWriteDefaultValues() || getContentEncodingOrder() != getDefaultContentEncodingOrder())
            {
                writeUnsignedInteger(getContentEncodingOrder(), _contentEncodingOrderId, stream);
            }
            // Scope's default is 1, and the field starts at 1. An encoding whose scope was never
            // set or read therefore writes no scope element.
            if (getWriteDefaultValues() || getContentEncodingScope() != getDefaultContentEncodingScope())
            {
                writeUnsignedInteger(getContentEncodingScope(), _contentEncodingScopeId, stream);
            }
            if (getWriteDefaultValues() || getContentEncodingType() != getDefaultContentEncodingType())
            {
                writeUnsignedInteger(getContentEncodingType(), _contentEncodingTypeId, stream);
            }

            // The nested element is written last, after the numbers, whatever position it had on
            // input.
            if (getContentCompression() != null)
            {
                stream.writeBuffer(getContentCompression().getBytes());
            }

            return stream.toArray();
        }

        #endregion

        #region Static Constructor

        /// <summary>
        /// The static constructor fills the child IDs once, before any instance reads or writes
        /// them.
        /// </summary>
        static ContentEncoding()
        {
            _contentEncodingOrderId = new byte[] { 0x50, 0x31 };
            _contentEncodingScopeId = new byte[] { 0x50, 0x32 };
            _contentEncodingTypeId = new byte[] { 0x50, 0x33 };
        }

        #endregion

    }
}
