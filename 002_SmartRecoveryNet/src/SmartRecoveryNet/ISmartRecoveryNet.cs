/*
 * Declares the operations a recovery service exposes: setup and login, taking snapshots,
 * restoring, baseline updates, passwords, scheduling, registration, warnings, and listing
 * snapshots and protected partitions.
 */
using System.Collections.Generic;

namespace SmartRecoveryNet
{
    public interface ISmartRecoveryNet
    {
        void Init();
        void Login(string password);
        void TakeSnapshotEx(string name, string description, bool bSaveOnSubsystem = false, bool bLock = false,
            bool bRestart = false, bool showWinUI = true, string guid = "");
        void Restore(string rpName, bool bRestart);
        void UpdateBaseline(bool bRestart);
        void UpdateBaseline(string rpName, bool bRestart);
        void ChangePassword(string currentPw, string newPw);
        /// <summary>
        /// The schedule mode is passed here as a string, while GetSchedule returns it as a
        /// Schedule.Mode enum value.
        /// </summary>
        void SetSchedule(string scheduleMode, int nDays = 0, int nTimeHou = 0, int nTimeMinute = 0);
        Schedule GetSchedule();
        void Uninstall(string snapIdName, bool bRestart);
        void Register(string orgName, string serialCode);
        RegisterInfo GetRegisterInfo();
        int GetWarning();
        void SetWarning(uint warning);
        bool CheckPassword(string pw);
        /// <summary>
        /// Items are returned as plain objects, and sortby is null when omitted.
        /// </summary>
        List<object> GetSnapList(string sortby = null);
        int GetMaxRecoveryPoint();
        List<string> GetProtectedPartitions();
    }
}
