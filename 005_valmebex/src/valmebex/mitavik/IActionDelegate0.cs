namespace valmebex.mitavik
{
    /// <summary>
    /// An IAction0 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IActionDelegate0 : IAction0
    {
        string getId();
    }
}
