namespace valmebex.mitavik
{
    /// <summary>
    /// A media stream of a connection.
    /// </summary>
    public interface GardaRaStream
    {
    }
}
