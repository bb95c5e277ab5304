/*
 * Abstract argument holder that pairs a UdpSocket with a caller-supplied state object through
 * plain getters and setters. It derives from Dynamic, and its protected constructor leaves both
 * fields null until they are set.
 */
using java.net;
using IKVM.Attributes;

namespace valmebex
{
    public abstract class UdpOutputArgs : Dynamic
    {
        private UdpSocket _socket;
        /// <summary>
        /// Opaque value carried for the caller; this class only stores and returns it.
        /// </summary>
        private object _state;

        [LineNumberTable((ushort)14)]
        public virtual UdpSocket getSocket()
        {
            return this._socket;
        }

        [LineNumberTable((ushort)21)]
        public virtual object getState()
        {
            return this._state;
        }

        [LineNumberTable(new byte[] {
            159,
            135,
            66,
            104
        })]
        public virtual void setSocket(UdpSocket value)
        {
            this._socket = value;
        }

        [LineNumberTable(new byte[] {
            159,
            134,
            162,
            104
        })]
        public virtual void setState(object value)
        {
            this._state = value;
        }

        [LineNumberTable(new byte[] {
            159,
            133,
            162,
            105
        })]
        protected internal UdpOutputArgs()
        {
        }
    }
}
