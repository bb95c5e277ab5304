namespace valmebex.mitavik
{
    /// <summary>
    /// An IFunction2 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IFunctionDelegate2 : IFunction2
    {
        string getId();
    }
}
