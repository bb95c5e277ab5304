/*
 * Parses and serializes a compression element made of an unsigned algorithm code and an optional
 * block of settings bytes. The byte constructor dispatches each child by ID. getInnerBytes writes
 * the algorithm only when it differs from the default or defaults are requested, followed by the
 * settings if present.
 */
using valmebex.mitavik;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.matroska
{
    public class ContentCompression : Element
    {

        #region Fields
        
        private static byte[] _contentCompAlgoId;
        private static byte[] _contentCompSettingsId;
        
        /// <summary>
        /// Starts at 0, equal to getDefaultContentCompAlgo, so an algorithm that was never parsed
        /// is normally left out of the output.
        /// </summary>
        private long _contentCompAlgo;
        /// <summary>
        /// Null means no settings child. A parsed value is stored as the value bytes handed back by
        /// readValue.
        /// </summary>
        private byte[] _contentCompSettings;

        #endregion

        #region Properties
        
        public virtual void setContentCompAlgo(
            long value)
        {
            _contentCompAlgo = value;
        }

        public virtual void setContentCompSettings(
            byte[] value)
        {
            _contentCompSettings = value;
        }

        #endregion

        #region Methods
        
        public static byte[] getEbmlId()
        {
            return new byte[] { 0x50, 0x34 };
        }

        public virtual long getContentCompAlgo()
        {
            return _contentCompAlgo;
        }

        public static long getDefaultContentCompAlgo()
        {
            return 0;
        }

        public virtual byte[] getContentCompSettings()
        {
            return _contentCompSettings;
        }

        public ContentCompression()
        {
        }

        public ContentCompression(
            byte[] bytes) : this()
        {
            var i = 0;
            // Each pass reads one child ID and value. A repeated child overwrites the earlier
            // setting, and unknown IDs are logged and skipped.
            while (i < ArrayExtensions.getLength(bytes))
            {
                var idOffset = new IntegerHolder(i);
                var id = readId(bytes, i, idOffset);
                i = idOffset.getValue();
                var valueOffset = new IntegerHolder(i);
                var value = readValue(bytes, i, valueOffset);
                i = valueOffset.getValue();

                if (compare(id, _contentCompAlgoId))
                {
                    // The code is stored as read, with no check against the codes listed in
                    // ContentCompAlgo.
                    setContentCompAlgo(readUnsignedInteger(value));
                }
                else if (compare(id, _contentCompSettingsId))
                {
                    setContentCompSettings(value);
                }
                else
                {
                    Log.warn("Unrecognized ID in MatroskaContentCompression: " + BitAssistant.getHexString(id));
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

            // Example: algorithm 0 with getWriteDefaultValues false writes nothing here, while
            // algorithm 3 is always written.
            if (getWriteDefaultValues() || getContentCompAlgo() != getDefaultContentCompAlgo())
            {
                writeUnsignedInteger(getContentCompAlgo(), _contentCompAlgoId, stream);
            }
            if (getContentCompSettings() != null)
            {
                write(getContentCompSettings(), _contentCompSettingsId, stream);
            }

            return stream.toArray();
        }

        #endregion

        #region Static Constructor

        static ContentCompression()
        {
            _contentCompAlgoId = new byte[] { 0x42, 0x54 };
            _contentCompSettingsId = new byte[] { 0x42, 0x55 };
        }

        #endregion

    }
}
