namespace Zalneren
{
    /// <summary>
    /// The engine's partition list (IRefetch.PartInfo), read by position: the indexer gives the
    /// drive, the get_ members the other columns of that entry. Refresh re-reads the partitions.
    /// </summary>
    public interface PartitionInfo
    {
        string this[int index] { get; }
        string get_Fs(int index);
        bool get_Protected(int index);
        double get_TotalCapacity(int index);
        double get_UsedCapacity(int index);
        string get_Volume(int index);
        void Refresh();
        int Count { get; }
    }
}
