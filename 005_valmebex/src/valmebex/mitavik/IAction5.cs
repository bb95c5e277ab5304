namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 5 argument(s) and returning nothing (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IAction5
    {
        void invoke(object arg1, object arg2, object arg3, object arg4, object arg5);
    }
}
