using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using log4net;
using SmartRecoveryNet.Exceptions;

namespace SmartRecoveryNet.V11
{
    /// <summary>
    /// Facade over the product's installed component: every instance method forwards to one shared
    /// ComWrapper, so callers reach it through Instance rather than constructing it.
    /// </summary>
    public class SmartRecovery11Net : ISmartRecoveryNet
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SmartRecovery11Net));
        private static readonly object SmartRecovery11NetSingletonLocker = new object();
        private SmartRecovery11ComWrapper smartRecovery11ComWrapper = null;
        internal static SmartRecovery11Net SingletonContext { get; set; } = null;

        /// <summary>
        /// Singleton instance; created on first access, its constructor calls Init()
        /// </summary>
        public static SmartRecovery11Net Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each building a
                // wrapper.
                if (SingletonContext == null)
                {
                    lock (SmartRecovery11NetSingletonLocker)
                    {
                        if (SingletonContext == null)
                        {
                            SingletonContext = new SmartRecovery11Net();
                        }
                    }
                }
                return SingletonContext;
            }
        }

        /// <summary>
        /// Constructor. instantiate the ComWrapper object
        /// </summary>
        private SmartRecovery11Net()
        {
            Init();
        }

        /// <summary>
        /// initialize the underlying ComWrapper 
        /// </summary>
        public void Init()
        {
            // Init may be called again on a live instance; the null test keeps the existing
            // wrapper instead of replacing it.
            if (smartRecovery11ComWrapper == null)
            {
                smartRecovery11ComWrapper = new SmartRecovery11ComWrapper();
            }
        }

        /// <summary>
        /// Some Refetch product has constraint on num of recovery points; for *this version*:
        /// Lte = 1, Edu = 2, Pro = 3(or larger)
        /// </summary>
        public enum ProductType
        {
            Lte = 1,
            Edu = 2,
            Pro = 3,
            Unknown = -1
        }
        /// <summary>
        /// WaitForDriver wait for the driver to enter state "READY"
        /// </summary>
        /// <param name="timeout">timeout to wait in ms</param>
        public static void WaitForDriver(int timeout)
        {
            // The count grows by the sleep interval, not by elapsed time, so each failed probe
            // adds its own construction time on top. For example, a timeout of 5000 gives at most
            // five probes about one second apart.
            long count = 0;
            log.Info("waiting for the driver");
            while (count < timeout)
            {
                try
                {
                    // A new wrapper is built only as a probe and then dropped; a not-installed
                    // exception means the driver is not ready, while any other exception escapes
                    // the loop.
                    new SmartRecovery11ComWrapper();
                    log.Info("driver found!");
                    break;
                }
                catch (RefetNetExceptionNotInstalled)
                {
                    log.Info("driver not detected yet");
                }

                System.Threading.Thread.Sleep(1000);
                count += 1000;
            }

            // After a successful break the count is still below the timeout, so this throws only
            // when every probe failed. A timeout of zero or less skips the loop and throws
            // straight away.
            if (count >= timeout)
            {
                log.Info("Driver not detected (uninstalled?)!");
                throw new RefetNetExceptionNotInstalled();
            }
        }
        /// <summary>
        /// login to the driver after init()
        /// however, this api/method is required after Uninstall() api call
        /// </summary>
        /// <param name="password">current password</param>
        /// <exception cref="RefetNetExceptionLoginFailed"></exception>
        public void Login(string password)
        {
            // The password check returns a string, not a bool; any reply other than "correct"
            // (ignoring case) counts as a failed login.
            if (!String.Equals(smartRecovery11ComWrapper.checkpassword(password), "correct", StringComparison.OrdinalIgnoreCase))
                throw new RefetNetExceptionLoginFailed();
        }

        /// <summary>
        /// save a recovery point for the OS
        /// </summary>
        /// <param name="name">name of the recovery point to save (may omit)</param>
        /// <param name="description">description of the recovery point (may omit)</param>
        /// <exception cref="NotSupportedException">if the product allows only one recovery point</exception>
        public void TakeSnapshotEx(string name, string description, bool bSaveOnSubsystem = false, bool bLock = false, bool bRestart = false, bool showWinUI = true, string guid = "")
        {
            // Both counts and the oldest unlocked point are read before deciding, so a full store
            // can still save when there is a point to release; the wrapper is given its guid.
            int maxcount = smartRecovery11ComWrapper.getmaxcount();
            int count = smartRecovery11ComWrapper.getcount();
            RecoveryPoint RpToUnlockIfRequired = GetOldestRecoveryPoint();
            if (maxcount > 1)
            {
                // A full store with no unlocked, non-root point left would have nothing to
                // release, so the save is refused here rather than passed on.
                if (maxcount == count && RpToUnlockIfRequired == null)
                    throw new Exception($"Can't save! Maximum number of recovery points reached!\nTry to unlock/delete existing snapshots.");

                // A missing name becomes a timestamp, for example "240315093012" for 15 March 2024
                // at 09:30:12.
                if (string.IsNullOrEmpty(name)) name = DateTime.Now.ToString("yyMMddHHmmss");

                // When no point can be released, null is passed, and the wrapper gets no guid to
                // free.
                string guidToUnlock = RpToUnlockIfRequired != null ? RpToUnlockIfRequired.guid : null;

                smartRecovery11ComWrapper.save(name, description, bSaveOnSubsystem, showWinUI, bLock, guidToUnlock, bRestart);
            }
            else
            {
                // A maximum of one or fewer means only the baseline can exist, so saving is
                // refused whatever the current count.
                throw new NotSupportedException("\"save\" not supported in this version!");
            }
        }
        
        /// <summary>
        /// recover to the recovery point specified by the given name
        /// </summary>
        /// <param name="rpName">name of the recovery point to restore</param>
        public void Restore(string rpName, bool bRestart)
        {
            string guid = smartRecovery11ComWrapper.getguid(rpName);
            smartRecovery11ComWrapper.recover(guid, bRestart);
        }
        /// <summary>
        /// Gets info about the recovery point with the isroot field set to true
        /// </summary>
        /// <returns>info about the specified recovery point</returns>
        public RecoveryPoint GetBaselineRecoveryPoint()
        {
            // First throws InvalidOperationException when no point is marked root, and also when
            // the list is empty; the same holds for the Latest and Current lookups.
            return GetSnapListRecoveryPoint().First(point => point.isroot);
        }

        /// <summary>
        /// gets disk info about the latest recovery point (latest in the list of snapshots)
        /// </summary>
        /// <returns>info about the latest recovery point</returns>
        public RecoveryPoint GetLatestRecoveryPoint()
        {
            // "desctime" asks the wrapper for newest-first order, so the first entry is the latest
            // point.
            return (GetSnapListRecoveryPoint("desctime")).First();
        }

        /// <summary>
        /// gets disk info about the oldest recovery point (except those that have been locked)
        /// </summary>
        /// <returns>info about the oldest recovery point</returns>
        public RecoveryPoint GetOldestRecoveryPoint()
        {
            // "asctime" gives oldest-first order; locked points and the root are left out because
            // neither may be released for a new save.
            List<RecoveryPoint> rpList = GetSnapListRecoveryPoint("asctime").FindAll(point => point.islock == false && point.isroot == false);
                                                                                       // only RPs that are neither locked nor root

            if (rpList.Count > 0)
                return rpList.First();
            else                                                                       // entire list of rps are 'locked'
                return null;
        }
        /// <summary>
        /// gets disk info about the recovery point that the os was last restored on (as per the 'curr' field of the result table)     
        /// </summary>
        /// <returns></returns>
        public RecoveryPoint GetCurrentRecoveryPoint()
        {
            // The current point is the one flagged iscurr in the info list.
            return GetSnapListRecoveryPoint().First(point => point.iscurr);
        }

        /// <summary>
        /// recovers to the recovery point with the isroot field set to true
        /// </summary>
        /// <param name="bRestart"></param>
        public void RestoreToRoot(bool bRestart)
        {
            smartRecovery11ComWrapper.recover(GetBaselineRecoveryPoint().guid, bRestart);
        }

        /// <summary>
        /// recovers the os to the last recovery point (latest in the list of snapshots)
        /// </summary>
        /// <param name="bRestart"></param>
        public void RestoreToLatest(bool bRestart)
        {
            smartRecovery11ComWrapper.recover(GetLatestRecoveryPoint().guid, bRestart);
        }
        /// <summary>
        /// recovers to the recovery point with the isCurr field set to true
        /// </summary>
        /// <param name="bRestart"></param>
        public void RestoreToCurrent(bool bRestart)
        {
            smartRecovery11ComWrapper.recover(GetCurrentRecoveryPoint().guid, bRestart);
        }

        /// <summary>
        /// updates the recovery point  with the isRoot field set to true to reflect all subsequent changes in the os
        /// </summary>
        /// <param name="bRestart"></param>
        public void UpdateBaseline(bool bRestart)
        {
            smartRecovery11ComWrapper.update(bRestart);
        }

        /// <summary>
        /// updates the recovery point with the given name to reflect all changes in the os since it was last taken
        /// </summary>
        /// <param name="rpName"></param>
        /// <param name="bRestart"></param>
        public void UpdateBaseline(string rpName, bool bRestart)
        {
            string guid = smartRecovery11ComWrapper.getguid(rpName);
            smartRecovery11ComWrapper.update(guid, bRestart);
        }

        /// <summary>
        /// changes the password used to lock/unlock snapshots and access refetch ui
        /// </summary>
        /// <param name="currentPw"></param>
        /// <param name="newPw"></param>
        public void ChangePassword(string currentPw, string newPw)
        {
            if (!CheckPassword(currentPw))
                throw new RefetNetExceptionWrongPassword();
            smartRecovery11ComWrapper.setpassword(newPw);
        }

        /// <summary>
        /// sets the schedule (mode of recovery)
        /// </summary>
        /// <param name="scheduleMode"></param>
        public void SetSchedule(string scheduleMode, int nDays = 0, int nTimeHour = 0, int nTimeMinutes = 0)
        {
            // The day, hour and minute arguments reach the wrapper with the mode; weekday and the
            // reserved argument stay unset.
            smartRecovery11ComWrapper.setmode(scheduleMode, nDays, nTimeHour, nTimeMinutes, null, null);
        }
        /// <summary>
        /// gets info about the current recovery schedule
        /// </summary>
        /// <returns></returns>
        public Schedule GetSchedule()
        {
            var retVal = smartRecovery11ComWrapper.getmode();
            Schedule schedule = new Schedule();
            // A mode not listed below leaves schedule.mode at its default value; a missing "mode"
            // entry fails on the cast or Equals.
            string mode = (string)retVal["mode"];
            if (mode.Equals("AutoRecover", StringComparison.OrdinalIgnoreCase))
                schedule.mode = Schedule.Mode.AutoRecover;
            else if (mode.Equals("AutoReserve", StringComparison.OrdinalIgnoreCase))
                schedule.mode = Schedule.Mode.AutoReserve;
            else if (mode.Equals("AutoSave", StringComparison.OrdinalIgnoreCase))
                schedule.mode = Schedule.Mode.AutoSave;
            else if (mode.Equals("TimingRecover", StringComparison.OrdinalIgnoreCase))
                schedule.mode = Schedule.Mode.TimingRecover;
            else if (mode.Equals("TimingSave", StringComparison.OrdinalIgnoreCase))
                schedule.mode = Schedule.Mode.TimingSave;

            return schedule;
        }
        /// <summary>
        /// uninstalls (deletes) the specified recovery point
        /// </summary>
        /// <param name="snapIdName"></param>
        /// <param name="bRestart"></param>
        public void Uninstall(string snapIdName, bool bRestart)
        {
            string guid = smartRecovery11ComWrapper.getguid(snapIdName);
            smartRecovery11ComWrapper.uninstall(guid, bRestart);
        }
        /// <summary>
        /// uninstalls all recovery points except the one with isRoot field set to true
        /// </summary>
        /// <param name="bRestart"></param>
        public void UninstallToRoot(bool bRestart)
        {
            smartRecovery11ComWrapper.uninstall(GetBaselineRecoveryPoint().guid, bRestart);
        }

        /// <summary>
        /// uninstalls all recovery points except the latest one (latest in the list of snapshots)
        /// </summary>
        /// <param name="bRestart"></param>
        public void UninstallToLatest(bool bRestart)
        {
            smartRecovery11ComWrapper.uninstall(GetLatestRecoveryPoint().guid, bRestart);
        }

        public void UninstallToCurrent(bool bRestart)
        {
            // With no guid given, the choice of target is left to the wrapper's bool-only
            // overload.
            smartRecovery11ComWrapper.uninstall(bRestart);
        }

        public void Register(string orgName, string serialCode)
        {
            smartRecovery11ComWrapper.register(orgName, serialCode);
        }
        public void Register(string serialCode)
        {
            smartRecovery11ComWrapper.register(serialCode);
        }

        public RegisterInfo GetRegisterInfo()
        {
            var reMap = smartRecovery11ComWrapper.getstate();
            // The "state" entry is required; when it is missing, indexing the map throws before
            // any field is filled.
            string stateString = (string)reMap["state"];
            RegisterInfo registerInfo = new RegisterInfo();
            if (reMap.ContainsKey("lic_name"))
                registerInfo.name = reMap["lic_name"].ToString();
            if (reMap.ContainsKey("lic_at"))
                registerInfo.registeredDate = reMap["lic_at"].ToString();
            if (reMap.ContainsKey("lic_count"))
                registerInfo.count = int.Parse(reMap["lic_count"].ToString());

            // -1 means the remaining days are unknown or do not apply, which is the value for
            // registered and expired states.
            registerInfo.remainDays = -1;
            if (stateString.Equals("registered", StringComparison.OrdinalIgnoreCase))
                registerInfo.state = RegisterInfo.State.registered;
            else if (stateString.Equals("expired", StringComparison.OrdinalIgnoreCase))
                registerInfo.state = RegisterInfo.State.expired;
            else if (stateString.Equals("trial", StringComparison.OrdinalIgnoreCase))
            {
                registerInfo.state = RegisterInfo.State.trial;
                try
                {
                    if (reMap.ContainsKey("remainDays"))
                    {
                        log.Info("remainDays found!");
                        registerInfo.remainDays = int.Parse(reMap["remainDays"].ToString());
                    }
                    // A "remain" countdown is read after "remainDays" and, when present, overrides
                    // it.
                    if (reMap.ContainsKey("remain"))
                    {
                        var remain = (JObject)reMap["remain"];
                        // Missing or null parts of the countdown count as zero.
                        int remainDay = remain["day"] != null ? remain["day"].ToObject<int?>().GetValueOrDefault() : 0;
                        int remainHour = remain["hour"] != null ? remain["hour"].ToObject<int?>().GetValueOrDefault() : 0;
                        int remainMin = remain["min"] != null ? remain["min"].ToObject<int?>().GetValueOrDefault() : 0;
                        int remainSec = remain["sec"] != null ? remain["sec"].ToObject<int?>().GetValueOrDefault() : 0;
                        log.InfoFormat("trial remaining: {0}d {1}h {2}m {3}s", remainDay, remainHour, remainMin, remainSec);
                        // a countdown of all zeros means the trial is over
                        if (remainDay == 0 && remainHour == 0 && remainMin == 0 && remainSec == 0)
                        {
                            log.Warn("trial countdown is fully elapsed; reporting the license as expired");
                            registerInfo.state = RegisterInfo.State.expired;
                            registerInfo.remainDays = -1;
                        }
                        else
                        {
                            // Report remaining whole days, rounding up when partial days remain.
                            registerInfo.remainDays = remainDay + (((remainHour > 0) || (remainMin > 0) || (remainSec > 0)) ? 1 : 0);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A malformed countdown is logged and the trial state is kept, with remainDays
                    // left at -1 or whatever was parsed before the failure.
                    log.Error("failed to get the remaining trial days!", e);
                }
            }
            return registerInfo;
        }

        public int GetWarning()
        {
            return smartRecovery11ComWrapper.getwarning();
        }

        public void SetWarning(uint warning)
        {
            // A value above int.MaxValue wraps to a negative int in this unchecked cast.
            smartRecovery11ComWrapper.setwarning((int)warning);
        }

        public bool CheckPassword(string pw)
        {
            try
            {
                // An unexpected reply simply means false; only the wrong-password exception is
                // turned into false, and every other exception propagates.
                return smartRecovery11ComWrapper.checkpassword(pw).Equals("correct", StringComparison.OrdinalIgnoreCase);
            }
            catch (RefetNetExceptionWrongPassword wrongPassword)
            {
                return false;
            }
        }
        /// <summary>
        /// Gets a list of RecoveryPoint objects, each containing info about a single recovery point.
        /// RecoveryPoint objects are sorted if the optional input parameter (string sortby) is set to 'desctime' or 'asctime'. 
        /// </summary>
        /// <param name="sortby"></param>
        /// <returns></returns>
        public List<RecoveryPoint> GetSnapListRecoveryPoint(string sortby = null)
        {
            List<Dictionary<string, object>> snaplist = smartRecovery11ComWrapper.getinfo(sortby);
            List<RecoveryPoint> snaplistRestyled = new List<RecoveryPoint>();
            // A null or empty list from the wrapper gives an empty list, never null.
            if (snaplist != null && snaplist.Count > 0)
            {
                foreach (var singleSnap in snaplist)
                {
                    snaplistRestyled.Add(new RecoveryPoint(singleSnap));
                }
            }
            return snaplistRestyled;
        }

        /// <summary>
        /// Gets a list of RecoveryPoint objects, each containing info about a single recovery point.
        /// RecoveryPoint objects are sorted if the optional input parameter (string sortby) is set to 'desctime' or 'asctime'. 
        /// </summary>
        /// <param name="sortby"></param>
        /// <returns>a <c>List&lt;object&gt;</c>, that wraps a list of <c>RecoveryPoint</c> objects</returns>
        public List<object> GetSnapList(string sortby = null)
        {
            List<Dictionary<string, object>> snaplist = smartRecovery11ComWrapper.getinfo(sortby);
            List<RecoveryPoint> snaplistRestyled = new List<RecoveryPoint>();
            if (snaplist != null && snaplist.Count > 0)
            {
                foreach (var singleSnap in snaplist)
                {
                    snaplistRestyled.Add(new RecoveryPoint(singleSnap));
                }
            }
            // The whole list is wrapped as the single element of the outer list, so the result
            // always has exactly one entry.
            return new List<object> { snaplistRestyled };
        }

        /// <summary>
        /// Gets the maximum RP allowed, equvalent to the driver's SmartRecovery 11 license plan:
        /// LTE = 1, EDU = 2, PRO >2
        /// </summary>
        /// <returns>the maximum RP allowed</returns>
        public int GetMaxRecoveryPoint()
        {
            return smartRecovery11ComWrapper.getmaxcount();
        }
        /// <summary>
        /// Gets the letters of all partitions with the protected bit set to true
        /// </summary>
        /// <returns></returns>
        public List<string> GetProtectedPartitions()
        {
            List<string> protectedPartitions = new List<string>();
            foreach (Dictionary<string, object> disk in smartRecovery11ComWrapper.disk_getinfo())
            {
                if (disk.ContainsKey("partitions"))
                {
                    // The "partitions" entry must be a List of dictionaries; any other type
                    // becomes null through "as", and the foreach then throws.
                    foreach (Dictionary<string, object> single_partition in disk["partitions"] as List<Dictionary<string, object>>)
                    {
                        // TryGetValue sets the out value to null on a miss, so these defaults do
                        // not survive; a missing "protected" key makes the bool cast throw.
                        object isProtected = false;
                        single_partition.TryGetValue("protected", out isProtected);

                        object letter = string.Empty;
                        single_partition.TryGetValue("letter", out letter);
                        // Adding check for empty letter in dos mode, to be ignored.
                        // In dos mode the driver shows the partitions that is not assigned properly
                        if (letter != null && (bool)isProtected && !string.IsNullOrEmpty(letter.ToString()) && !letter.ToString().StartsWith("*"))
                        {
                            protectedPartitions.Add(letter.ToString());
                        }
                    }
                }
            }
            return protectedPartitions;
        }
        /// <summary>
        /// sets dos info to display or not display the DOS UI at startup and sets the background image that is used if DOS UI is shown
        /// </summary>
        /// <param name="showUI"></param>
        /// <param name="background"></param>
        public void SetDosInfo(bool showUI, string background)
        {
            smartRecovery11ComWrapper.dos_setinfo(showUI, null, null, 3, 3, background);
        }

        /// <summary>
        /// returns the product type (Pro, Edu, Lte)
        /// edu=2, lte=1, pro>2
        /// </summary>
        /// <returns></returns>
        public ProductType GetProductType()
        {
            try
            {
                // Any failure while reading the maximum is reported as Unknown, and so is a
                // maximum of zero or less.
                int maxCount = GetMaxRecoveryPoint();
                if (maxCount == 1)
                    return ProductType.Lte;
                else if (maxCount == 2)
                    return ProductType.Edu;
                else if (maxCount > 2)
                    return ProductType.Pro;
            }
            catch (Exception e)
            {
                return ProductType.Unknown;
            }
            return ProductType.Unknown;
        }

        private static String ORG_SETUP_LTE_GUID = "{DB07FFF4-F10A-41BC-88BD-D8557FA0909E}";
        /// <summary>
        /// The DUO and PRO guids are "{}", so those lookups only find a key literally named "{}".
        /// </summary>
        private static String ORG_SETUP_DUO_GUID = "{}";
        private static String ORG_SETUP_PRO_GUID = "{}";
        
        /// <summary>
        /// Determines the product version base on the name in the "Add or Remove Programs" section in registry
        /// </summary>
        /// <returns></returns>
        public string GetProductNameFromRegistry()
        {
            String subkey = Environment.Is64BitOperatingSystem ? @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" : @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
            
            RegistryKey result = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey + ORG_SETUP_LTE_GUID);
            if (result != null)
            {
                return result.GetValue("DisplayName")?.ToString();
            }
            result = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey + ORG_SETUP_DUO_GUID);
            if (result != null)
            {
                return result.GetValue("DisplayName")?.ToString();
            }
            result = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey + ORG_SETUP_PRO_GUID);
            if (result != null)
            {
                return result.GetValue("DisplayName")?.ToString();
            }
            return null;
        }
        public string GetRecoveryState()
        {
            return smartRecovery11ComWrapper.re_getstate();
        }

        public void EnterIM(string guid = null)
        {
            smartRecovery11ComWrapper.im_enater(guid);
        }

        public void ExitIM(string[] partitions = null)
        {
            smartRecovery11ComWrapper.im_exit(partitions);
        }

        public string GetVersionString()
        {
            String guid = ORG_SETUP_LTE_GUID;

            string registryString = $"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + guid;
            // The 32-bit registry view is read on both 32- and 64-bit Windows, so WOW6432Node is
            // handled without building the path by hand.
            using (var rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey key = rk.OpenSubKey(registryString, RegistryKeyPermissionCheck.ReadSubTree))
            {
                if (key != null)
                {
                    // Missing values fall back to "SmartRecovery" and "V11".
                    string name = key.GetValue("DisplayName", "SmartRecovery").ToString();
                    string version = key.GetValue("DisplayVersion", "V11").ToString();
                    return name + " " + version;
                }
            }
            return "SmartRecovery V11";
        }

        public string GetDisplayVersionFromReg()
        {
            String guid = ORG_SETUP_LTE_GUID;

            string registryString = $"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + guid;
            using (var rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey key = rk.OpenSubKey(registryString, RegistryKeyPermissionCheck.ReadSubTree))
            {
                if (key != null)
                {
                    return key.GetValue("DisplayVersion", "V11").ToString();
                }
            }
            // With no key the fallback is "11", but a key that lacks DisplayVersion gives "V11".
            return "11";
        }
		/// <summary>
		/// Any failure while reading the state, permission problems included, counts as not in
		/// install mode.
		/// </summary>
		public bool IsInstallMode()
        {
            try
            {
                return GetRecoveryState().Equals("installMode", StringComparison.OrdinalIgnoreCase);
            }
            catch (UnauthorizedAccessException e)
            {
                // no permission
                return false;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        public static bool IsInstalled()
        {
            String guid = ORG_SETUP_LTE_GUID;

            string registryString = $"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + guid;
            using (var rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey key = rk.OpenSubKey(registryString, RegistryKeyPermissionCheck.ReadSubTree))
            {
                if (key != null)
                {
                    // The app counts as installed only when the uninstall key exists and also
                    // holds a ProductGuid value.
                    var value = key.GetValue("ProductGuid");
                    if (value != null)
                        return true;
                }
            }
            return false;
        }
        /// <returns>
        /// -1 no key in registry
        /// 0 off
        /// 1 on
        /// </returns>
        public int getAutoDetectWU()
        {
            return smartRecovery11ComWrapper.getAutoDetectWU();
        }
        public void setAutoDetectWU(bool autoDetectWU)
        {
            smartRecovery11ComWrapper.setAutoDetectWU(autoDetectWU);
        }
    }
}
