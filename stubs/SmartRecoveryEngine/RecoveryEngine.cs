// Stand-in for the disk snapshot engine's (SmartRecovery 11 driver + service) COM server object; state in EngineStore.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace SmartRecoveryEngine
{
    /// <summary>
    /// The engine's automation object. Like the COM server, it answers in plain values and JSON text,
    /// and reports failures as COMException with the engine's error code in the low word.
    /// Restarts are not performed: a restore or uninstall takes effect at once.
    /// </summary>
    public class RecoveryEngine
    {
        /// <summary>Creating the object fails as an unregistered COM class does when the driver is absent.</summary>
        public RecoveryEngine()
        {
            if (!EngineStore.Installed)
                throw new COMException("Class not registered", EngineErrors.REGDB_E_CLASSNOTREG);
        }

        public string checkpassword(string password)
        {
            lock (EngineStore.Sync)
                return (password ?? "") == (EngineStore.Password ?? "") ? "correct" : "incorrect";
        }

        public void setpassword(string password)
        {
            lock (EngineStore.Sync)
                EngineStore.Password = password ?? "";
        }

        public int getmaxcount()
        {
            lock (EngineStore.Sync)
                return EngineStore.MaxCount;
        }

        public int getcount()
        {
            lock (EngineStore.Sync)
                return EngineStore.Points.Count;
        }

        /// <summary>
        /// Saves a new point, which becomes the current one. When the store is full, the point named by
        /// guidToUnlock is freed first; with none, the save fails (E_FET_NOFREELEVEL).
        /// </summary>
        public void save(string name, string desc, bool onSubsystem, bool showWinUI, bool lockPoint, string guidToUnlock, bool restart)
        {
            lock (EngineStore.Sync)
            {
                if (EngineStore.Points.Any(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)))
                    throw EngineStore.Error(EngineErrors.E_FET_EXISTLEVELNAME, "Recovery point name already exists");
                if (EngineStore.Points.Count >= EngineStore.MaxCount)
                {
                    if (string.IsNullOrEmpty(guidToUnlock))
                        throw EngineStore.Error(EngineErrors.E_FET_NOFREELEVEL, "No free recovery point");
                    EngineStore.Remove(EngineStore.ByGuid(guidToUnlock));
                }
                StoredPoint point = new StoredPoint { Guid = EngineStore.NewGuid(), Name = name, Description = desc ?? "", Time = EngineStore.NextTime(), Locked = lockPoint };
                EngineStore.Points.Add(point);
                EngineStore.CurrentGuid = point.Guid;
            }
        }

        public string getguid(string name)
        {
            lock (EngineStore.Sync)
            {
                StoredPoint point = EngineStore.Points.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (point == null)
                    throw EngineStore.Error(EngineErrors.E_FET_NOTEXSITLEVEL, "Recovery point does not exist: " + name);
                return point.Guid;
            }
        }

        /// <summary>Restores the system to the point, which becomes the current one.</summary>
        public void recover(string guid, bool restart)
        {
            lock (EngineStore.Sync)
                EngineStore.CurrentGuid = EngineStore.ByGuid(guid).Guid;
        }

        /// <summary>Updates the point (the baseline when guid is null) to the present system; it becomes current.</summary>
        public void update(string guid, bool restart)
        {
            lock (EngineStore.Sync)
            {
                StoredPoint point = guid == null ? EngineStore.Points[0] : EngineStore.ByGuid(guid);
                point.Time = EngineStore.NextTime();
                EngineStore.CurrentGuid = point.Guid;
            }
        }

        /// <summary>Removes the point (the current one when guid is null); the baseline and locked points stay.</summary>
        public void uninstall(string guid, bool restart)
        {
            lock (EngineStore.Sync)
                EngineStore.Remove(guid == null ? EngineStore.Current : EngineStore.ByGuid(guid));
        }

        /// <summary>Points as a JSON array: in save order, or by time with "asctime" / "desctime".</summary>
        public string getinfo(string sortby)
        {
            lock (EngineStore.Sync)
            {
                IEnumerable<StoredPoint> points = EngineStore.Points;
                if (sortby == "asctime") points = points.OrderBy(p => p.Time);
                else if (sortby == "desctime") points = points.OrderByDescending(p => p.Time);
                StoredPoint root = EngineStore.Points[0];
                return JsonConvert.SerializeObject(points.Select(p => new Dictionary<string, object>
                {
                    { "guid", p.Guid }, { "name", p.Name }, { "desc", p.Description },
                    { "time", p.Time.ToString("yyyy-MM-dd HH:mm:ss") },
                    { "isroot", p == root }, { "iscurr", p.Guid == EngineStore.CurrentGuid }, { "islock", p.Locked },
                }).ToList());
            }
        }

        public void setmode(string mode, object days, object hour, object minute, object weekday, object reserved)
        {
            lock (EngineStore.Sync)
                EngineStore.Mode = mode;
        }

        public string getmode()
        {
            lock (EngineStore.Sync)
                return JsonConvert.SerializeObject(new Dictionary<string, object> { { "mode", EngineStore.Mode } });
        }

        /// <summary>
        /// This stand-in has no vendor activation server to reach: every registration is refused as
        /// "cant_connect". Replies: "success", "serial_not_found", "no_more_activations", "cant_connect".
        /// </summary>
        public string register(string orgName, string serial)
        {
            return "cant_connect";
        }

        /// <summary>
        /// Licence state as JSON: "state", and "lic_name"/"lic_at"/"lic_count" when registered, or the
        /// trial's "remain" countdown {day, hour, min, sec} while on trial (all zero once it has run out).
        /// </summary>
        public string getstate()
        {
            lock (EngineStore.Sync)
            {
                var state = new Dictionary<string, object> { { "state", EngineStore.LicenceState } };
                if (EngineStore.LicenceState == "registered")
                {
                    state["lic_name"] = EngineStore.LicenceName;
                    state["lic_at"] = EngineStore.LicenceDate;
                    state["lic_count"] = EngineStore.LicenceCount;
                }
                else if (EngineStore.LicenceState == "trial")
                {
                    TimeSpan left = EngineStore.TrialEnd - DateTime.Now;
                    if (left < TimeSpan.Zero) left = TimeSpan.Zero;
                    state["remain"] = new Dictionary<string, int> { { "day", left.Days }, { "hour", left.Hours }, { "min", left.Minutes }, { "sec", left.Seconds } };
                }
                return JsonConvert.SerializeObject(state);
            }
        }

        public int getwarning()
        {
            lock (EngineStore.Sync)
                return EngineStore.Warning;
        }

        public void setwarning(int warning)
        {
            lock (EngineStore.Sync)
                EngineStore.Warning = warning;
        }

        /// <summary>Disks as JSON: one disk holding every partition {letter, fs, protected, total, used, volume}.</summary>
        public string disk_getinfo()
        {
            lock (EngineStore.Sync)
            {
                var partitions = EngineStore.Partitions.Select(p => new Dictionary<string, object>
                {
                    { "letter", p.Letter }, { "fs", p.Fs }, { "protected", p.Protected },
                    { "total", p.TotalCapacity }, { "used", p.UsedCapacity }, { "volume", p.Volume },
                }).ToList();
                return JsonConvert.SerializeObject(new[] { new Dictionary<string, object> { { "disk", 0 }, { "partitions", partitions } } });
            }
        }

        public void dos_setinfo(bool showUI, object hotkey, object timeout, int x, int y, string background)
        {
            lock (EngineStore.Sync)
            {
                EngineStore.ShowDosUI = showUI;
                EngineStore.DosBackground = background;
            }
        }

        /// <summary>"installMode" while in install mode, else "normal".</summary>
        public string re_getstate()
        {
            lock (EngineStore.Sync)
                return EngineStore.InstallMode ? "installMode" : "normal";
        }

        public void im_enter(string guid)
        {
            lock (EngineStore.Sync)
                EngineStore.InstallMode = true;
        }

        public void im_exit(string[] partitions)
        {
            lock (EngineStore.Sync)
                EngineStore.InstallMode = false;
        }

        public int getAutoDetectWU()
        {
            lock (EngineStore.Sync)
                return EngineStore.AutoDetectWU;
        }

        public void setAutoDetectWU(bool on)
        {
            lock (EngineStore.Sync)
                EngineStore.AutoDetectWU = on ? 1 : 0;
        }
    }
}
