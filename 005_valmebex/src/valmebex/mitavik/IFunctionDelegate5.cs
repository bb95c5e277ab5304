namespace valmebex.mitavik
{
    /// <summary>
    /// An IFunction5 that carries an id, so that it can be found and removed again from a callback list.
    /// </summary>
    public interface IFunctionDelegate5 : IFunction5
    {
        string getId();
    }
}
