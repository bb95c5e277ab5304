/*
 * Holds one packet rebuilt by the FEC decoder: its raw bytes, a two-byte buffer allocated at
 * construction for length recovery, whether it was actually recovered, and whether FecReceiver has
 * already returned it to the caller.
 */
using valmebex.mitavik;
using java.lang;

namespace valmebex.mitavik
{
    internal class FecRecoveredPacket : FecSortablePacket
    {
        public virtual DataBuffer getRaw()
        {
            return this._raw;
        }
        public FecRecoveredPacket()
        {
            this.setLengthRecovery(DataBuffer.allocate(2));
        }
        public virtual void setRaw(DataBuffer value)
        {
            this._raw = value;
        }
        /// <summary>
        /// FecReceiver sets this after delivering the packet, so later calls skip it.
        /// </summary>
        public virtual bool getReturned()
        {
            return this._returned;
        }
        public virtual DataBuffer getLengthRecovery()
        {
            return this._lengthRecovery;
        }
        public virtual void shrinkPacket(int newSize)
        {
            // Keeps the first newSize bytes by taking a subset from offset zero and storing it as
            // the new raw buffer.
            this.setRaw(this.getRaw().subset(0, newSize));
        }
        public virtual void setReturned(bool value)
        {
            var flag = value;
            this._returned = flag;
        }
        public virtual void setWasRecovered(bool value)
        {
            var flag = value;
            this._wasRecovered = flag;
        }
        public virtual void setLengthRecovery(DataBuffer value)
        {
            this._lengthRecovery = value;
        }
        public virtual bool getWasRecovered()
        {
            return this._wasRecovered;
        }

        private DataBuffer _lengthRecovery;
        private DataBuffer _raw;
        private bool _returned;
        private bool _wasRecovered;
    }
}
