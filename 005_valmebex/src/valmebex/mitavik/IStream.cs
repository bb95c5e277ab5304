namespace valmebex.mitavik
{
    /// <summary>
    /// A stream of a connection (audio, video or data), as its users see it.
    /// </summary>
    public interface IStream
    {
    }
}
