/*
 * Holds video track settings (pixel size, four crop edges, display size and display unit) and
 * converts them to and from a sequence of EBML child elements. The byte-array constructor walks
 * the buffer child by child, matches each ID against the static ID table and calls the matching
 * setter. getInnerBytes writes the same children back using that table. Crop edges and unit
 * default to zero and are written only when they differ from that default, unless the base class
 * asks for defaults. The display size is nullable and, when defaults are written, is filled in
 * from the pixel size.
 */
using ikvm.runtime;
using java.lang;
namespace valmebex.mitavik.matroska
{
    public class Video : Element
    {
        /// <summary>
        /// Display width and height start with no value, and the crops and unit get their static
        /// defaults; pixel width and height are left at 0.
        /// </summary>
        public Video()
        {
            this._displayHeight = new NullableLong();
            this._displayWidth = new NullableLong();
            setPixelCropBottom(getDefaultPixelCropBottom());
            setPixelCropTop(getDefaultPixelCropTop());
            setPixelCropLeft(getDefaultPixelCropLeft());
            setPixelCropRight(getDefaultPixelCropRight());
            setDisplayUnit(getDefaultDisplayUnit());
        }

        public Video(byte[] bytes)
            : this()
        {
            // readId and readValue each report the offset after what they consumed through an
            // IntegerHolder, and that offset becomes i; an empty array skips the loop and keeps
            // the defaults.
            int i = 0;
            while (i < ArrayExtensions.getLength(bytes))
            {
                IntegerHolder integerHolder = new IntegerHolder(i);
                byte[] id = Element.readId(bytes, i, integerHolder);
                i = integerHolder.getValue();
                IntegerHolder valueHolder = new IntegerHolder(i);
                byte[] data = Element.readValue(bytes, i, valueHolder);
                i = valueHolder.getValue();
                // Each match simply calls a setter, so a repeated ID overwrites the earlier value.
                if (Element.compare(id, _pixelWidthId))
                {
                    setPixelWidth(Element.readUnsignedInteger(data));
                }
                else if (Element.compare(id, _pixelHeightId))
                {
                    setPixelHeight(Element.readUnsignedInteger(data));
                }
                else if (Element.compare(id, _pixelCropBottomId))
                {
                    setPixelCropBottom(Element.readUnsignedInteger(data));
                }
                else if (Element.compare(id, _pixelCropTopId))
                {
                    setPixelCropTop(Element.readUnsignedInteger(data));
                }
                else if (Element.compare(id, _pixelCropLeftId))
                {
                    setPixelCropLeft(Element.readUnsignedInteger(data));
                }
                else if (Element.compare(id, _pixelCropRightId))
                {
                    setPixelCropRight(Element.readUnsignedInteger(data));
                }
                else if (Element.compare(id, _displayWidthId))
                {
                    // Wrapping in NullableLong marks the width as explicitly present, which
                    // getInnerBytes checks with getHasValue.
                    setDisplayWidth(new NullableLong(Element.readUnsignedInteger(data)));
                }
                else if (Element.compare(id, _displayHeightId))
                {
                    setDisplayHeight(new NullableLong(Element.readUnsignedInteger(data)));
                }
                else if (Element.compare(id, _displayUnitId))
                {
                    setDisplayUnit(Element.readUnsignedInteger(data));
                }
                else
                {
                    // readValue has already consumed this child's bytes, so an unknown ID is
                    // skipped with a warning and parsing continues.
                    Log.warn(StringExtensions.concat("Unrecognized ID in MatroskaVideo: ", BitAssistant.getHexString(id)));
                }
            }
        }

        public virtual long getPixelWidth()
        {
            return this._pixelWidth;
        }

        public virtual long getPixelHeight()
        {
            return this._pixelHeight;
        }

        public virtual long getPixelCropBottom()
        {
            return this._pixelCropBottom;
        }

        /// <summary>
        /// getInnerBytes compares against this default, so a zero crop is left out unless defaults
        /// are written.
        /// </summary>
        public static long getDefaultPixelCropBottom()
        {
            return (long)0L;
        }

        public virtual long getPixelCropTop()
        {
            return this._pixelCropTop;
        }

        public static long getDefaultPixelCropTop()
        {
            return (long)0L;
        }

        public virtual long getPixelCropLeft()
        {
            return this._pixelCropLeft;
        }

        public static long getDefaultPixelCropLeft()
        {
            return (long)0L;
        }

        public virtual long getPixelCropRight()
        {
            return this._pixelCropRight;
        }

        public static long getDefaultPixelCropRight()
        {
            return (long)0L;
        }

        public virtual NullableLong getDisplayWidth()
        {
            return this._displayWidth;
        }

        public virtual void setDisplayWidth(NullableLong value)
        {
            this._displayWidth = value;
        }

        public virtual NullableLong getDisplayHeight()
        {
            return this._displayHeight;
        }

        public virtual void setDisplayHeight(NullableLong value)
        {
            this._displayHeight = value;
        }

        public virtual long getDisplayUnit()
        {
            return this._displayUnit;
        }

        /// <summary>
        /// Zero matches VideoDisplayUnit.getPixels.
        /// </summary>
        public static long getDefaultDisplayUnit()
        {
            return (long)0L;
        }

        public virtual void setPixelCropBottom(long value)
        {
            this._pixelCropBottom = value;
        }

