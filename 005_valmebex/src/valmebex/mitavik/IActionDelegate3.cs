namespace valmebex.mitavik
{
    /// <summary>
    /// An IAction3 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IActionDelegate3 : IAction3
    {
        string getId();
    }
}
