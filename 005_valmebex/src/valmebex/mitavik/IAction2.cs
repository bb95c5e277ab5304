namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 2 argument(s) and returning nothing (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IAction2
    {
        void invoke(object arg1, object arg2);
    }
}
