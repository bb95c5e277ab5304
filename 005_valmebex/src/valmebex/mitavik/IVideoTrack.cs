namespace valmebex.mitavik
{
    /// <summary>
    /// A video track.
    /// </summary>
    public interface IVideoTrack : GardaRaTrack
    {
    }
}
