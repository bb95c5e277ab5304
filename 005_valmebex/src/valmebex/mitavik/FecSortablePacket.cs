namespace valmebex.mitavik
{
    /// <summary>
    /// A FEC packet that sorts by its RTP sequence number.
    /// </summary>
    internal class FecSortablePacket : java.lang.Object
    {
        private int _sequenceNumber;

        public virtual int getSequenceNumber()
        {
            return _sequenceNumber;
        }

        public virtual void setSequenceNumber(int value)
        {
            _sequenceNumber = value;
        }
    }
}
