namespace valmebex.mitavik
{
    /// <summary>
    /// An IAction5 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IActionDelegate5 : IAction5
    {
        string getId();
    }
}
