namespace valmebex.mitavik
{
    /// <summary>
    /// A media output: raises frames of one format to its media inputs.
    /// </summary>
    public interface GardaRaOutput : IOutput, GardaRaElement
    {
        void addOutput(GardaRaInput output);
        bool removeOutput(GardaRaInput output);
        MediaFormat getOutputFormat();
        int getFirSequenceNumber();
        void incrementFirSequenceNumber();
        string getPipelineJsonFromOutput();
        void processControlFrames(MediaControlFrame[] controlFrames);
        bool processGetMuteFromStream();
        void processSetMuteFromStream(bool mute);
        Error processSdpMediaDescriptionFromOutput(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription);
        void processStatsFromOutput(MediaTrackStats stats);
    }
}
