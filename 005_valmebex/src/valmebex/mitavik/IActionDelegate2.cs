namespace valmebex.mitavik
{
    /// <summary>
    /// An IAction2 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IActionDelegate2 : IAction2
    {
        string getId();
    }
}
