namespace valmebex.mitavik
{
    /// <summary>
    /// Remote media (received from a peer).
    /// </summary>
    public interface IRemoteMedia : GardaRa
    {
    }
}
