/*
 * Holds the NACK send and receive buffer lengths and a buffering switch. Both lengths pass through
 * setters that turn negative values into zero, and the no-argument constructor passes 1000 for
 * each. The switch starts false and can be set only from within the assembly.
 */
namespace valmebex.mitavik
{
    public class NackConfig : java.lang.Object
    {
        private int __receiveBufferLength;

        private int __sendBufferLength;

        /// <summary>
        /// Never set by the constructors, so it stays false until setDisableBuffering is called.
        /// </summary>
        private bool _disableBuffering;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 127, 66, 115
        })]
        public NackConfig() : this(1000, 1000)
        {
            return;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 123, 97, 67, 104
        })]
        internal virtual void setDisableBuffering(bool value)
        {
            _disableBuffering = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 120, 66, 110
        })]
        public virtual void setReceiveBufferLength(int value)
        {
            // max with 0 turns a negative such as -5 into 0, while 0 and positive values are kept
            // as given.
            __receiveBufferLength = global::valmebex.mitavik.MathAssistant.max(value, 0);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 118, 98, 110
        })]
        public virtual void setSendBufferLength(int value)
        {
            // Same clamp as the receive length, so -1 stores 0.
            __sendBufferLength = global::valmebex.mitavik.MathAssistant.max(value, 0);
        }

        [global::IKVM.Attributes.LineNumberTable(31)]
        public virtual bool getDisableBuffering()
        {
            return _disableBuffering;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 125, 162, 105, 104, 
        106
        })]
        public NackConfig(int sendBufferLength, int receiveBufferLength)
        {
            // The constructor goes through the setters, so negative arguments are clamped here
            // too.
            setSendBufferLength(sendBufferLength);
            setReceiveBufferLength(receiveBufferLength);
            return;
        }

        [global::IKVM.Attributes.LineNumberTable(42)]
        public virtual int getReceiveBufferLength()
        {
            return __receiveBufferLength;
        }

        [global::IKVM.Attributes.LineNumberTable(51)]
        public virtual int getSendBufferLength()
        {
            return __sendBufferLength;
        }
    }
}
