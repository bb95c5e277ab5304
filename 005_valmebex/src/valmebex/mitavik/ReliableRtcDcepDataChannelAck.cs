/*
 * Represents the one-byte acknowledgement message, whose only content is message type 2, set in
 * the constructor. getBytes writes that byte, and parseBytes builds a fresh instance without
 * reading the buffer.
 */
namespace valmebex.mitavik {
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    internal class ReliableRtcDcepDataChannelAck : ReliableRtcDcepMessage {

        [LineNumberTable(new byte[] {
                159, 138, 98, 105, 106})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReliableRtcDcepDataChannelAck() {
            setMessageType(2);
        }
        
        [LineNumberTable(9)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] getBytes() {
            return getBytes(this);
        }
        
        [LineNumberTable(13)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableRtcDcepDataChannelAck parseBytes(DataBuffer bytes) {
            // The buffer is not inspected, because ReliableRtcDcepMessage.parseBytes routes here
            // only after finding type 2 at offset 0.
            return new ReliableRtcDcepDataChannelAck();
        }
        
        [LineNumberTable(5)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] getBytes(ReliableRtcDcepDataChannelAck message) {
            // The result is always exactly one byte, the message type, with no payload after it.
            return new byte[] {
                    ((byte)(sbyte)(BitAssistant.castByte(message.getMessageType())))};
        }
    }
}
