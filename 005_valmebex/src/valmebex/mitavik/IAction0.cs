namespace valmebex.mitavik
{
    /// <summary>
    /// A callback taking 0 argument(s) and returning nothing (generics erased as the Java compiler leaves them).
    /// </summary>
    public interface IAction0
    {
        void invoke();
    }
}
