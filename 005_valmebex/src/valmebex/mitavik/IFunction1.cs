namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 1 argument(s) and returning a value (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IFunction1
    {
        object invoke(object arg1);
    }
}
