namespace valmebex.mitavik
{
    /// <summary>
    /// An IFunction4 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IFunctionDelegate4 : IFunction4
    {
        string getId();
    }
}
