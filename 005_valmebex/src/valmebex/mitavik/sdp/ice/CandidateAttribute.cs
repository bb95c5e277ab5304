/*
 * Holds one ICE candidate attribute and converts it to and from its space-separated text form.
 * fromAttributeValue reads six fixed fields in order: foundation, component id, protocol,
 * priority, connection address and port. It then reads the rest as key/value pairs, putting typ,
 * raddr and rport into their own fields and every other pair into an extension map.
 * getAttributeValue writes the fields back in the same order, then typ, then the related pair for
 * non-host candidates, then the extensions. Foundation, connection address and candidate type are
 * required: their setters throw on null, so both construction and parsing fail without them.
 */
using valmebex.mitavik.sdp;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace valmebex.mitavik.sdp.ice
{
  public class CandidateAttribute : valmebex.mitavik.sdp.Attribute
  {
    // Called before first use to make this class initialise first.
    public static void ensureInitialized()
    {
    }

    private string __candidateType;
    private string __connectionAddress;
    private string __foundation;
    private int _componentId;
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
    private HashMap _extensions;
    private int _port;
    private long _priority;
    private string _protocol;
    /// <summary>
    /// Null when the candidate has no related address; getAttributeValue then omits both raddr and
    /// rport.
    /// </summary>
    private string _relatedAddress;
    private int _relatedPort;

    public virtual int getComponentId()
    {
      return this._componentId;
    }

    public virtual string getCandidateType()
    {
      return this.__candidateType;
    }

    public virtual long getPriority()
    {
      return this._priority;
    }

    public virtual string getProtocol()
    {
      return this._protocol;
    }

    public virtual string getFoundation()
    {
      return this.__foundation;
    }

    public virtual string getConnectionAddress()
    {
      return this.__connectionAddress;
    }

    public virtual int getPort()
    {
      return this._port;
    }

    public virtual string getRelatedAddress()
    {
      return this._relatedAddress;
    }

    public virtual int getRelatedPort()
    {
      return this._relatedPort;
    }


    /// <summary>
    /// Builds the candidate through the setters, so a null foundation, connection address or
    /// candidate type throws before the object is usable. Foundation is set first, so a null
    /// foundation is reported ahead of the others. The protocol is stored as passed, not
    /// lower-cased, and the extension map starts empty.
    /// </summary>
    public CandidateAttribute(
    string foundation,
    long priority,
    string connectionAddress,
    int port,
    string candidateType,
    string relatedAddress,
    int relatedPort,
    string protocol,
    int componentId)
    {
      // Gives the foundation a non-null starting value before any setter runs.
      this.__foundation = StringExtensions.empty;
      this.setAttributeType(AttributeType.Candidate);
      this.setFoundation(foundation);
      this.setProtocol(protocol);
      this.setPriority(priority);
      this.setConnectionAddress(connectionAddress);
      this.setPort(port);
      this.setCandidateType(candidateType);
      this.setRelatedAddress(relatedAddress);
      this.setRelatedPort(relatedPort);
      this.setComponentId(componentId);
      this.setExtensions(new HashMap());
    }


    /// <summary>
    /// Expects at least six space-separated fields before the key/value tail. Each step finds the
    /// next space, takes the text before it, then drops that text plus the space, so the fields
    /// must be separated by single spaces.
    /// </summary>
    public static CandidateAttribute fromAttributeValue(string value)
    {
      int index = StringExtensions.indexOf(value, " ");
      string foundation = StringExtensions.substring(value, 0, index);
      value = java.lang.String.instancehelper_substring(value, index + 1);
      index = StringExtensions.indexOf(value, " ");
      int componentId = ParseAssistant.parseIntegerValue(StringExtensions.substring(value, 0, index));
      value = java.lang.String.instancehelper_substring(value, index + 1);
      index = StringExtensions.indexOf(value, " ");
      // Protocol is lower-cased here, so UDP and udp parse the same.
      string protocol = StringExtensions.toLower(StringExtensions.substring(value, 0, index));
      value = java.lang.String.instancehelper_substring(value, index + 1);
      index = StringExtensions.indexOf(value, " ");
      long priority = ParseAssistant.parseLongValue(StringExtensions.substring(value, 0, index));
      value = java.lang.String.instancehelper_substring(value, index + 1);
      index = StringExtensions.indexOf(value, " ");
      string connectionAddress = StringExtensions.substring(value, 0, index);
      value = java.lang.String.instancehelper_substring(value, index + 1);
      index = StringExtensions.indexOf(value, " ");
      int port = ParseAssistant.parseIntegerValue(StringExtensions.substring(value, 0, index));
      value = java.lang.String.instancehelper_substring(value, index + 1);
      // The text after the port is split into tokens that are read in pairs, key then value. For
      // example, typ srflx raddr A rport 5000 generation 0 gives candidate type srflx, related
      // address A, related port 5000 and one extension, generation, with value 0.
      HashMap extensions = new HashMap();
      string[] parts = StringExtensions.split(value, new char[] { ' ' });
      int length = ArrayExtensions.getLength((object[]) parts);
      string candidateType = (string) null;
      string relatedAddress = (string) null;
      int relatedPort = 0;
      // An odd token count drops the last token, so a key with no value is ignored instead of
      // reading past the array end; for example, 7 tokens are read as 3 pairs.
      if (length % 2 == 1)
        --length;
      for (int i = 0; i < length; i += 2)
      {
        string key = parts[i];
        string item = parts[i + 1];
        // Keys are matched case-sensitively; if typ, raddr or rport repeats, its last value is
        // kept.
        if (Global.equals((object) key, (object) "typ"))
          candidateType = item;
        else if (Global.equals((object) key, (object) "raddr"))
          relatedAddress = item;
        else if (Global.equals((object) key, (object) "rport"))
          relatedPort = ParseAssistant.parseIntegerValue(item);
        else
          HashMapExtensions.set(HashMapExtensions.getItem(extensions), (object) key, (object) item);
      }
      // Uses the private constructor, then the setters. With no typ pair, candidateType stays null
      // and setCandidateType throws, so parsed text must include a type.
      CandidateAttribute attribute = new CandidateAttribute();
      attribute.setFoundation(foundation);
      attribute.setComponentId(componentId);
      attribute.setProtocol(protocol);
      attribute.setPriority(priority);
      attribute.setConnectionAddress(connectionAddress);
      attribute.setPort(port);
      attribute.setExtensions(extensions);
      attribute.setCandidateType(candidateType);
      attribute.setRelatedAddress(relatedAddress);
      attribute.setRelatedPort(relatedPort);
      return attribute;
    }


    public virtual void setFoundation(string value)
    {
      if (value == null)
      {
        RuntimeException runtimeException = new RuntimeException((Exception) new Exception("Foundation cannot be null."));
        throw runtimeException;
      }
      this.__foundation = value;
    }

    public virtual void setProtocol(string value)
    {
      this._protocol = value;
    }

    public virtual void setPriority(long value)
    {
      this._priority = value;
    }


    public virtual void setConnectionAddress(string value)
    {
      if (value == null)
      {
        RuntimeException runtimeException = new RuntimeException((Exception) new Exception("Connection address cannot be null."));
        throw runtimeException;
      }
      this.__connectionAddress = value;
    }

    public virtual void setPort(int value)
    {
      this._port = value;
    }


    public virtual void setCandidateType(string value)
    {
      if (value == null)
      {
        RuntimeException runtimeException = new RuntimeException((Exception) new Exception("Candidate type cannot be null."));
        throw runtimeException;
      }
      this.__candidateType = value;
    }

    public virtual void setRelatedAddress(string value)
    {
      this._relatedAddress = value;
    }

    public virtual void setRelatedPort(int value)
    {
      this._relatedPort = value;
    }

    public virtual void setComponentId(int value)
    {
      this._componentId = value;
    }


    /// <summary>
    /// Private, so the map is only replaced during construction. getExtensions returns this same
    /// map, so changes made through it show up in getAttributeValue.
    /// </summary>
    [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
    private void setExtensions(HashMap value)
    {
      this._extensions = value;
    }

    /// <summary>
    /// Used only by fromAttributeValue, which fills every field through the setters afterwards.
    /// </summary>
    private CandidateAttribute()
    {
      this.__foundation = StringExtensions.empty;
      this.setAttributeType(AttributeType.Candidate);
    }

    [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
    public virtual HashMap getExtensions()
    {
      return this._extensions;
    }


    /// <summary>
    /// Shorthand for a candidate with no related address, related port 0 and protocol udp.
    /// </summary>
    public CandidateAttribute(
    string foundation,
    long priority,
    string connectionAddress,
    int port,
    string candidateType,
    int componentId)
      : this(foundation, priority, connectionAddress, port, candidateType, (string) null, 0, "udp", componentId)
    {
    }

    /// <summary>
    /// Rebuilds the text that fromAttributeValue reads: the six fixed fields and typ are always
    /// written, separated by single spaces.
    /// </summary>
    protected internal override string getAttributeValue()
    {
      StringBuilder stringBuilder = new StringBuilder();
      StringBuilderExtensions.append(stringBuilder, this.getFoundation());
      StringBuilderExtensions.append(stringBuilder, " ");
      StringBuilderExtensions.append(stringBuilder, IntegerExtensions.toString(Integer.valueOf(this.getComponentId())));
      StringBuilderExtensions.append(stringBuilder, " ");
      StringBuilderExtensions.append(stringBuilder, this.getProtocol());
      StringBuilderExtensions.append(stringBuilder, " ");
      StringBuilderExtensions.append(stringBuilder, LongExtensions.toString(Long.valueOf(this.getPriority())));
      StringBuilderExtensions.append(stringBuilder, " ");
      StringBuilderExtensions.append(stringBuilder, this.getConnectionAddress());
      StringBuilderExtensions.append(stringBuilder, " ");
      StringBuilderExtensions.append(stringBuilder, IntegerExtensions.toString(Integer.valueOf(this.getPort())));
      StringBuilderExtensions.append(stringBuilder, " ");
      StringBuilderExtensions.append(stringBuilder, "typ");
      StringBuilderExtensions.append(stringBuilder, " ");
      StringBuilderExtensions.append(stringBuilder, this.getCandidateType());
      // raddr and rport are written together, and only for non-host candidates that have a related
      // address. A host candidate drops them even when they are set, and rport is never written on
      // its own.
      if (!Global.equals((object) this.getCandidateType(), (object) valmebex.mitavik.sdp.ice.CandidateType.getHost()) && this.getRelatedAddress() != null)
      {
        StringBuilderExtensions.append(stringBuilder, " ");
        StringBuilderExtensions.append(stringBuilder, "raddr");
        StringBuilderExtensions.append(stringBuilder, " ");
        StringBuilderExtensions.append(stringBuilder, this.getRelatedAddress());
        StringBuilderExtensions.append(stringBuilder, " ");
        StringBuilderExtensions.append(stringBuilder, "rport");
        StringBuilderExtensions.append(stringBuilder, " ");
        StringBuilderExtensions.append(stringBuilder, IntegerExtensions.toString(Integer.valueOf(this.getRelatedPort())));
      }
      // Extensions follow in the map's key iteration order, which for a HashMap need not match the
      // order in which they were parsed.
      Iterator iterator = HashMapExtensions.getKeys(this.getExtensions()).iterator();
      while (iterator.hasNext())
      {
        string str = (string) iterator.next();
        StringBuilderExtensions.append(stringBuilder, " ");
        StringBuilderExtensions.append(stringBuilder, str);
        StringBuilderExtensions.append(stringBuilder, " ");
        StringBuilderExtensions.append(stringBuilder, (string) HashMapExtensions.getItem(this.getExtensions()).@get((object) str));
      }
      return stringBuilder.toString();
    }
  }
}
