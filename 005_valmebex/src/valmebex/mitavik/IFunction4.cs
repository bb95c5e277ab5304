namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 4 argument(s) and returning a value (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IFunction4
    {
        object invoke(object arg1, object arg2, object arg3, object arg4);
    }
}
