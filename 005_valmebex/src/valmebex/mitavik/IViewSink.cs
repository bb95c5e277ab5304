namespace valmebex.mitavik
{
    /// <summary>
    /// A video sink that shows frames in a view.
    /// </summary>
    public interface IViewSink
    {
        object getView();
    }
}
