namespace valmebex.mitavik.sdp.rtcp
{

/// <summary>
/// Represents an RTCP attribute that carries a port and, optionally, a network type, address type
/// and connection address. Its value is either the bare port or the port followed by those three
/// fields, and fromAttributeValue and getAttributeValue read and write these two forms. Built from
/// code, the attribute always has an address, and update derives its two type fields from it.
/// </summary>
public class Attribute : valmebex.mitavik.sdp.Attribute
{
	private string _addressType;

	private string _connectionAddress;

	private string _networkType;

	private int _port;

	/**
	 * Gets the connection address in dot notation.
	 * @return The connection address in dot notation.
	 */
	public virtual string getConnectionAddress()
	{
	    return this._connectionAddress;
	}

	/**
	 * Gets the transport protocol port.
	 * @return The transport protocol port.
	 */
	public virtual int getPort()
	{
	    return this._port;
	}

	/// <summary>
	/// Chains to the private constructor first so that the attribute type is set before the port
	/// and address.
	/// </summary>
	public Attribute(int port, string connectionAddress) : this()
	{
	    if (connectionAddress == null)
	    {
	        java.lang.Exception exception = new java.lang.Exception("connectionAddress cannot be null.");
	        throw new java.lang.RuntimeException(exception);
	    }
	    // Shares update with later callers, so the network and address types are derived the same
	    // way when the port or address changes.
	    update(port, connectionAddress);
	}

	public static Attribute fromAttributeValue(string value)
	{
	    // Without a space the value is a bare port, such as "9", and the connection address stays
	    // null.
	    int portEnd = StringExtensions.indexOf(value, " ");
	    int port = 0;
	    string networkType = null;
	    string addressType = null;
	    string connectionAddress = null;
	    if (portEnd == -1)
	    {
	        port = ParseAssistant.parseIntegerValue(value);
	    }
	    else
	    {
	        port = ParseAssistant.parseIntegerValue(StringExtensions.substring(value, 0, portEnd));
	        value = java.lang.String.instancehelper_substring(value, portEnd + 1);
	        int networkTypeEnd = StringExtensions.indexOf(value, " ");
	        networkType = StringExtensions.substring(value, 0, networkTypeEnd);
	        value = java.lang.String.instancehelper_substring(value, networkTypeEnd + 1);
	        int addressTypeEnd = StringExtensions.indexOf(value, " ");
	        addressType = StringExtensions.substring(value, 0, addressTypeEnd);
	        value = java.lang.String.instancehelper_substring(value, addressTypeEnd + 1);
	        // Whatever remains after the third space, including any further spaces, becomes the
	        // connection address.
	        connectionAddress = value;
	    }
	    // Sets the parsed fields directly instead of calling update, so the parsed network and
	    // address types are kept rather than derived.
	    Attribute attribute = new Attribute();
	    attribute.setPort(port);
	    attribute.setNetworkType(networkType);
	    attribute.setAddressType(addressType);
	    attribute.setConnectionAddress(connectionAddress);
	    return attribute;
	}

	private Attribute()
	{
	    setAttributeType(AttributeType.RtcpAttribute);
	}

	public virtual void update(int port, string connectionAddress)
	{
	    setPort(port);
	    // Always sets the network type to NetworkType.getInternet and derives the address type
	    // from the connection address.
	    setNetworkType(NetworkType.getInternet());
	    setAddressType(AddressType.getAddressTypeForAddress(connectionAddress));
	    setConnectionAddress(connectionAddress);
	}

	private void setPort(int value)
	{
	    this._port = value;
	}

	private void setNetworkType(string value)
	{
	    this._networkType = value;
	}

	private void setAddressType(string value)
	{
	    this._addressType = value;
	}

	private void setConnectionAddress(string value)
	{
	    this._connectionAddress = value;
	}

	/**
	 * Gets the network type.
	 * @return The network type.
	 */
	public virtual string getNetworkType()
	{
	    return this._networkType;
	}

	/**
	 * Gets the address type.
	 * @return The address type.
	 */
	public virtual string getAddressType()
	{
	    return this._addressType;
	}

	protected internal override string getAttributeValue()
	{
	    java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
	    stringBuilder.append(java.lang.Integer.valueOf(this.getPort()).toString());
	    // A null address marks the bare-port form, so only the port is written, matching the form
	    // fromAttributeValue reads when the value holds no space.
	    if (this.getConnectionAddress() != null)
	    {
	        stringBuilder.append(" ");
	        stringBuilder.append(this.getNetworkType());
	        stringBuilder.append(" ");
	        stringBuilder.append(this.getAddressType());
	        stringBuilder.append(" ");
	        stringBuilder.append(this.getConnectionAddress());
	    }
	    return stringBuilder.toString();
	}
}

}
