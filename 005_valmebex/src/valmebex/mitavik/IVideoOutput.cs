namespace valmebex.mitavik
{
    /// <summary>
    /// A video output.
    /// </summary>
    public interface IVideoOutput : GardaRaOutput, IVideoElement
    {
        void addOnRaiseFrame(IAction1 value);
        void removeOnRaiseFrame(IAction1 value);
    }
}
