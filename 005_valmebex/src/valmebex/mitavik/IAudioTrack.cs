namespace valmebex.mitavik
{
    /// <summary>
    /// An audio track.
    /// </summary>
    public interface IAudioTrack : GardaRaTrack
    {
        double getGain();
        void setGain(double value);
        double getVolume();
        void setVolume(double value);
    }
}
