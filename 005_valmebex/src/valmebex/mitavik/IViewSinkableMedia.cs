namespace valmebex.mitavik
{
    /// <summary>
    /// Media whose video can be shown in a view sink.
    /// </summary>
    public interface IViewSinkableMedia
    {
        IViewSink getViewSink();
    }
}
