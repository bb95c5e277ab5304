namespace valmebex.mitavik
{
    /// <summary>
    /// An RTP header extension as the packet header writes it: a two-byte id, a length in 32-bit words, and the body.
    /// </summary>
    public interface IRtpHeaderExtension
    {
        byte[] getId();
        int getLength();
        void fillBuffer(DataBuffer buffer, int offset);
        void free();
    }
}
