namespace valmebex.mitavik
{
    /// <summary>
    /// Local media (captured here).
    /// </summary>
    public interface ILocalMedia : GardaRa
    {
    }
}
