namespace valmebex.mitavik
{
    /// <summary>
    /// An audio output.
    /// </summary>
    public interface IAudioOutput : GardaRaOutput, IAudioElement
    {
        AudioConfig getConfig();
        void addOnRaiseFrame(IAction1 value);
        void removeOnRaiseFrame(IAction1 value);
    }
}
