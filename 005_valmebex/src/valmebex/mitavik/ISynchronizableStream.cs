namespace valmebex.mitavik
{
    /// <summary>
    /// A stream that audio/video synchronization can use.
    /// </summary>
    public interface ISynchronizableStream
    {
        string getId();

        StreamType getType();

        string getRemoteDescriptionMediaId();

        ISynchronizer[] getSynchronizers();

        void addOnMasterSynchronizeContextReady(IAction1 value);

        void setSynchronizeContext(SynchronizeContext value);

        void synchronize(bool master);
    }
}
