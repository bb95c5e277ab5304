/*
 * Holds one FEC packet's raw data buffer, its synchronization source and the list of packets it
 * protects, through plain getters and setters on top of FecSortablePacket. The constructor
 * supplies an empty list; the other fields keep their defaults until a setter is called.
 */
namespace valmebex.mitavik
{
    class FecPacket : global::valmebex.mitavik.FecSortablePacket
    {
        [global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Lfm/mitavik/FecProtectedPacket;>;")]
        private global::java.util.ArrayList _protectedPacketList = default(global::java.util.ArrayList);
        private global::valmebex.mitavik.DataBuffer _raw = default(global::valmebex.mitavik.DataBuffer);
        private long _synchronizationSource = default(long);

        [global::IKVM.Attributes.Signature("()Ljava/util/ArrayList<Lfm/mitavik/FecProtectedPacket;>;")]
        [global::IKVM.Attributes.LineNumberTable(14)]
        public virtual global::java.util.ArrayList getProtectedPacketList()
        {
            // Returns the stored list itself, so items a caller adds or removes change this
            // packet's list.
            return _protectedPacketList;
        }

        [global::IKVM.Attributes.LineNumberTable(18)]
        public virtual global::valmebex.mitavik.DataBuffer getRaw()
        {
            return _raw;
        }

        [global::IKVM.Attributes.LineNumberTable(22)]
        public virtual long getSynchronizationSource()
        {
            return _synchronizationSource;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 98, 105, 110 })]
        public FecPacket()
        {
            // Starting with an empty list means callers can add protected packets without a null
            // check, unless setProtectedPacketList is later passed null.
            setProtectedPacketList(new global::java.util.ArrayList());
            return;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 130, 104 })]
        public virtual void setRaw(global::valmebex.mitavik.DataBuffer value)
        {
            // Stores the reference without copying; later changes to the buffer show through
            // getRaw.
            _raw = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 130, 104 })]
        public virtual void setSynchronizationSource(long value)
        {
            _synchronizationSource = value;
        }

        [global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lfm/mitavik/FecProtectedPacket;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 130, 104 })]
        public virtual void setProtectedPacketList(global::java.util.ArrayList value)
        {
            // Replaces the list wholesale with no null check, so a list obtained earlier from the
            // getter is no longer attached to this packet.
            _protectedPacketList = value;
        }
    }
}
