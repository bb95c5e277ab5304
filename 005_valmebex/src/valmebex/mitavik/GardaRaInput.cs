namespace valmebex.mitavik
{
    /// <summary>
    /// A media input: takes frames of one format from its media outputs.
    /// </summary>
    public interface GardaRaInput : IInput, GardaRaElement
    {
        void addInput(GardaRaOutput input);
        bool removeInput(GardaRaOutput input);
        void addOnDisabledChange(IAction0 value);
        void removeOnDisabledChange(IAction0 value);
        MediaFormat getInputFormat();
        int getMaxInputBitrate();
        string getPipelineJsonFromInput();
        bool processFrame(MediaFrame frame);
        Error processSdpMediaDescriptionFromInput(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription);
        void processStatsFromInput(MediaTrackStats stats);
    }
}
