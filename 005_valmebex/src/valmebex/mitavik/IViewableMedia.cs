namespace valmebex.mitavik
{
    /// <summary>
    /// Media that has a view.
    /// </summary>
    public interface IViewableMedia
    {
        string getId();
        object getView();
    }
}
