namespace valmebex.mitavik
{
    /// <summary>
    /// A video element of the media pipeline.
    /// </summary>
    public interface IVideoElement : GardaRaElement
    {
    }
}
