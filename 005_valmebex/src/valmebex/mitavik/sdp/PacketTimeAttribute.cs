namespace valmebex.mitavik.sdp
{

/// <summary>
/// Packet time attribute. The value is an int written in decimal, e.g. 20 gives "20".
/// </summary>
public class PacketTimeAttribute : Attribute
{
    private int _packetTime;

    /**
     * Gets a new PacketTimeAttribute based on the supplied string value.<br>
     * <br>
     * The value is used along with the attribute type (a) to set the Attribute.attributeName, Attribute.attributeType and Attribute.attributeValue properties.
     * @param value The string value.
     * @return The new PacketTimeAttribute.
     */
    public static PacketTimeAttribute fromAttributeValue (string value)
    {
        PacketTimeAttribute packetTimeAttribute = new PacketTimeAttribute();
        // This code applies no range check, so zero or negative values are kept as parsed.
        packetTimeAttribute.setPacketTime(ParseAssistant.parseIntegerValue(value));
        return packetTimeAttribute;
    }

    /// <summary>
    /// Sets only the type. fromAttributeValue fills in the packet time afterwards.
    /// </summary>
    private PacketTimeAttribute ()
    {
        setAttributeType(AttributeType.PacketTimeAttribute);
    }

    private void setPacketTime (int value)
    {
        _packetTime = value;
    }

    /**
     * Gets the transmission packet time.
     * @return The transmission packet time.
     */
    public virtual int getPacketTime ()
    {
        return _packetTime;
    }

    /**
     * Gets the packet time value for the attribute.
     * @return The value.
     */
    protected internal override string getAttributeValue ()
    {
        return java.lang.Integer.valueOf(this.getPacketTime()).toString();
    }

    /**
     * Initializes a new attribute.
     * @param packetTime The packet time.
     */
    public PacketTimeAttribute (int packetTime)
    {
        setPacketTime(packetTime);
        setAttributeType(AttributeType.PacketTimeAttribute);
    }

}

}
