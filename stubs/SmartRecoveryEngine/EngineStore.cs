// Stand-in for the disk snapshot engine's persistent state (kept by its driver on Windows): held in memory here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SmartRecoveryEngine
{
    /// <summary>One recovery point as the engine keeps it.</summary>
    public class StoredPoint
    {
        public string Guid;
        public string Name;
        public string Description;
        public DateTime Time;
        public bool Locked;
    }

    /// <summary>One partition as the engine reports it.</summary>
    public class StoredPartition
    {
        public string Letter;
        public string Fs = "NTFS";
        public bool Protected;
        public double TotalCapacity;
        public double UsedCapacity;
        public string Volume = "";
    }

    /// <summary>
    /// The engine's state, shared by every engine object (as the driver's state is shared by every COM
    /// client). Points are kept oldest first; the first one is the baseline (root).
    /// </summary>
    public static class EngineStore
    {
        public static readonly object Sync = new object();

        /// <summary>False makes creating an engine object fail as an unregistered COM class does.</summary>
        public static bool Installed = true;
        public static int MaxCount;
        public static List<StoredPoint> Points = new List<StoredPoint>();
        public static string CurrentGuid;
        public static string Password;
        public static string Mode;
        /// <summary>"trial", "registered" or "expired".</summary>
        public static string LicenceState;
        public static DateTime TrialEnd;
        public static string LicenceName;
        public static string LicenceDate;
        public static int LicenceCount;
        public static int Warning;
        public static int AutoDetectWU;
        public static bool InstallMode;
        public static bool ShowDosUI;
        public static string DosBackground;
        public static List<StoredPartition> Partitions = new List<StoredPartition>();

        static EngineStore()
        {
            Reset();
        }

        /// <summary>
        /// A freshly installed engine: one baseline point, an empty password, a 30-day trial and one
        /// protected system partition.
        /// </summary>
        public static void Reset(int maxCount = 4, string password = "")
        {
            lock (Sync)
            {
                Installed = true;
                MaxCount = maxCount;
                Points = new List<StoredPoint>();
                Points.Add(new StoredPoint { Guid = NewGuid(), Name = "First Setup", Description = "", Time = DateTime.Now });
                CurrentGuid = Points[0].Guid;
                Password = password;
                Mode = "AutoRecover";
                LicenceState = "trial";
                TrialEnd = DateTime.Now.AddDays(30);
                LicenceName = null;
                LicenceDate = null;
                LicenceCount = 0;
                Warning = 0;
                AutoDetectWU = -1;
                InstallMode = false;
                ShowDosUI = false;
                DosBackground = null;
                Partitions = new List<StoredPartition>
                {
                    new StoredPartition { Letter = "C:", Protected = true, TotalCapacity = 100e9, UsedCapacity = 40e9, Volume = "System" },
                    new StoredPartition { Letter = "D:", Protected = false, TotalCapacity = 200e9, UsedCapacity = 10e9, Volume = "Data" },
                };
            }
        }

        public static string NewGuid()
        {
            return "{" + System.Guid.NewGuid().ToString().ToUpperInvariant() + "}";
        }

        /// <summary>A new point's time is never earlier than the last one's, so time order is save order.</summary>
        internal static DateTime NextTime()
        {
            DateTime now = DateTime.Now;
            DateTime last = Points.Count > 0 ? Points.Max(p => p.Time) : DateTime.MinValue;
            return now > last ? now : last.AddSeconds(1);
        }

        internal static StoredPoint ByGuid(string guid)
        {
            StoredPoint point = Points.FirstOrDefault(p => string.Equals(p.Guid, guid, StringComparison.OrdinalIgnoreCase));
            if (point == null)
                throw Error(EngineErrors.E_FET_NOTEXSITLEVEL, "Recovery point does not exist: " + guid);
            return point;
        }

        internal static StoredPoint Current
        {
            get { return Points.FirstOrDefault(p => p.Guid == CurrentGuid); }
        }

        /// <summary>Removes a point; the baseline can't be removed, nor a locked point.</summary>
        internal static void Remove(StoredPoint point)
        {
            if (point == Points[0])
                throw Error(EngineErrors.E_FET_DELETELEVEL, "The baseline can't be deleted");
            if (point.Locked)
                throw Error(EngineErrors.E_FET_REPOINT_IS_LOCKED, "Recovery point is locked");
            Points.Remove(point);
            if (CurrentGuid == point.Guid)
                CurrentGuid = Points[0].Guid;
        }

        /// <summary>The engine reports failures as COM errors: facility ITF, the engine's code in the low word.</summary>
        internal static COMException Error(int code, string message)
        {
            return new COMException(message, unchecked((int)0x80040000) | code);
        }
    }

    /// <summary>The engine's error codes (low word of the HRESULT).</summary>
    public static class EngineErrors
    {
        public const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
        public const int E_FET_NOFREELEVEL = 0x1005;
        public const int E_FET_NOTEXSITLEVEL = 0x1116;
        public const int E_FET_DELETELEVEL = 0x1119;
        public const int E_FET_EXISTLEVELNAME = 0x1120;
        public const int E_FET_REPOINT_IS_LOCKED = 0x1202;
    }
}
