namespace valmebex.mitavik
{
    /// <summary>
    /// An audio input.
    /// </summary>
    public interface IAudioInput : GardaRaInput, IAudioElement
    {
        AudioConfig getConfig();
        void addOnProcessFrame(IAction1 value);
        void removeOnProcessFrame(IAction1 value);
    }
}
