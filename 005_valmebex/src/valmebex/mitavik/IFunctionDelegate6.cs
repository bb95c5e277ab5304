namespace valmebex.mitavik
{
    /// <summary>
    /// An IFunction6 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IFunctionDelegate6 : IFunction6
    {
        string getId();
    }
}
