namespace valmebex.mitavik
{
    /// <summary>
    /// A peer connection's streams, as ConnectionBase hands them out (written from its callers).
    /// </summary>
    public interface IConnection
    {
        object getAudioStream();

        object getVideoStream();

        object getDataStream();

        object[] getAudioStreams();

        object[] getVideoStreams();

        object[] getDataStreams();

        object[] getStreams();
    }
}
