/*
 * Holds one partition's drive, file system, protection flag, total and used capacity and volume,
 * either passed in directly or copied at a given index out of a Zalneren.PartitionInfo.
 */
namespace SmartRecoveryNet
{
    public class PartitionInfo
    {
        private string _drive;
        private string _fs;
        private bool _protected;
        private double _totalCpacity;
        private double _usedCpacuty;
        private string _volume;

        public PartitionInfo(string drive,string fs,bool @protected,double totalCpacity,double usedCpacuty,string volume)
        {
            this._drive = drive;
            this._volume = volume;
            this._usedCpacuty = usedCpacuty;
            this._totalCpacity = totalCpacity;
            this._protected = @protected;
            this._fs = fs;
            
        }
        /// <summary>
        /// Copies each value at index out of refPartitionInfo at construction and keeps no
        /// reference to it, so the object stays a snapshot; PartitionInfoList passes indexes 0 to
        /// Count-1.
        /// </summary>
        public PartitionInfo(Zalneren.PartitionInfo refPartitionInfo, int index)
        {
            this._drive = refPartitionInfo[index];
            this._fs = refPartitionInfo.get_Fs(index);
            this._protected = refPartitionInfo.get_Protected(index);
            this._totalCpacity = refPartitionInfo.get_TotalCapacity(index);
            this._usedCpacuty = refPartitionInfo.get_UsedCapacity(index);
            this._volume = refPartitionInfo.get_Volume(index);
        }
        public string Drive { get { return _drive; } }
        public string Fs { get { return _fs; } }
        public bool Protected { get { return _protected; } }
        public double TotalCpacity { get { return _totalCpacity; } }
        public double UsedCpacuty { get { return _usedCpacuty; } }
        /// <summary>
        /// Volume is the only member that can change after construction.
        /// </summary>
        public string Volume { get { return _volume; } set { _volume = value; } }

    }
}
