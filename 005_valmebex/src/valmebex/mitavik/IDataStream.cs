namespace valmebex.mitavik
{
    /// <summary>
    /// A data stream of a connection: it carries the data channels.
    /// </summary>
    public interface IDataStream : IStream
    {
        object[] getChannels();
    }
}