        public virtual void setPixelCropTop(long value)
        {
            this._pixelCropTop = value;
        }

        public virtual void setPixelCropLeft(long value)
        {
            this._pixelCropLeft = value;
        }

        public virtual void setPixelCropRight(long value)
        {
            this._pixelCropRight = value;
        }

        public virtual void setPixelWidth(long value)
        {
            this._pixelWidth = value;
        }

        public virtual void setPixelHeight(long value)
        {
            this._pixelHeight = value;
        }

        public virtual void setDisplayUnit(long value)
        {
            this._displayUnit = value;
        }

        /// <summary>
        /// Delegates to getEbmlId, which builds a new array on every call.
        /// </summary>
        public override byte[] getId()
        {
            return getEbmlId();
        }

        /// <summary>
        /// Called through the base class to produce this element's body; child order here is pixel
        /// size, crops, display size, unit.
        /// </summary>
        protected internal override byte[] getInnerBytes()
        {
            ByteOutputStream buffer = new ByteOutputStream();
            // Pixel width and height have no default check and are written even when 0.
            base.writeUnsignedInteger(getPixelWidth(), _pixelWidthId, buffer);
            base.writeUnsignedInteger(getPixelHeight(), _pixelHeightId, buffer);
            // Example: with defaults off, a bottom crop of 0 is skipped and a bottom crop of 8 is
            // written.
            if (base.getWriteDefaultValues() || getPixelCropBottom() != getDefaultPixelCropBottom())
            {
                base.writeUnsignedInteger(getPixelCropBottom(), _pixelCropBottomId, buffer);
            }
            if (base.getWriteDefaultValues() || getPixelCropTop() != getDefaultPixelCropTop())
            {
                base.writeUnsignedInteger(getPixelCropTop(), _pixelCropTopId, buffer);
            }
            if (base.getWriteDefaultValues() || getPixelCropLeft() != getDefaultPixelCropLeft())
            {
                base.writeUnsignedInteger(getPixelCropLeft(), _pixelCropLeftId, buffer);
            }
            if (base.getWriteDefaultValues() || getPixelCropRight() != getDefaultPixelCropRight())
            {
                base.writeUnsignedInteger(getPixelCropRight(), _pixelCropRightId, buffer);
            }
            // A display width is written when it has a value, or when defaults are written.
            if (base.getWriteDefaultValues() || getDisplayWidth().getHasValue())
            {
                // Example: defaults on, no display width, pixel width 1280, so display width is
                // set to 1280. The setter call means the object keeps that value after this method
                // returns.
                if (base.getWriteDefaultValues() && !getDisplayWidth().getHasValue())
                {
                    setDisplayWidth(new NullableLong(getPixelWidth()));
                }
                base.writeUnsignedInteger(getDisplayWidth().getValue(), _displayWidthId, buffer);
            }
            if (base.getWriteDefaultValues() || getDisplayHeight().getHasValue())
            {
                if (base.getWriteDefaultValues() && !getDisplayHeight().getHasValue())
                {
                    setDisplayHeight(new NullableLong(getPixelHeight()));
                }
                base.writeUnsignedInteger(getDisplayHeight().getValue(), _displayHeightId, buffer);
            }
            if (base.getWriteDefaultValues() || getDisplayUnit() != getDefaultDisplayUnit())
            {
                base.writeUnsignedInteger(getDisplayUnit(), _displayUnitId, buffer);
            }
            return buffer.toArray();
        }

        /// <summary>
        /// Reading and writing both use these arrays, so changing an ID here changes both
        /// directions.
        /// </summary>
        static Video()
        {
            _pixelWidthId = new byte[] { unchecked((byte)(-80)) };
            _pixelHeightId = new byte[] { unchecked((byte)(-70)) };
            _pixelCropBottomId = new byte[] { 84, unchecked((byte)(-86)) };
            _pixelCropTopId = new byte[] { 84, unchecked((byte)(-69)) };
            _pixelCropLeftId = new byte[] { 84, unchecked((byte)(-52)) };
            _pixelCropRightId = new byte[] { 84, unchecked((byte)(-35)) };
            _displayWidthId = new byte[] { 84, unchecked((byte)(-80)) };
            _displayHeightId = new byte[] { 84, unchecked((byte)(-70)) };
            _displayUnitId = new byte[] { 84, unchecked((byte)(-78)) };
        }

        /// <summary>
        /// A fresh array per call means a caller that alters the result cannot affect later calls.
        /// </summary>
        public static byte[] getEbmlId()
        {
            return new byte[] { unchecked((byte)(-32)) };
        }

        private static byte[] _displayUnitId;
        private static byte[] _displayHeightId;
        private static byte[] _displayWidthId;
        private static byte[] _pixelCropRightId;
        private static byte[] _pixelCropLeftId;
        private static byte[] _pixelCropTopId;
        private static byte[] _pixelCropBottomId;
        private static byte[] _pixelHeightId;
        private static byte[] _pixelWidthId;
        private long _pixelWidth;
        private long _pixelHeight;
        private long _pixelCropBottom;
        private long _pixelCropTop;
        private long _pixelCropLeft;
        private long _pixelCropRight;
        private long _displayUnit;
        /// <summary>
        /// Display size fields use NullableLong, so an absent value can be told apart from 0.
        /// </summary>
        private NullableLong _displayHeight;
        private NullableLong _displayWidth;
    }

}
