namespace valmebex.mitavik
{
    /// <summary>
    /// A data channel of a data stream, as its users see it.
    /// </summary>
    public interface IDataChannel
    {
    }
}
