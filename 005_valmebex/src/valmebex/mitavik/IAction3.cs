namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 3 argument(s) and returning nothing (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IAction3
    {
        void invoke(object arg1, object arg2, object arg3);
    }
}
