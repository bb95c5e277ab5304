namespace valmebex.mitavik
{
    /// <summary>
    /// An audio element of the media pipeline.
    /// </summary>
    public interface IAudioElement : GardaRaElement
    {
    }
}
