namespace valmebex.mitavik
{
    /// <summary>
    /// A media track: a chain of media elements.
    /// </summary>
    public interface GardaRaTrack
    {
        bool getMuted();
        void setMuted(bool value);
    }
}
