namespace valmebex.mitavik
{
    /// <summary>
    /// Synchronizes frames of one stream against another's.
    /// </summary>
    public interface ISynchronizer
    {
        void setMasterSystemTimestamp(long value);

        void synchronize(ISynchronizer[] slaves);
    }
}
