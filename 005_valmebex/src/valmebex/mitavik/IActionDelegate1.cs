namespace valmebex.mitavik
{
    /// <summary>
    /// An IAction1 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IActionDelegate1 : IAction1
    {
        string getId();
    }
}
