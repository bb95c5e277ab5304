using System;

namespace Zalneren
{
    /// <summary>
    /// The engine's recovery points (IRefetch.RecoveryPoint), addressed by key 0..Count-1. Find gives
    /// the key of a name or -1; CurrentRp the key of the point the system runs on.
    /// </summary>
    public interface RePoint
    {
        int Count { get; }
        string QueryName(int key);
        object QueryDetail(int key);
        DateTime QueryDate(int key);
        void SetName(int key, string name);
        int Find(string name);
        int CurrentRp { get; }
    }
}
