/*
 * Holds the raw buffer of one media packet to be protected, alongside the ordering data inherited
 * from its sortable base.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
    internal class FecProtectedPacket : FecSortablePacket
    {
        public virtual void setRaw(DataBuffer value)
        {
            _raw = value;
        }
        public FecProtectedPacket()
        {
        }
        public virtual DataBuffer getRaw()
        {
            return _raw;
        }
        private DataBuffer _raw;
    }
}
