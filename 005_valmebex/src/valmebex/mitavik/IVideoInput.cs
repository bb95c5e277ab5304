namespace valmebex.mitavik
{
    /// <summary>
    /// A video input.
    /// </summary>
    public interface IVideoInput : GardaRaInput, IVideoElement
    {
    }
}
