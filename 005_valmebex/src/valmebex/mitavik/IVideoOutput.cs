namespace valmebex.mitavik
{
    /// <summary>
    /// A video output.
    /// </summary>
    public interface IVideoOutput : GardaRaOutput, IVideoElement
    {
    }
}
