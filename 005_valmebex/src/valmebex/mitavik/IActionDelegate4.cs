namespace valmebex.mitavik
{
    /// <summary>
    /// An IAction4 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IActionDelegate4 : IAction4
    {
        string getId();
    }
}
