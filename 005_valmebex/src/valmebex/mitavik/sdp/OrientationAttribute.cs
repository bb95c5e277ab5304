namespace valmebex.mitavik.sdp
{

/// <summary>
/// Display orientation attribute. The value is stored and written back unchanged, with no parsing
/// or validation.
/// </summary>
public class OrientationAttribute : Attribute
{
    /**
     * Gets a new OrientationAttribute based on the supplied string value.<br>
     * <br>
     * The value is used along with the attribute type (a) to set the Attribute.attributeName, Attribute.attributeType and Attribute.attributeValue properties.
     * @param value The string value.
     * @return The new OrientationAttribute.
     */
    public static OrientationAttribute fromAttributeValue (string value)
    {
        // Any string is accepted as the orientation, including null, which is stored as given.
        return new OrientationAttribute(value);
    }

    private string _orientation;

    /**
     * Initializes a new attribute.
     * @param orientation The orientation type.
     */
    public OrientationAttribute (string orientation)
    {
        setAttributeType(AttributeType.OrientationAttribute);
        setOrientation(orientation);
    }

    /**
     * Gets the orientation type.
     * @return The orientation type.
     */
    public virtual string getOrientation ()
    {
        return _orientation;
    }

    private void setOrientation (string value)
    {
        _orientation = value;
    }

    /**
     * Gets the orientation value for the attribute.
     * @return The value.
     */
    protected internal override string getAttributeValue ()
    {
        return getOrientation();
    }

}

}
