namespace valmebex.mitavik
{
    /// <summary>
    /// An IAction6 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IActionDelegate6 : IAction6
    {
        string getId();
    }
}
