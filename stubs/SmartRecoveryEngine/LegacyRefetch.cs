// Stand-in for the older snapshot engine's automation objects (refetch, its configuration, partitions and recovery points).
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SmartRecoveryEngine
{
    /// <summary>
    /// The older engine's main object over EngineStore. Recovery points are addressed by key, the
    /// point's position (0 = baseline); -1 means the current point. States and trial values are the
    /// engine's numbers (state 0 installed, 2 install mode; trial 0 registered, 1 on trial, 2 expired).
    /// </summary>
    public class LegacyRefetch
    {
        public string VersionInfo { get { return "10.0 (stand-in)"; } }

        public int State { get { lock (EngineStore.Sync) return EngineStore.InstallMode ? 2 : 0; } }

        public int Trial
        {
            get
            {
                lock (EngineStore.Sync)
                    return EngineStore.LicenceState == "registered" ? 0 : (EngineStore.LicenceState == "trial" && EngineStore.TrialEnd > DateTime.Now) ? 1 : 2;
            }
        }

        /// <summary>"Licenses:n\r\nOrganization:name\r\nDate:d" when registered, else the trial text "... in n days".</summary>
        public string RegisterInfo
        {
            get
            {
                lock (EngineStore.Sync)
                {
                    if (Trial == 0)
                        return string.Format("Licenses:{0}\r\nOrganization:{1}\r\nDate: {2}", EngineStore.LicenceCount, EngineStore.LicenceName, EngineStore.LicenceDate);
                    int days = Math.Max(0, (int)Math.Ceiling((EngineStore.TrialEnd - DateTime.Now).TotalDays));
                    return string.Format("Trial version, expires in {0} days", days);
                }
            }
        }

        public LegacyConfiguration Configuration { get { return new LegacyConfiguration(); } }
        public LegacyPartitionInfo PartInfo { get { return new LegacyPartitionInfo(); } }
        public LegacyRePoint RecoveryPoint { get { return new LegacyRePoint(); } }

        /// <summary>Action 0 saves a new point; action 1 (flush) updates point toRp, or the point named bstrName when toRp is -1.</summary>
        public void Save(int action, string bstrName, object vtReserver, int toRp, object vRestart)
        {
            SaveEx(action, bstrName, vtReserver, toRp, 0, null);
        }

        /// <summary>As Save; flag 512 locks the new point.</summary>
        public void SaveEx(int action, string bstrName, object vtReserver, int toRp, uint dwFlag, string bstrTipImgPath)
        {
            lock (EngineStore.Sync)
            {
                if (action == 1)
                {
                    StoredPoint point = toRp >= 0 ? At(toRp) : EngineStore.Points.FirstOrDefault(p => p.Name == bstrName);
                    if (point == null)
                        throw EngineStore.Error(EngineErrors.E_FET_NOTEXSITLEVEL, "Recovery point does not exist: " + bstrName);
                    point.Time = EngineStore.NextTime();
                    EngineStore.CurrentGuid = point.Guid;
                    return;
                }
                if (EngineStore.Points.Count >= EngineStore.MaxCount)
                    throw EngineStore.Error(EngineErrors.E_FET_NOFREELEVEL, "No free recovery point");
                if (EngineStore.Points.Any(p => p.Name == bstrName))
                    throw EngineStore.Error(EngineErrors.E_FET_EXISTLEVELNAME, "Recovery point name already exists");
                StoredPoint saved = new StoredPoint { Guid = EngineStore.NewGuid(), Name = bstrName, Description = Convert.ToString(vtReserver), Time = EngineStore.NextTime(), Locked = (dwFlag & 512) != 0 };
                EngineStore.Points.Add(saved);
                EngineStore.CurrentGuid = saved.Guid;
            }
        }

        public void Recover(int toRp, object vRestart)
        {
            lock (EngineStore.Sync)
                EngineStore.CurrentGuid = At(toRp).Guid;
        }

        public void Uninstall(int toRp, object vRestart)
        {
            Delete(toRp, vRestart);
        }

        public void Delete(int toRp, object vRestart)
        {
            lock (EngineStore.Sync)
                EngineStore.Remove(At(toRp));
        }

        /// <summary>This stand-in has no vendor activation server: every registration is refused.</summary>
        public void Register(string bstrOrganizedName, string bstrSerialCode)
        {
            throw new COMException("Registration refused: the activation server can't be reached", unchecked((int)0x80004005));
        }

        public bool CheckPassword(string bstrPwd)
        {
            lock (EngineStore.Sync)
                return (bstrPwd ?? "") == (EngineStore.Password ?? "");
        }

        internal static StoredPoint At(int key)
        {
            if (key == -1)
                return EngineStore.Current;
            if (key < 0 || key >= EngineStore.Points.Count)
                throw EngineStore.Error(EngineErrors.E_FET_NOTEXSITLEVEL, "Recovery point does not exist: " + key);
            return EngineStore.Points[key];
        }
    }

    public class LegacyConfiguration
    {
        public string Password
        {
            get { lock (EngineStore.Sync) return EngineStore.Password; }
            set { lock (EngineStore.Sync) EngineStore.Password = value ?? ""; }
        }

        public int MaxRpCount { get { lock (EngineStore.Sync) return EngineStore.MaxCount; } }

        /// <summary>Modes 0 auto recovery, 1 timed recovery, 2 no recovery, 3 auto save.</summary>
        public void SetRemode(int mode, object vDays)
        {
            string[] names = { "AutoRecover", "TimingRecover", "AutoReserve", "AutoSave" };
            lock (EngineStore.Sync)
                EngineStore.Mode = names[mode];
        }

        public void SetAutoParam(int type, int nDays, int nTimeHour, int nTimeMinutes)
        {
        }
    }

    public class LegacyPartitionInfo
    {
        public int Count { get { lock (EngineStore.Sync) return EngineStore.Partitions.Count; } }
        public string get_Item(int index) { lock (EngineStore.Sync) return EngineStore.Partitions[index].Letter; }
        public string get_Fs(int index) { lock (EngineStore.Sync) return EngineStore.Partitions[index].Fs; }
        public bool get_Protected(int index) { lock (EngineStore.Sync) return EngineStore.Partitions[index].Protected; }
        public double get_TotalCapacity(int index) { lock (EngineStore.Sync) return EngineStore.Partitions[index].TotalCapacity; }
        public double get_UsedCapacity(int index) { lock (EngineStore.Sync) return EngineStore.Partitions[index].UsedCapacity; }
        public string get_Volume(int index) { lock (EngineStore.Sync) return EngineStore.Partitions[index].Volume; }
        public void Refresh() { }
    }

    public class LegacyRePoint
    {
        public int Count { get { lock (EngineStore.Sync) return EngineStore.Points.Count; } }
        public string QueryName(int key) { lock (EngineStore.Sync) return LegacyRefetch.At(key).Name; }
        public object QueryDetail(int key) { lock (EngineStore.Sync) return LegacyRefetch.At(key).Description; }
        public DateTime QueryDate(int key) { lock (EngineStore.Sync) return LegacyRefetch.At(key).Time; }
        public void SetName(int key, string name) { lock (EngineStore.Sync) LegacyRefetch.At(key).Name = name; }
        public int Find(string name) { lock (EngineStore.Sync) return EngineStore.Points.FindIndex(p => p.Name == name); }
        public int CurrentRp { get { lock (EngineStore.Sync) return EngineStore.Points.FindIndex(p => p.Guid == EngineStore.CurrentGuid); } }
    }
}
