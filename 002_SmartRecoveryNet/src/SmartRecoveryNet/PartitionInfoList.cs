/*
 * A List of PartitionInfo snapshots, one per index of the wrapped Zalneren.PartitionInfo, rebuilt
 * by Refersh, which the constructor calls once.
 */
using System.Collections.Generic;

namespace SmartRecoveryNet
{
    public  class PartitionInfoList: List<PartitionInfo>
    {
        Zalneren.PartitionInfo _refPartitionInfo;
        public PartitionInfoList(Zalneren.PartitionInfo refPartitionInfo)
        {
            _refPartitionInfo = refPartitionInfo;
            this.Refersh();
        }
        public void Refersh()
        {
            // Clearing first means a failing source Refresh leaves the list empty.
            this.Clear();
            _refPartitionInfo.Refresh();
            for (int i = 0; i < _refPartitionInfo.Count; i++)
			{
			    this.Add(new PartitionInfo(_refPartitionInfo, i));
			} 
            
        }
    }
}
