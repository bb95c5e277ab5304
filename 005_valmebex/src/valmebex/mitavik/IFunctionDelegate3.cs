namespace valmebex.mitavik
{
    /// <summary>
    /// An IFunction3 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IFunctionDelegate3 : IFunction3
    {
        string getId();
    }
}
