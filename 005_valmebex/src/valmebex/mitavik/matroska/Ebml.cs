/*
 * Models the EBML header that opens a Matroska stream. It holds seven header values, parses them
 * from an element payload and writes them back out. The parameterless constructor gives every
 * value its default, and the byte constructor chains to it, so any child missing from the input
 * keeps that default. Parsing walks id/size/value triples through Element.readId and
 * Element.readValue and picks a setter by matching the ID against the static two-byte child IDs.
 * getInnerBytes writes the children in a fixed order and leaves out any child equal to its default
 * unless getWriteDefaultValues is true.
 */
using System;
using IKVM;

namespace valmebex.mitavik.matroska
{
public class Ebml : Element
{
    #region Constructors

    public Ebml()
    {
        // These defaults are more than a starting state: the byte constructor runs this first, so
        // any header child absent from the parsed payload keeps the value set here.
        setEbmlVersion(getDefaultEbmlVersion());
        setEbmlReadVersion(getDefaultEbmlReadVersion());
        setEbmlMaxIdLength(getDefaultEbmlMaxIdLength());
        setEbmlMaxSizeLength(getDefaultEbmlMaxSizeLength());
        setDocType(getDefaultDocType());
        setDocTypeVersion(getDefaultDocTypeVersion());
        setDocTypeReadVersion(getDefaultDocTypeReadVersion());
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// The version of DocType interpreter used to create the EBML Document.
    /// </summary>
    private long _docTypeVersion;

    /// <summary>
    /// Constant value.
    /// </summary>
    private static byte[] _docTypeVersionId;

    /// <summary>
    /// The minimum DocType version an interpreter has to support to read this EBML Document.
    /// </summary>
    private long _docTypeReadVersion;

    /// <summary>
    /// Constant value.
    /// </summary>
    private static byte[] _docTypeReadVersionId;

    /// <summary>
    /// The version of EBML used to create the EBML Document.
    /// </summary>
    private long _ebmlVersion;

    /// <summary>
    /// Constant value.
    /// </summary>
    private static byte[] _ebmlVersionId;

    /// <summary>
    /// The minimum EBML version an interpreter has to support to read this EBML Document.
    /// </summary>
    private long _ebmlReadVersion;

    /// <summary>
    /// Constant value.
    /// </summary>
    private static byte[] _ebmlReadVersionId;

    /// <summary>
    /// The maximum length of the IDs you'll find in this EBML Document. (Default is `4`.)
    /// </summary>
    private long _ebmlMaxIdLength;

    /// <summary>
    /// Constant value.
    /// </summary>
    private static byte[] _ebmlMaxIdLengthId;

    /// <summary>
    /// The maximum length of the sizes you'll find in this EBML Document. (Default is `8`.)
    /// </summary>
    private long _ebmlMaxSizeLength;

    /// <summary>
    /// Constant value.
    /// </summary>
    private static byte[] _ebmlMaxSizeLengthId;

    /// <summary>
    /// A string that describes the type of document that follows this EBML header. Default is `matroska`.
    /// </summary>
    private string _docType;

    /// <summary>
    /// Constant value.
    /// </summary>
    private static byte[] _docTypeId;

    #endregion

    #region Public Methods

    public virtual void setDocTypeVersion(long value)
    {
        _docTypeVersion = value;
    }

    public virtual void setDocTypeReadVersion(long value)
    {
        _docTypeReadVersion = value;
    }

    /// <summary>
    /// Each getDefault method is used twice: to seed the constructor and as the comparison value in
    /// getInnerBytes. Changing a default therefore also changes which values are left out when
    /// serializing.
    /// </summary>
    public static long getDefaultEbmlVersion()
    {
        return 1L;
    }

    public virtual void setEbmlVersion(long value)
    {
        _ebmlVersion = value;
    }

    public static long getDefaultEbmlReadVersion()
    {
        return 1L;
    }

    public virtual void setEbmlReadVersion(long value)
    {
        _ebmlReadVersion = value;
    }

    public static long getDefaultEbmlMaxIdLength()
    {
        return 4L;
    }

    public virtual void setEbmlMaxIdLength(long value)
    {
        _ebmlMaxIdLength = value;
    }

    public static long getDefaultEbmlMaxSizeLength()
    {
        return 8L;
    }

    public virtual void setEbmlMaxSizeLength(long value)
    {
        _ebmlMaxSizeLength = value;
    }

    public static string getDefaultDocType()
    {
        return "matroska";
    }

    public virtual void setDocType(string value)
    {
        _docType = value;
    }

    public static long getDefaultDocTypeVersion()
    {
        return 1L;
    }

    public static long getDefaultDocTypeReadVersion()
    {
        return 1L;
    }

    /// <summary>
    /// A new array is built on every call, so a caller that changes the returned bytes does not
    /// affect later calls. getId returns this four-byte ID for the header element itself, while the
    /// children use the two-byte IDs from the static constructor.
    /// </summary>
    public static byte[] getEbmlId()
    {
        byte[] ebmlId = {
                0x1A,
                0x45,
                0xDF,
                0xA3
                };
        return ebmlId;
    }

    public virtual long getEbmlVersion()
    {
        return _ebmlVersion;
    }

    public virtual long getEbmlReadVersion()
    {
        return _ebmlReadVersion;
    }

    public virtual long getEbmlMaxIdLength()
    {
        return _ebmlMaxIdLength;
    }

    public virtual long getEbmlMaxSizeLength()
    {
        return _ebmlMaxSizeLength;
    }

    public virtual string getDocType()
    {
        return _docType;
    }

    public virtual long getDocTypeVersion()
    {
        return _docTypeVersion;
    }

    public virtual long getDocTypeReadVersion()
    {
        return _docTypeReadVersion;
    }

    public override byte[] getId()
    {
        return getEbmlId();
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Each child is written only when getWriteDefaultValues is true or its value differs from the
    /// default. For example, with defaults not forced, setEbmlMaxIdLength(4) writes nothing because
    /// 4 equals the default, but 8 is written. A freshly constructed Ebml therefore produces an
    /// empty payload.
    /// </summary>
    protected internal override byte[] getInnerBytes()
    {
        ByteOutputStream stream = new ByteOutputStream();
        if ((getWriteDefaultValues() == true) ||
            (getEbmlVersion() != getDefaultEbmlVersion()))
        {
            writeUnsignedInteger(getEbmlVersion(), _ebmlVersionId, stream);
        }
        if ((getWriteDefaultValues() == true) ||
            (getEbmlReadVersion() != getDefaultEbmlReadVersion()))
        {
            writeUnsignedInteger(getEbmlReadVersion(), _ebmlReadVersionId, stream);
        }
        if ((getWriteDefaultValues() == true) ||
            (getEbmlMaxIdLength() != getDefaultEbmlMaxIdLength()))
        {
            writeUnsignedInteger(getEbmlMaxIdLength(), _ebmlMaxIdLengthId, stream);
        }
        if ((getWriteDefaultValues() == true) ||
            (getEbmlMaxSizeLength() != getDefaultEbmlMaxSizeLength()))
        {
            writeUnsignedInteger(getEbmlMaxSizeLength(), _ebmlMaxSizeLengthId, stream);
        }
        // string.Equals is used rather than !=, so a null DocType counts as different from
        // "matroska" and reaches the null check below. No exception is thrown here.
        if ((getWriteDefaultValues() == true) ||
            (string.Equals(getDocType(), getDefaultDocType()) != true))
        {
            // A null DocType passes the test above but is then skipped, so no DocType child is
            // emitted at all, even when defaults are forced.
            if (getDocType() != null)
            {
                writeString(getDocType(), _docTypeId, stream);
            }
        }
        if ((getWriteDefaultValues() == true) ||
            (getDocTypeVersion() != getDefaultDocTypeVersion()))
        {
            writeUnsignedInteger(getDocTypeVersion(), _docTypeVersionId, stream);
        }
        if ((getWriteDefaultValues() == true) ||
            (getDocTypeReadVersion() != getDefaultDocTypeReadVersion()))
        {
            writeUnsignedInteger(getDocTypeReadVersion(), _docTypeReadVersionId, stream);
        }

        return stream.toArray();
    }

    #endregion

    /// <summary>
    /// Merge another EbmlElement with this one
    /// </summary>
    /// <param name="ebml"></param>
    public virtual void merge(Ebml ebml)
    {
        if (ebml != null)
        {
            // Currently no unique EBML fields are set.
        }
    }

    /// <summary>
    /// The constructor chains to this() before parsing, so the result is a full header: every value
    /// that is not found in bytes keeps its default.
    /// </summary>
    public Ebml(byte[] bytes) : this()
    {
        var index = 0;
        // The loop advances only through the positions that readId and readValue report back. It
        // stops once index reaches or passes the end of the payload.
        while (index < bytes.Length)
        {
            byte[] id;
            byte[] innerBytes;

            var idInt = new IntegerHolder(index);
            id = Element.readId(bytes, index, idInt);
            // The holder returns the position just after the ID bytes, which is where the size and
            // value begin.
            index = idInt.getValue();

            var sizeInt = new IntegerHolder(index);
            innerBytes = Element.readValue(bytes, index, sizeInt);
            // The index now points past this child's value, so the next pass starts at the next
            // child's ID.
            index = sizeInt.getValue();

            // The static ID arrays are filled before this runs, because C# runs a static
            // constructor before the first instance is created. If a child appears twice, the
            // later one wins, since each setter simply overwrites the field.
            if (Element.compare(id, _ebmlVersionId))
            {
                setEbmlVersion(Element.readUnsignedInteger(innerBytes));
            }
            else if (Element.compare(id, _ebmlReadVersionId))
            {
                setEbmlReadVersion(Element.readUnsignedInteger(innerBytes));
            }
            else if (Element.compare(id, _ebmlMaxIdLengthId))
            {
                setEbmlMaxIdLength(Element.readUnsignedInteger(innerBytes));
            }
            else if (Element.compare(id, _ebmlMaxSizeLengthId))
            {
                setEbmlMaxSizeLength(Element.readUnsignedInteger(innerBytes));
            }
            else if (Element.compare(id, _docTypeId))
            {
                // A parsed DocType replaces the "matroska" default. Through the string check in
                // getInnerBytes, a value such as "webm" will be written back even when defaults
                // are not forced.
                setDocType(Element.readString(innerBytes));
            }
            else if (Element.compare(id, _docTypeVersionId))
            {
                setDocTypeVersion(Element.readUnsignedInteger(innerBytes));
            }
            else if (Element.compare(id, _docTypeReadVersionId))
            {
                setDocTypeReadVersion(Element.readUnsignedInteger(innerBytes));
            }
            else
            {
                // An unknown child is only logged. Its bytes have already been passed over by the
                // index, so parsing continues with the next child and the element is not kept for
                // reserialization.
                Log.warn("Unrecognized ID in MatroskaEbml: " + BitAssistant.getHexString(id));
            }
        }
    }

    /// <summary>
    /// These two-byte child IDs are shared by parsing and serialization, so changing one changes
    /// both what is recognized and what is written. C# runs this before any instance or static
    /// member use, so the arrays are never null when read.
    /// </summary>
    static Ebml()
    {
        _ebmlVersionId = new byte[] {
			                                    0x42,
			                                    0x86
			                                    };
        _ebmlReadVersionId = new byte[] {
			                                        0x42,
			                                        0xF7
			                                        };
        _ebmlMaxIdLengthId = new byte[] {
			                                        0x42,
			                                        0xF2
			                                        };
        _ebmlMaxSizeLengthId = new byte[] {
			                                          0x42,
			                                          0xF3
			                                          };
        _docTypeId = new byte[] {
			                               0x42,
			                               0x82
			                               };
        _docTypeVersionId = new byte[] {
			                                       0x42,
			                                       0x87
			                                       };
        _docTypeReadVersionId = new byte[] {
			                                           0x42,
			                                           0x85
			                                           };
    }
}
}
