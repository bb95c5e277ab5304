/*
 * Holds four channel priority levels as public static shorts, set once in the static constructor.
 * Each level doubles the one below it: 128 for below normal, then 256 for normal, 512 for high and
 * 1024 for extra high.
 */
namespace valmebex.mitavik {
    using System;
    using IKVM.Attributes;
    using IKVM.Runtime;

    internal class ReliableChannelPriority : global::java.lang.Object {
        public static short _belowNormal;
        
        public static short _extraHigh;
        
        public static short _high;
        
        public static short _normal;
        
        [LineNumberTable(new byte[] {
                159, 141, 66, 107, 107, 107})]
        static ReliableChannelPriority() {
            _belowNormal = 128;
            _extraHigh = 1024;
            _high = 512;
            _normal = 256;
        }
        
        [LineNumberTable(new byte[] {
                159, 140, 130, 105})]
        public ReliableChannelPriority() {
        }
    }
}
