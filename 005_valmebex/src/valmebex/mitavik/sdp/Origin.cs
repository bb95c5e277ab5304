/*
 * Models the origin line of an SDP description: a username, a numeric session ID and version, a
 * network type, an address type and a unicast address. An origin is either built from an address,
 * which generates the ID and version and derives the types, or read from text by parse. toString
 * writes the six fields space-separated in the same order that parse reads them.
 */
namespace valmebex.mitavik.sdp
{

public class Origin : java.lang.Object
{
    private string _addressType;

    private string _networkType;

    private long _sessionId;

    private long _sessionVersion;

    private string _unicastAddress;

    private string _username;

    /**
     * Gets the username.
     * @return The username.
     */
    public virtual string getUsername ()
    {
        return _username;
    }

    public virtual void setUsername (string value)
    {
        _username = value;
    }

    /**
     * Initializes a new SDP origin.
     * @param unicastAddress The unicast address.
     */
    public Origin (string unicastAddress) : this(unicastAddress, "-")
    {
    }

    public virtual void setSessionId (long value)
    {
        _sessionId = value;
    }

    public virtual void setSessionVersion (long value)
    {
        _sessionVersion = value;
    }

    /**
     * Gets the session ID.
     * @return The session ID.
     */
    public virtual long getSessionId ()
    {
        return _sessionId;
    }

    /**
     * Parses an SDP origin.
     * @param s The SDP origin to parse.
     * @return The parsed SDP origin.
     */
    public static Origin parse (string s)
    {
        // The input must hold at least six space-separated tokens; any tokens after the sixth are
        // ignored.
        string[] strArray = StringExtensions.split(s, new char[] { ' ' });
        string username = strArray[0];
        string unicastAddress = strArray[5];
        // The constructor generates an ID and version and derives the address type, but the lines
        // below overwrite all three with the parsed values.
        Origin result = new Origin(unicastAddress, username);
        result.setSessionId(ParseAssistant.parseLongValue(strArray[1]));
        result.setSessionVersion(ParseAssistant.parseLongValue(strArray[2]));
        result.setNetworkType(strArray[3]);
        result.setAddressType(strArray[4]);
        return result;
    }

    /**
     * Returns a string that represents the current object.
     * @return A string that represents the current object.
     */
    public override string toString ()
    {
        // Produces the same field order that parse reads, so a parsed origin is written back in
        // its input layout.
        java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
        stringBuilder.append(this.getUsername());
        stringBuilder.append(" ");
        stringBuilder.append(java.lang.Long.valueOf(this.getSessionId()).toString());
        stringBuilder.append(" ");
        stringBuilder.append(java.lang.Long.valueOf(this.getSessionVersion()).toString());
        stringBuilder.append(" ");
        stringBuilder.append(this.getNetworkType());
        stringBuilder.append(" ");
        stringBuilder.append(this.getAddressType());
        stringBuilder.append(" ");
        stringBuilder.append(this.getUnicastAddress());
        return stringBuilder.toString();
    }

    private long generateSessionId ()
    {
        // Each new origin draws its session ID from LockedRandomizer rather than from a counter.
        return LockedRandomizer.nextLong();
    }

    private long generateSessionVersion ()
    {
        // The initial version is taken from UnixTimestamp.getUtcNow.
        return UnixTimestamp.getUtcNow();
    }

    public virtual void setNetworkType (string value)
    {
        _networkType = value;
    }

    public virtual void setAddressType (string value)
    {
        _addressType = value;
    }

    public virtual void setUnicastAddress (string value)
    {
        _unicastAddress = value;
    }

    public Origin (string unicastAddress, string username)
    {
        // Rejects a null address up front, because the address type is derived from the address
        // below.
        if (unicastAddress == null)
        {
            java.lang.Exception exception = new java.lang.Exception("unicastAddress cannot be null.");
            throw new java.lang.RuntimeException(exception);
        }
        this.setUsername(username);
        this.setSessionId(this.generateSessionId());
        this.setSessionVersion(this.generateSessionVersion());
        // The network type is always set to NetworkType.getInternet here; only parse can set
        // another value.
        this.setNetworkType(NetworkType.getInternet());
        this.setAddressType(AddressType.getAddressTypeForAddress(unicastAddress));
        this.setUnicastAddress(unicastAddress);
    }

    public virtual long getSessionVersion ()
    {
        return _sessionVersion;
    }

    public virtual string getNetworkType ()
    {
        return _networkType;
    }

    public virtual string getAddressType ()
    {
        return _addressType;
    }

    public virtual string getUnicastAddress ()
    {
        return _unicastAddress;
    }
}

}
