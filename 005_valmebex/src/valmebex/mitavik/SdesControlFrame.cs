namespace valmebex.mitavik
{
    /// <summary>
    /// Provides serialization/deserialization for an RTCP SDES packet.
    /// </summary>
    public class SdesControlFrame : MediaControlFrame
    {
        /// <summary>
        /// Returns the RTP payload type as defined by the IANA.
        /// </summary>
        /// <returns>The RTP payload type as defined by the IANA.</returns>
	    public static int getRegisteredPayloadType() {
		    // 202 marks the packet as SDES.
		    return 202;
	    }
	    
        /// <summary>
        /// Constructs an instance of SdesControlFrame.
        /// </summary>
        /// <param name="buffer">The serialized packet data.</param>
	    public SdesControlFrame(DataBuffer buffer) : base(buffer) {
		    setPayloadType(getRegisteredPayloadType());
		    // A chunk is its source and the items after it, up to a null item or the end of the
		    // packet, padded to 32 bits. Each is a view over this buffer.
		    setChunks(new SdesChunk[getSourceCount()]);
		    int chunkIndex = MediaControlFrame.getFixedHeaderLength();
		    for (int i = 0; i < getChunks().Length; i++) {
			    int end = chunkIndex + SdesChunk.getFixedPayloadHeaderLength();
			    while (end < buffer.getLength() && buffer.read8(end) != 0) {
				    end += SdesItem.getFixedPayloadHeaderLength() + buffer.read8(end + 1);
			    }
			    end = (global::System.Math.Min(end + 1, buffer.getLength()) + 3) / 4 * 4;
			    getChunks()[i] = new SdesChunk(buffer.subset(chunkIndex, end - chunkIndex));
			    chunkIndex = end;
		    }
	    }
	    
        /// <summary>
        /// Constructs an instance of SdesControlFrame.
        /// </summary>
        /// <param name="chunk">The chunk to initialize the packet with.</param>
	    public SdesControlFrame(SdesChunk chunk) : this(chunk != null ? new SdesChunk[] { chunk } : null) {
        }
	
	    private SdesChunk[] _chunks;
    	
        /// <summary>
        /// The chunks for the packet.
        /// </summary>
	    public virtual SdesChunk[] getChunks() {
		    return _chunks;
	    }
    	
        /// <summary>
        /// Constructs an instance of SdesControlFrame.
        /// </summary>
        /// <param name="chunks">The chunks to initialize the packet with.</param>
	    public SdesControlFrame(SdesChunk[] chunks) {
		    // The chunks array is dereferenced without a check; its length sizes both the chunk
		    // array and the source count.
		    setChunks(new SdesChunk[chunks.Length]);
		
		    // The total is the fixed header plus every chunk's bytes. For example, chunks of 12
		    // and 8 bytes give the header length plus 20.
		    int length = MediaControlFrame.getFixedHeaderLength();
    		
		    foreach (SdesChunk chunk in chunks) {
			    length += chunk.getDataBuffer().getLength();
		    }
		
		    setDataBuffer(DataBuffer.allocate(length));
		    // The count is kept in a five-bit field, so at most 31 sources fit.
		    setSourceCount(chunks.Length);
		    setPayloadType(getRegisteredPayloadType());

		    // The stored payload length excludes the fixed header.
		    setPayloadLengthWithPadding(length - MediaControlFrame.getFixedHeaderLength());

		    // Each chunk is rebuilt as a view over this frame's buffer at its offset and then
		    // filled by copying. As a result getChunks returns chunks backed by the serialized
		    // packet, not the caller's objects.
		    int chunkIndex = MediaControlFrame.getFixedHeaderLength();
		    for (int i = 0; i < chunks.Length; i++) {
			    DataBuffer subset = getDataBuffer().subset(chunkIndex, chunks[i].getDataBuffer().getLength());
			    getChunks()[i] = new SdesChunk(subset);
			    subset.write(chunks[i].getDataBuffer(), 0);
			    chunkIndex += chunks[i].getDataBuffer().getLength();
		    }
	    }
    	
	    private void setChunks(SdesChunk[] value) {
		    _chunks = value;
	    }
    	
        /// <summary>
        /// Set the number of sources included in the packet.
        /// </summary>
        /// <param name="value">The source count.</param>
	    private void setSourceCount(int value) {
		    setByte1Last5Bits(value);
	    }
    	
        /// <summary>
        /// Returns the payload length of the payload portion.
        /// </summary>
	    /// <returns>The payload length of the payload portion.</returns>
	    public static int getFixedPayloadHeaderLength() {
		    // No header follows the common one; chunks start right after it.
		    return 0;
	    }
    	
        /// <summary>
        /// Returns the number of sources included in the packet.
        /// </summary>
	    public virtual int getSourceCount() {
		    return getByte1Last5Bits();
	    }
    	
        /// <summary>
        /// Constructs an instance of SdesControlFrame.
        /// </summary>
	    public SdesControlFrame() : base(DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength())) {
		    setSourceCount(0);
		    setChunks(new SdesChunk[] { });
		    setPayloadType(getRegisteredPayloadType());
		    setPayloadLengthWithPadding(0);
	    }	
    }
}
