/*
 * Builds and parses the channel-open message, which carries a channel type, a priority, a
 * reliability parameter, a label and a subprotocol. The constructors fix the message type at 3,
 * the priority at 256 and the reliability parameter at 0. The setters are private, so none of
 * these fields can change after construction. The static getBytes writes a 12-byte header followed
 * by the UTF-8 label and subprotocol. parseBytes reads that same layout back by offset and returns
 * null on any exception.
 */
namespace valmebex.mitavik {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    internal class ReliableRtcDcepDataChannelOpen : ReliableRtcDcepMessage {
        
        /// <summary>
        /// Written as a 16-bit field at offset 2; the constructor's 256 equals
        /// ReliableChannelPriority._normal.
        /// </summary>
        private int _channelPriority;
        
        private ReliableChannelType _channelType;
        
        private string _label;
        
        /// <summary>
        /// Held as a long but written with Binary.toBytes32 into the span parseBytes treats as
        /// offsets 4 to 7.
        /// </summary>
        private long _reliabilityParameter;
        
        private string _subProtocol;
        
        /// <summary>
        /// An empty label and subprotocol encode as the bare 12-byte header, with both length
        /// fields zero.
        /// </summary>
        [LineNumberTable(new byte[] {
                159, 127, 162, 116})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReliableRtcDcepDataChannelOpen(ReliableChannelType requestedChannelType) : 
                this(requestedChannelType, "", "") {
        }
        
        /// <summary>
        /// Every field is set here, and only here, through the private setters; callers choose only
        /// the type, label and subprotocol.
        /// </summary>
        [LineNumberTable(new byte[] {
                159, 126, 162, 105, 104, 104, 104, 104, 108, 107})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReliableRtcDcepDataChannelOpen(ReliableChannelType requestedChannelType, string channelLabel, string subprotocol) {
            setChannelType(requestedChannelType);
            setSubProtocol(subprotocol);
            setMessageType(3);
            setLabel(channelLabel);
            setChannelPriority(256);
            setReliabilityParameter(((long)(0)));
        }
        
        [LineNumberTable(26)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] getBytes() {
            return getBytes(this);
        }
        
        [LineNumberTable(34)]
        public virtual ReliableChannelType getChannelType() {
            return _channelType;
        }
        
        [LineNumberTable(46)]
        public virtual string getSubProtocol() {
            return _subProtocol;
        }
        
        [LineNumberTable(38)]
        public virtual string getLabel() {
            return _label;
        }
        
        [LineNumberTable(new byte[] {
                159, 130, 162, 110, 105, 106, 107, 159, 20, 99})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableRtcDcepDataChannelOpen parseBytes(DataBuffer buffer) {
            try {
                // Offset 1 holds the channel-type byte. An unknown code throws a RuntimeException,
                // which is a java.lang.Exception subclass, so the catch below turns it into null.
                ReliableChannelType channelType = ReliableRtcDcepMessage.parseChannelTypeByte(buffer.read8(1));
                // Priority at offsets 2 to 3 and the reliability parameter at 4 to 7 are not read,
                // so the returned message carries the constructor values 256 and 0.
                int labelLength = buffer.read16(8);
                int subpLength = buffer.read16(10);
                // Lengths count UTF-8 bytes, not characters. A label "chat" (4 bytes) with an
                // empty subprotocol puts the subprotocol at offset 12 + 4 = 16 with length 0.
                string label = buffer.readUtf8String(12, labelLength);
                return new ReliableRtcDcepDataChannelOpen(channelType, label, buffer.readUtf8String(12 + labelLength, subpLength));
            }
            catch (global::java.lang.Exception) {
                // Any java.lang.Exception raised while reading is reported as null instead of
                // propagating, so callers must check for null.
                return null;
            }
        }
        
        [LineNumberTable(30)]
        public virtual int getChannelPriority() {
            return _channelPriority;
        }
        
        [LineNumberTable(42)]
        public virtual long getReliabilityParameter() {
            return _reliabilityParameter;
        }
        
        [LineNumberTable(new byte[] {
                159, 140, 162, 103, 115, 120, 115, 115, 114, 114, 
                115, 115, 104, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] getBytes(ReliableRtcDcepDataChannelOpen message) {
            ByteCollection dataBuffer = new ByteCollection();
            byte[] channelPriorityBuffer = Binary.toBytes16(message.getChannelPriority(), false);
            byte[] reliabilityParameterBuffer = Binary.toBytes32(message.getReliabilityParameter(), false);
            // The length fields below count encoded bytes, so a label "é" writes length 2, which
            // is what parseBytes needs to find the subprotocol offset.
            byte[] labelBuffer = Encoding.getUTF8().getBytes(message.getLabel());
            byte[] subProtocolBuffer = Encoding.getUTF8().getBytes(message.getSubProtocol());
            byte[] labelLengthBuffer = Binary.toBytes16(ArrayExtensions.getLength(labelBuffer), false);
            byte[] subProtocolLengthBuffer = Binary.toBytes16(ArrayExtensions.getLength(subProtocolBuffer), false);
            // The write order must match the offsets parseBytes reads: type at 0, channel type at
            // 1, priority at 2, reliability at 4, label length at 8, subprotocol length at 10,
            // label from 12, subprotocol right after the label.
            dataBuffer.add(((byte)(sbyte)(BitAssistant.castByte(message.getMessageType()))));
            // The (byte)(sbyte) casts store one byte for each of these two fields, including the
            // unordered channel codes that getByteFromChannelType returns in signed form.
            dataBuffer.add(((byte)(sbyte)(BitAssistant.castByte(ReliableRtcDcepMessage.getByteFromChannelType(message.getChannelType())))));
            dataBuffer.addRange(channelPriorityBuffer);
            dataBuffer.addRange(reliabilityParameterBuffer);
            dataBuffer.addRange(labelLengthBuffer);
            dataBuffer.addRange(subProtocolLengthBuffer);
            dataBuffer.addRange(labelBuffer);
            dataBuffer.addRange(subProtocolBuffer);
            return dataBuffer.toArray();
        }
        
        [LineNumberTable(new byte[] {
                159, 122, 98, 104})]
        private void setChannelType(ReliableChannelType value) {
            _channelType = value;
        }
        
        [LineNumberTable(new byte[] {
                159, 119, 98, 104})]
        private void setSubProtocol(string value) {
            _subProtocol = value;
        }
        
        [LineNumberTable(new byte[] {
                159, 121, 98, 104})]
        private void setLabel(string value) {
            _label = value;
        }
        
        [LineNumberTable(new byte[] {
                159, 123, 98, 104})]
        private void setChannelPriority(int value) {
            _channelPriority = value;
        }
        
        [LineNumberTable(new byte[] {
                159, 120, 98, 104})]
        private void setReliabilityParameter(long value) {
            _reliabilityParameter = value;
        }
    }
}
