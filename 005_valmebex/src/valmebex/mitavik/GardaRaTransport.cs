namespace valmebex.mitavik
{
    /// <summary>
    /// A media transport of a connection (carries RTP/RTCP).
    /// </summary>
    public interface GardaRaTransport
    {
    }
}
