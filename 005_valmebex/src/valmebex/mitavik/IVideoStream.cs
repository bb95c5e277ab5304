namespace valmebex.mitavik
{
    /// <summary>
    /// A video stream of a connection.
    /// </summary>
    public interface IVideoStream : GardaRaStream
    {
    }
}
