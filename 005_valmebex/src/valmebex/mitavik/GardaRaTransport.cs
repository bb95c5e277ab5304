namespace valmebex.mitavik
{
    /// <summary>
    /// A media transport of a connection (carries RTP/RTCP).
    /// </summary>
    public interface GardaRaTransport
    {
        bool hasNegotiatedPayloadType(int payloadType);

        long[] getRemoteSynchronizationSources();

        bool hasRemoteSynchronizationSource(long synchronizationSource);

        string getId();

        MediaTransportState getState();

        void addOnStateChange(IAction1 value);

        void removeOnStateChange(IAction1 value);
    }
}
