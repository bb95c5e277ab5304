namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 0 argument(s) and returning a value (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IFunction0
    {
        object invoke();
    }
}
