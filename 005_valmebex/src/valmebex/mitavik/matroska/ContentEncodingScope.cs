namespace valmebex.mitavik.matroska
{
/// <summary>
/// Scope flags for a ContentEncoding. Each value is a distinct power of two, so they can be
/// combined with bitwise OR; for example 0x1 | 0x2 gives 3.
/// </summary>
public class ContentEncodingScope
{
    #region Public Methods

    /// <summary>
    /// Scope 1 Frame
    /// Indicates that this `ContentEncoding` applies to frame contents.
    /// </summary>
    public static long getAll()
    {
        return 0x1;
    }

    /// <summary>
    /// Scope 2 CodecPrivate
    /// Indicates that this `ContentEncoding` applies to `CodecPrivate`.
    /// </summary>
    public static long getCodecPrivate()
    {
        return 0x2;
    }

    /// <summary>
    /// Scope 4 ContentCompression
    /// Indicates that this `ContentEncoding` is a `ContentCompression` and `ContentCompAlgo` is `0x0` (Zlib) or `0x1` (bzlib0).
    /// </summary>
    public static long getContentCompressionInNextContentEncoding()
    {
        return 0x4;
    }

    #endregion
}
}
