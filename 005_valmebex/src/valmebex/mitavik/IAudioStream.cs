namespace valmebex.mitavik
{
    /// <summary>
    /// An audio stream of a connection.
    /// </summary>
    public interface IAudioStream : GardaRaStream
    {
    }
}
