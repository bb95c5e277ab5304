/*
 * Represents a Matroska block: a variable-length track number, a 16-bit timecode, a flags byte and
 * the remaining bytes as frame data. BlockFlags supplies the named flag values. The byte
 * constructor reads these fields in that order, advancing an index through
 * Element.readVariableInteger and the Binary helpers. getInnerBytes writes them back in the same
 * order, but returns null instead of bytes when the flags equal one of the three lacing values.
 */
namespace valmebex.mitavik.matroska {
    
    
    public class Block : valmebex.mitavik.matroska.Element {
        
        /// <summary>
        /// Null until set. The parsing constructor leaves it null when no bytes follow the flags,
        /// and getInnerBytes then writes nothing after the flags.
        /// </summary>
        private byte[] _data;
        
        private byte _flags;
        
        /// <summary>
        /// Held as an int but read and written as 16 bits by the Binary helpers.
        /// </summary>
        private int _timecode;
        
        private long _trackNumber;
        
        /// <summary>
        /// Has an empty body; a call forces the static constructor, and with it Element's
        /// initialization, to run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public static void ensureInitialized() {
        }
        
        [IKVM.Attributes.LineNumberTable(51)]
        public virtual byte[] getData() {
            return _data;
        }
        
        [IKVM.Attributes.LineNumberTable(60)]
        public static byte[] getEbmlId() {
            // A new array each call, so callers may modify the result without affecting other
            // callers.
            return new byte[] {
                    161};
        }
        
        [IKVM.Attributes.LineNumberTable(69)]
        public virtual byte getFlags() {
            return _flags;
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    107,
                    130,
                    104})]
        public virtual void setTimecode(int value) {
            _timecode = value;
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    111,
                    66,
                    104})]
        public virtual void setData(byte[] value) {
            _data = value;
        }
        
        /// <summary>
        /// Leaves track number, timecode and flags at zero and data null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    132,
                    130,
                    105})]
        public Block() {
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    105,
                    162,
                    104})]
        public virtual void setTrackNumber(long value) {
            _trackNumber = value;
        }
        
        [IKVM.Attributes.LineNumberTable(115)]
        public virtual long getTrackNumber() {
            return _trackNumber;
        }
        
        [IKVM.Attributes.LineNumberTable(106)]
        public virtual int getTimecode() {
            return _timecode;
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    109,
                    97,
                    68,
                    104})]
        public virtual void setFlags(byte value) {
            _flags = value;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    137,
                    98,
                    105,
                    99,
                    104,
                    106,
                    104,
                    104,
                    111,
                    101,
                    111,
                    101,
                    106,
                    144})]
        public Block(byte[] bytes) : 
                this() {
            // The track number has variable length, so the position after it comes from the
            // IntegerHolder that readVariableInteger updates.
            int index = 0;
            valmebex.mitavik.IntegerHolder i = new valmebex.mitavik.IntegerHolder(index);
            long trackNumber = readVariableInteger(bytes, index, i);
            index = i.getValue();
            
            this.setTrackNumber(trackNumber);
            // The timecode takes the two bytes right after the track number. fromBytes16 gets no
            // IntegerHolder, so index is advanced by 2 by hand.
            this.setTimecode(valmebex.mitavik.Binary.fromBytes16(bytes, index, false));
            index += 2;
            
            // One flags byte follows the timecode. With a one-byte track number, that puts the
            // timecode at offsets 1 to 2, the flags at 3 and the data from 4.
            this.setFlags(((byte)(valmebex.mitavik.Binary.fromBytes8(bytes, index))));
            index++;
            
            // A block holding only the header leaves data null rather than an empty array.
            if ((index < bytes.Length)) {
                this.setData(valmebex.mitavik.BitAssistant.subArray(bytes, index));
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(78)]
        public override byte[] getId() {
            return getEbmlId();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    121,
                    162,
                    127,
                    15,
                    131,
                    103,
                    110,
                    115,
                    115,
                    105,
                    141})]
        protected internal override byte[] getInnerBytes() {
            // The flags byte is compared whole against each lacing value (1, 16 and 17), so only
            // exact matches return null. Values such as 8 from getInvisible or 0 from getNoLacing
            // are serialized.
            if ((((byte)(getFlags())) == BlockFlags.getEbmlLacing()) || 
                    (((byte)(getFlags())) == BlockFlags.getFixedSizeLacing()) || 
                    (((byte)(getFlags())) == BlockFlags.getXiphLacing())) {
                return null;
            }
            valmebex.ByteOutputStream stream = new valmebex.ByteOutputStream();
            // Fields are written in the same order the parsing constructor reads them.
            writeVariableInteger(getTrackNumber(), stream);
            stream.writeBuffer(valmebex.mitavik.Binary.toBytes16(getTimecode(), false));
            // The flags go through sbyte to int, which sign-extends: flags of 200 become -56
            // before toBytes8.
            stream.writeBuffer(valmebex.mitavik.Binary.toBytes8(((int)((sbyte)(getFlags())))));
            // Null data, as left by a header-only parse, adds nothing after the flags.
            if (getData() != null) {
                stream.writeBuffer(getData());
            }
            return stream.toArray();
        }
        
        [IKVM.Attributes.HideFromJavaAttribute()]
        static Block() {
            // Runs Element's initialization when Block is first used.
            valmebex.mitavik.matroska.Element.ensureInitialized();
        }
    }
    
    /// <summary>
    /// Named byte values for a block's flags. Block.getInnerBytes checks the three lacing values by
    /// equality, while getInvisible and getNoLacing are only exposed to callers.
    /// </summary>
    public class BlockFlags : java.lang.Object {
        
        private const byte __ebmlLacing = 17;
        
        private const byte __fixedSizeLacing = 16;
        
        private const byte __invisible = 8;
        
        private const byte __noLacing = 0;
        
        private const byte __xiphLacing = 1;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    140,
                    130,
                    105})]
        public BlockFlags() {
        }
        
        [IKVM.Attributes.LineNumberTable(19)]
        public static byte getEbmlLacing() {
            return __ebmlLacing;
        }
        
        [IKVM.Attributes.LineNumberTable(28)]
        public static byte getFixedSizeLacing() {
            return __fixedSizeLacing;
        }
        
        [IKVM.Attributes.LineNumberTable(37)]
        public static byte getInvisible() {
            return __invisible;
        }
        
        [IKVM.Attributes.LineNumberTable(46)]
        public static byte getNoLacing() {
            return __noLacing;
        }
        
        [IKVM.Attributes.LineNumberTable(55)]
        public static byte getXiphLacing() {
            return __xiphLacing;
        }
    }
}
