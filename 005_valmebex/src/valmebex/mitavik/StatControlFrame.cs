/*
 * A media control frame carrying a statistics event: a StatControlFrameType and a long timestamp,
 * each set and read through plain accessors.
 */
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    internal class StatControlFrame : global::valmebex.mitavik.MediaControlFrame
    {
        /// <summary>
        /// Stays 0 until setTimestamp is called; no unit is attached here, so callers must agree on
        /// one.
        /// </summary>
        private long _timestamp;
        /// <summary>
        /// Stays null until setType is called, so getType on a fresh frame returns null.
        /// </summary>
        private global::valmebex.mitavik.StatControlFrameType _type;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 136, 66, 105 })]
        public StatControlFrame()
        {
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 137, 66, 104 })]
        public virtual void setType(global::valmebex.mitavik.StatControlFrameType value)
        {
            _type = value;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 138, 66, 104 })]
        public virtual void setTimestamp(long value)
        {
            _timestamp = value;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(12)]
        public virtual global::valmebex.mitavik.StatControlFrameType getType()
        {
            return _type;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(8)]
        public virtual long getTimestamp()
        {
            return _timestamp;
        }
    }
}
