using IKVM;

namespace valmebex.mitavik.matroska
{
/// <summary>
/// Container element whose payload is a run of child elements. Only ContentEncoding children are
/// kept; any other child is logged and dropped, so it is not written back out by getInnerBytes.
/// </summary>
public class ContentEncodings : Element
{
    #region Constructors

    public ContentEncodings()
    { }

    public ContentEncodings(byte[] bytes) : this()
    {
        var encodings = new java.util.ArrayList();

        // The holder passed to each read carries the advanced position back. Index must be updated
        // after both the ID read and the value read, otherwise the next read would start on bytes
        // already consumed.
        var index = 0;
        while (index < bytes.Length)
        {
            byte[] id;
            byte[] innerBytes;

            var idInt = new IntegerHolder(index);
            id = Element.readId(bytes, index, idInt);
            index = idInt.getValue();

            var sizeInt = new IntegerHolder(index);
            innerBytes = Element.readValue(bytes, index, sizeInt);
            index = sizeInt.getValue();

            // Repeated ContentEncoding children are all kept, in the order they appear in the
            // bytes.
            if (Element.compare(id, ContentEncoding.getEbmlId()))
            {
                encodings.add(new ContentEncoding(innerBytes));
            }
            else
            {
                Log.warn("Unrecognized ID in MatroskaContentEncodings: " + BitAssistant.getHexString(id));
            }
        }

        // When no ContentEncoding child is found the field stays null rather than becoming an
        // empty array, so callers of getContentEncodingElements must handle null.
        if (encodings.size() > 0)
        {
            setContentEncodingElements((ContentEncoding[])encodings.toArray(new ContentEncoding[] { }));
        }
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// Contains all the metadata about the ways in which the data in the Encoded Clusters (see [[#clusters]]) element have been encoded. The configuration of these items depends on the codec used and MUST be supported by both the reader and the muxer. This Element MAY occur more than once in a Segment if there are several encodings of the clusters. This Element MUST be written so as to preserve the original bitstream for the Tracks' CodecIDs. Muxers MUST contain at least one of these elements in Segments they generate. Readers SHOULD ignore the entire Segment when they cannot decode or decrypt all ContentEncodings in the Tracks they read.
    /// </summary>	
    private ContentEncoding[] _contentEncodingElements;

    #endregion

    #region Public Methods

    public virtual void setContentEncodingElements(ContentEncoding[] value)
    {
        _contentEncodingElements = value;
    }

    /// <summary>
    /// A new array is built on each call, so a caller that modifies the returned ID does not affect
    /// later calls.
    /// </summary>
    public static byte[] getEbmlId()
    {
        byte[] ebmlId = {
                0x6D,
                0x80
                };

        return ebmlId;
    }

    public virtual ContentEncoding[] getContentEncodingElements()
    {
        return _contentEncodingElements;
    }

    public override byte[] getId()
    {
        return getEbmlId();
    }

    #endregion

    #region Protected Methods

    protected internal override byte[] getInnerBytes()
    {
        ByteOutputStream stream = new ByteOutputStream();

        // A null list writes an empty payload rather than failing.
        if (getContentEncodingElements() != null)
        {
            foreach (ContentEncoding encoding in getContentEncodingElements())
            {
                stream.writeBuffer(encoding.getBytes());
            }
        }

        return stream.toArray();
    }

    #endregion
}
}
