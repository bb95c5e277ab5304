namespace valmebex.mitavik
{
    /// <summary>
    /// A stream that audio/video synchronization can use.
    /// </summary>
    public interface ISynchronizableStream
    {
    }
}
