namespace valmebex.mitavik
{
    /// <summary>
    /// An IFunction0 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IFunctionDelegate0 : IFunction0
    {
        string getId();
    }
}
