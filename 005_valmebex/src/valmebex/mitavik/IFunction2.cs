namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 2 argument(s) and returning a value (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IFunction2
    {
        object invoke(object arg1, object arg2);
    }
}
