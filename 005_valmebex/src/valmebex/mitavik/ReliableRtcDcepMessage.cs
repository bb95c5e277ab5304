/*
 * Base type for the two channel-establishment messages. It stores the message type, sends incoming
 * bytes to the open or ack parser according to the byte at offset 0, and converts
 * ReliableChannelType to and from its one-byte wire code. Subclasses set the type through the
 * protected setter in their constructors and implement getBytes. tryParseAsDataChannelOpenMessage
 * wraps the dispatcher for SCTP messages and returns an open message or null.
 */
namespace valmebex.mitavik {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    internal abstract class ReliableRtcDcepMessage : global::java.lang.Object {
        /// <summary>
        /// DCEP message types (RFC 8832 8.2.1): DATA_CHANNEL_ACK is 0x02, DATA_CHANNEL_OPEN is 0x03.
        /// </summary>
        internal static class MessageTypes {
            public const int DataChannelAck = 2;
            public const int DataChannelOpen = 3;
        }

        
        /// <summary>
        /// Set by each subclass constructor to 2 for an ack or 3 for an open message; it stays 0
        /// until a subclass sets it.
        /// </summary>
        private int _messageType;
        
        /// <summary>
        /// Each subclass returns its full wire form, which starts with the message-type byte.
        /// </summary>
        public abstract byte[] getBytes();
        
        [LineNumberTable(new byte[] {
                159, 134, 162, 105, 133, 138, 133, 170})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableRtcDcepMessage parseBytes(DataBuffer buffer) {
            // Byte 0 selects the parser. Any other type gives null, and so does an open message
            // that its parser rejects.
            int messageType = buffer.read8(0);
            if ((messageType == 3)) {
                return ReliableRtcDcepDataChannelOpen.parseBytes(buffer);
            }
            else {
                if ((messageType == 2)) {
                    return ReliableRtcDcepDataChannelAck.parseBytes(buffer);
                }
                else {
                    return null;
                }
            }
        }
        
        [LineNumberTable(31)]
        public virtual int getMessageType() {
            return _messageType;
        }

        [LineNumberTable(new byte[] {
                159, 141, 162, 110, 131, 110, 143, 110, 131, 110, 
                143, 110, 131, 110, 150})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getByteFromChannelType(ReliableChannelType type) {
            // Wire code: the low bits give reliability (0 for full, 1 for the REXMIT pair, 2 for
            // the Timed pair), and unordered variants add 128, so PartialReliableTimedUnordered is
            // 2 + 128 = 130.
            if (Global.equals(type, ReliableChannelType.Reliable)) {
                return ((int)(0));
            }
            else {
                if (Global.equals(type, ReliableChannelType.ReliableUnordered)) {
                    // The (sbyte) cast keeps the result within signed byte range, so unordered
                    // codes can't come back as 128 to 130 here; they match the wire value only
                    // after being written as a single byte.
                    return ((sbyte)(BitAssistant.castByte(128)));
                }
                else {
                    if (Global.equals(type, ReliableChannelType.PartialReliableREXMIT)) {
                        return ((int)(1));
                    }
                    else {
                        if (Global.equals(type, ReliableChannelType.PartialReliableREXMITUnordered)) {
                            return ((sbyte)(BitAssistant.castByte(129)));
                        }
                        else {
                            if (Global.equals(type, ReliableChannelType.PartialReliableTimed)) {
                                return ((int)(2));
                            }
                            else {
                                // Any type not matched above fails with a RuntimeException instead
                                // of producing a code.
                                if (!Global.equals(type, ReliableChannelType.PartialReliableTimedUnordered)) {
                                    global::java.lang.RuntimeException ex = new global::java.lang.RuntimeException(new global::java.lang.Exception("Reliable Data: unknown channel type."));
                                    throw ex;
                                }
                                return ((sbyte)(BitAssistant.castByte(130)));
                            }
                        }
                    }
                }
            }
        }
        
        [LineNumberTable(new byte[] {
                159, 130, 98, 100, 135, 105, 135, 101, 135, 105, 
                135, 101, 135, 105, 150})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableChannelType parseChannelTypeByte(int typeByte) {
            // Inverse of getByteFromChannelType, expecting the unsigned byte value, so 129 maps to
            // PartialReliableREXMITUnordered. Anything outside the six codes, including a negative
            // value, throws.
            if ((typeByte == 0)) {
                return ReliableChannelType.Reliable;
            }
            else {
                if ((typeByte == 128)) {
                    return ReliableChannelType.ReliableUnordered;
                }
                else {
                    if ((typeByte == 1)) {
                        return ReliableChannelType.PartialReliableREXMIT;
                    }
                    else {
                        if ((typeByte == 129)) {
                            return ReliableChannelType.PartialReliableREXMITUnordered;
                        }
                        else {
                            if ((typeByte == 2)) {
                                return ReliableChannelType.PartialReliableTimed;
                            }
                            else {
                                if ((typeByte == 130)) {
                                    return ReliableChannelType.PartialReliableTimedUnordered;
                                }
                                else {
                                    global::java.lang.RuntimeException ex = new global::java.lang.RuntimeException(new global::java.lang.Exception("Reliable Data: unknow channel type."));
                                    throw ex;
                                }
                            }
                        }
                    }
                }
            }
        }
        
        [LineNumberTable(new byte[] {
                159, 125, 162, 105})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal ReliableRtcDcepMessage() {
        }
        
        [LineNumberTable(new byte[] {
                159, 124, 162, 104})]
        protected internal virtual void setMessageType(int value) {
            _messageType = value;
        }
        
        [LineNumberTable(new byte[] {
                159, 123, 162, 109, 109, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ReliableRtcDcepDataChannelOpen tryParseAsDataChannelOpenMessage(SctpMessage msg) {
            // A null result here means an unknown message type or an open message that failed to
            // parse.
            ReliableRtcDcepMessage toReturn = ReliableRtcDcepMessage.parseBytes(msg.getPayload());
            // Acks carry type 2, so the type check guarantees the cast below is to an open
            // message.
            if (((toReturn != null) 
                        && (toReturn.getMessageType() == 3))) {
                return ((ReliableRtcDcepDataChannelOpen)(toReturn));
            }
            return null;
        }
    }
}
