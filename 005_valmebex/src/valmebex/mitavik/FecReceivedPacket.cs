/*
 * Holds one block parsed from an incoming RED packet for the FEC decoder. It keeps the rebuilt
 * bytes, whether the block carries FEC rather than media, and, for a packet made only of FEC data,
 * the sender's synchronization source.
 */
using java.lang;

namespace valmebex.mitavik
{
    internal class FecReceivedPacket : FecSortablePacket
    {
        public virtual bool getIsFec()
        {
            return this._isFec;
        }
        public virtual void setRaw(DataBuffer value)
        {
            this._raw = value;
        }
        public virtual DataBuffer getRaw()
        {
            return this._raw;
        }
        public virtual long getSynchronizationSource()
        {
            return this._synchronizationSource;
        }
        public FecReceivedPacket()
        {
        }
        public virtual void setIsFec(bool value)
        {
            var flag = value;
            this._isFec = flag;
        }
        public virtual void setSynchronizationSource(long value)
        {
            this._synchronizationSource = value;
        }

        private bool _isFec;
        private DataBuffer _raw;
        private long _synchronizationSource;
    }
}
