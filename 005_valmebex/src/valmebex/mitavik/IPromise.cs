namespace valmebex.mitavik
{
    /// <summary>
    /// The settling side of a promise: a dependent promise is resolved or rejected through this
    /// when the promise it waits on settles.
    /// </summary>
    public interface IPromise
    {
        bool resolve(object result);
        bool reject(java.lang.Exception exception);
        Future resolveAsync(object result);
        Future rejectAsync(java.lang.Exception exception);
    }
}
