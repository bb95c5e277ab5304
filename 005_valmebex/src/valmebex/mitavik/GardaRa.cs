namespace valmebex.mitavik
{
    /// <summary>
    /// A media object holding audio and video tracks.
    /// </summary>
    public interface GardaRa
    {
        IAudioTrack[] getAudioTracks();
        IVideoTrack[] getVideoTracks();
    }
}
