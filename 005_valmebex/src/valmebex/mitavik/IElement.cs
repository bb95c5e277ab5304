namespace valmebex.mitavik
{
    /// <summary>
    /// An element of the media pipeline (a source, sink, pipe, track or branch).
    /// </summary>
    public interface IElement
    {
        string getId();
    }
}
