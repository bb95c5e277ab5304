namespace valmebex.mitavik
{
    /// <summary>
    /// A video input.
    /// </summary>
    public interface IVideoInput : GardaRaInput, IVideoElement
    {
        void addOnProcessFrame(IAction1 value);
        void removeOnProcessFrame(IAction1 value);
    }
}
