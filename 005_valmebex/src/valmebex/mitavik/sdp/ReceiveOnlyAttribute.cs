namespace valmebex.mitavik.sdp
{

/// <summary>
/// Direction flag that carries no value. Parsing ignores its input, and getAttributeValue returns
/// null.
/// </summary>
public class ReceiveOnlyAttribute : DirectionAttribute
{
    /**
     * Gets a new ReceiveOnlyAttribute based on the supplied string value.<br>
     * <br>
     * The value is used along with the attribute type (a) to set the Attribute.attributeName, Attribute.attributeType and Attribute.attributeValue properties. The string value is not used.
     * @param value The string value.
     * @return The new ReceiveOnlyAttribute.
     */
    public static ReceiveOnlyAttribute fromAttributeValue (string value)
    {
        return new ReceiveOnlyAttribute();
    }

    public ReceiveOnlyAttribute ()
    {
        setAttributeType(AttributeType.ReceiveOnlyAttribute);
    }

    /**
     * Gets the receive-only value for the attribute.
     * @return The value.
     */
    protected internal override string getAttributeValue ()
    {
        return null;
    }

    /**
     * Gets the stream direction.
     * @return The stream direction.
     */
    public override StreamDirection getStreamDirection ()
    {
        // The direction is fixed: every instance reports ReceiveOnly, however it was created.
        return StreamDirection.ReceiveOnly;
    }
}

}
