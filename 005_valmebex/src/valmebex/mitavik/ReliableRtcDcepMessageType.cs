/*
 * Exposes the two message-type codes as public static ints: 2 for the acknowledgement and 3 for
 * the open message. These are the same numbers the message constructors pass to setMessageType.
 */
namespace valmebex.mitavik {
    using System;
    using IKVM.Attributes;
    using IKVM.Runtime;


    internal class ReliableRtcDcepMessageType : global::java.lang.Object {
        
        public static int _dataChannelAck;
        
        public static int _dataChannelOpen;

        [LineNumberTable(new byte[] {
                159, 141, 66, 103})]
        static ReliableRtcDcepMessageType() {
            _dataChannelAck = 2;
            _dataChannelOpen = 3;
        }
        
        [LineNumberTable(new byte[] {
                159, 140, 66, 105})]
        public ReliableRtcDcepMessageType() {
        }
    }
}
