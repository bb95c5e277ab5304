namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 1 argument(s) and returning nothing (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IAction1
    {
        void invoke(object arg1);
    }
}
