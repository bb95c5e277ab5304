namespace valmebex.mitavik
{
    /// <summary>
    /// An IFunction1 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IFunctionDelegate1 : IFunction1
    {
        string getId();
    }
}
