namespace valmebex.mitavik
{
    /// <summary>
    /// An RTCP SDES item.
    /// </summary>
    public class SdesItem
    {
	    private DataBuffer _dataBuffer;
    	
        /// <summary>
        /// Constructs an instance of SdesItem.
        /// </summary>
        /// <param name="type">The item type.</param>
        /// <param name="text">The text content.</param>
	    public SdesItem(int type, string text) {			
		    if (text == null) {
			    // Null text is rejected before encoding, so no item ever lacks a text field.
			    throw new java.lang.RuntimeException(new java.lang.Exception("SDES item text cannot be null."));
		    }
		
		    // Item text (PSTR)
		    byte[] textBytes = Utf8.encode(text);
		    if (textBytes.Length > 255) {
			    throw new java.lang.RuntimeException(new java.lang.Exception("Cannot serialize an RTCP SDES chunk item with more than 255 bytes of text. Text string too long."));
		    }
		
		    // Pads the item to a 32-bit boundary. For example, 5 text bytes give 2 + 5 = 7,
		    // remainder 3, so 1 padding byte and an 8-byte buffer.
		    int paddingIndex = getFixedPayloadHeaderLength() + textBytes.Length;
		    int remainder = paddingIndex % 4;
		    int paddingLength = remainder != 0 ? 4 - remainder : 0;
    		
		    setDataBuffer(DataBuffer.allocate(getFixedPayloadHeaderLength() + textBytes.Length + paddingLength));
            // Zeroes the padding bytes, since they follow the text on the wire.
            getDataBuffer().@set((byte)0, getFixedPayloadHeaderLength() + textBytes.Length, paddingLength);
    		
		    getDataBuffer().write(DataBuffer.wrap(textBytes), getFixedPayloadHeaderLength());
		    
		    setType(type);
		    // The stored length counts only the text bytes, not the padding, so getText
		    // decodes the text alone. Lengths over 255 are rejected.
		    setLength(textBytes.Length);
	    }
    	
        /// <summary>
        /// The item type.
        /// </summary>
	    public virtual int getType() {
		    // Layout: type byte at offset 0, length byte at offset 1, text from offset 2.
		    return getDataBuffer().read8(0);
	    }
    	
        /// <summary>
        /// The text value.
        /// </summary>
	    public virtual string getText() {
            return Utf8.decode(getDataBuffer().subset(2, getLength()).toArray());
	    }
    	
        /// <summary>
        /// The serializaed data.
        /// </summary>
	    public virtual DataBuffer getDataBuffer() {
		    return _dataBuffer;
	    }
    	
        /// <summary>
        /// The length of the item.
        /// </summary>
	    public virtual int getLength() {
            return getDataBuffer().read8(1);
	    }
    	
        /// <summary>
        /// The length of the fixed payload header.
        /// </summary>
	    /// <returns>The length of the fixed payload header.</returns>
	    public static int getFixedPayloadHeaderLength() {
		    return 2;
	    }
    	
	    private void setDataBuffer(DataBuffer value) {
		    _dataBuffer = value;
	    }
    	
        /// <summary>
        /// Sets the type.
        /// </summary>
        /// <param name="value">The type.</param>
	    public virtual void setType(int value) {
		    getDataBuffer().write8(value, 0);
	    }
    	
        /// <summary>
        /// Sets the length.
        /// </summary>
        /// <param name="value">The length.</param>
	    private void setLength(int value) {
		    if (value > 255) {
                throw new java.lang.RuntimeException(new java.lang.Exception("SdesItem cannot have a length longer than 255."));
		    }
		    getDataBuffer().write8(value, 1);
	    }
    	
        /// <summary>
        /// Constructs an instance of SdesItem.
        /// </summary>
        /// <param name="buffer">The serialized packet data.</param>
	    public SdesItem(DataBuffer buffer) {
		    // Only alignment is checked here; the type and length bytes are taken as they stand.
		    if (buffer.getLength() % 4 != 0) {
                throw new java.lang.RuntimeException(new java.lang.Exception("DataBuffer must be 32-bit aligned for SDES Items"));
		    }
		    setDataBuffer(buffer);
	    }
    	
        /// <summary>
        /// Sets the text value.
        /// </summary>
        /// <param name="value">The text value.</param>
	    private void setText(string value) {
		    byte[] textBytes = Utf8.encode(value);
		    if (textBytes.Length > 255) {
                throw new java.lang.RuntimeException(new java.lang.Exception("Cannot serialize an RTCP SDES chunk item with more than 255 bytes of text"));
		    }
		    getDataBuffer().write(DataBuffer.wrap(textBytes), 2);
	    }
    }
}
