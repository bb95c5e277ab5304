namespace valmebex.mitavik.sdp
{

public class QualityAttribute : Attribute
{
    private byte _quality;

    /**
     * Gets a new QualityAttribute based on the supplied string value.<br>
     * <br>
     * The value is used along with the attribute type (a) to set the Attribute.attributeName, Attribute.attributeType and Attribute.attributeValue properties.
     * @param value The string value.
     * @return The new QualityAttribute.
     */
    public static QualityAttribute fromAttributeValue (string value)
    {
        QualityAttribute qualityAttribute = new QualityAttribute();
        qualityAttribute.setQuality((byte) ParseAssistant.parseByteValue(value));
        return qualityAttribute;
    }

    public QualityAttribute (byte quality)
    {
        // Reinterpreting the byte as sbyte makes 128 to 255 negative, so they fail the range check
        // too. For example, 200 becomes -56.
        int num = (sbyte) quality;
        // If the value is out of range, the exception leaves the constructor and no instance is
        // produced.
        setAttributeType(AttributeType.QualityAttribute);
        if (num < 0 || num > 10)
        {
            java.lang.Exception exception = new java.lang.Exception("quality must be a value in the range 0 to 10.");
            throw new java.lang.RuntimeException(exception);
        }
        this.setQuality((byte) num);
    }

    private QualityAttribute ()
    {
        setAttributeType(AttributeType.QualityAttribute);
    }

    private void setQuality (byte value)
    {
        _quality = value;
    }

    /**
     * Gets the quality.
     * @return The quality.
     */
    public virtual byte getQuality ()
    {
        return _quality;
    }

    /**
     * Gets the quality value for the attribute.
     * @return The value.
     */
    protected internal override string getAttributeValue ()
    {
        // Written in decimal, e.g. a quality of 7 gives "7".
        return java.lang.Byte.valueOf(getQuality()).toString();
    }

}

}
