using log4net;
using NamedPipeWrapper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evsazo.Agent.BL.DotNet.CommonTools;
using Evsazo.Agent.BL.UI;
using Evsazo.Agent.BL.UserProxy;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using valrerel.common.windows;
using valrerel.common.windows.WindowsUsers;
using IPC.Messages.Implemantation;
using Evsazo.Agent.BL.ProtectService;
using Evsazo.Agent.BL.Services;
using NamedPipeWrapper.Threading;
using CreateProcessAsSystemWithUI = valrerel.common.windows.WindowsServiceUsersHelper.CreateProcessAsSystemWithUI;

namespace Evsazo.Agent.BL
{
    /// <summary>
    /// Locks or unlocks the machine as a whole: local accounts, per-user lock tasks, lock windows
    /// on both desktops, input blocking, and the persisted IS_LOCKED flag.
    /// </summary>
    public class LockManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LockManager));
        private static LockManager instance;

        private Process processUserLock = null;
        private Process processLoginLock = null;
        private NamedPipeServerPipeMessage namedPipeServerLock = null;

        [DllImport("user32.dll")]
        public static extern bool LockWorkStation();

        private readonly object lockManagerLock = new object();
        private readonly object locknamedPipeServerLock = new object();

        private LockManager()
        {

        }

        public static LockManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LockManager();
                }

                return instance;
            }
            set => instance = value;
        }

        /// <summary>
        /// Replays the persisted lock state at startup, so a machine that was locked stays locked
        /// across agent restarts. When the flag is false this runs the unlock path.
        /// </summary>
        public void init()
        {
            bool isLock = ConfigManagerWindows.Instance.getBoolean(ConfigManagerConsts.IS_LOCKED.Key, false);
            doLock(isLock);
        }

        /// <summary>
        /// Older sequence that disables or enables users and then locks or deletes tasks. It starts
        /// no lock windows, blocks no input, and does not persist IS_LOCKED.
        /// </summary>
        public void _doLock(bool isLock)
        {
            if (!Monitor.TryEnter(lockManagerLock, TimeSpan.FromSeconds(30))) throw new java.util.concurrent.TimeoutException();
            try
            {
                if (isLock)
                {
                    log.Debug("Doinng LOCK started!");
                }
                else
                {
                    log.Debug("Doinng UNLOCK started!");
                }

                disableOtherUsers(isLock);

                if (isLock)
                {
                    lockAllUsers();
                }
                else
                {
                    DeleteLockTasks();

                }

                killLogonUI();

            }
            catch (Exception e)
            {
                log.Error("", e);
                throw;
            }
            finally
            {
                log.Debug(isLock ? "Doing LOCK finished!" : "Doing UNLOCK Finished!");
                Monitor.Exit(lockManagerLock);
            }
        }

        /// <summary>
        /// Serialized by lockManagerLock. If another lock or unlock holds it for more than 30 s, a
        /// Java TimeoutException is thrown and nothing is changed.
        /// </summary>
        public void doLock(bool isLock)
        {
            if (!Monitor.TryEnter(lockManagerLock, TimeSpan.FromSeconds(30))) throw new java.util.concurrent.TimeoutException();
            try
            {
                if (isLock)
                {
                    log.Debug("Doing LOCK started!");
                }
                else
                {
                    log.Debug("Doing UNLOCK started!");
                }

                if (isLock)
                {
                    try
                    {
                        // The lock tasks are registered before any account is disabled. Failures
                        // in this block are only logged, so the lock windows and the input block
                        // below still start.
                        if (ConfigManagerWindows.Instance.getBoolean(
                            ConfigManagerConsts.LOCK_USERS.Key, ConfigManagerConsts.LOCK_USERS.Value))
                        {
                            lockAllUsers();

                            disableOtherUsers(true);

                            // The tasks fire one second after registration; this 5 s pause comes
                            // before the lock windows are launched.
                            Thread.Sleep(5 * 1000);
                        }
                        else
                        {
                            LockWorkStation(true);
                        }
                    }
                    catch (Exception e)
                    {
                        log.Error("sending lock to logined user (maybe no user logged in).", e);
                    }

                    // The first proxy shows the lock window on the user's default desktop. The
                    // second, created with different flags, targets the Winlogon desktop so the
                    // sign-in screen is covered as well.
                    ProcessStartInfo userLockStartInfo = new ProcessStartInfo()
                    {
                        FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SellaBex.exe"),
                        Arguments = string.Format(@"--lock --lockmessage=""{0}""", ""),
                    };
                    ProcessStartInfo loginLockStartInfo = new ProcessStartInfo()
                    {
                        FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SellaBex.exe"),
                        Arguments = string.Format(@"--lock --lockdesktop=winlogon --lockmessage=""{0}""", ""),
                    };

                    var userLockProcessInfo = new CreateProcessAsSystemWithUI.PROCESS_INFORMATION();
                    var loginLockProcessInfo = new CreateProcessAsSystemWithUI.PROCESS_INFORMATION();

                    processUserLock = CreateProcessAsSystemWithUI.StartProcess(
                        userLockStartInfo.FileName,
                        userLockStartInfo.Arguments,
                        userLockStartInfo.WorkingDirectory,
                        ref userLockProcessInfo,
                        !userLockStartInfo.CreateNoWindow,
                        false,
                        "default",
                        null);

                    processLoginLock = CreateProcessAsSystemWithUI.StartProcess(
                        loginLockStartInfo.FileName,
                        loginLockStartInfo.Arguments,
                        loginLockStartInfo.WorkingDirectory,
                        ref loginLockProcessInfo,
                        true,
                        true,
                        "Winlogon", null);


                    // The key combination Ctrl+Alt+Shift+F9 is let through the input block.
                    // HotkeyPressed uses it to ask the lock windows to show the password prompt.
                    HashSet<Keys> keys = new HashSet<Keys>();
                    keys.Add(Keys.F9 | Keys.Shift | Keys.Control | Keys.Alt);
                    InputBlockerManager.Instance.init(keys);

                    InputBlockerManager.Instance.AllowInputKeys = true;

                    InputBlockerManager.Instance.LockAsync(true, false, HotkeyPressed);


                    // Written only after everything above has started. A failure before this point
                    // leaves the flag unchanged, and the catch then tears down the partial lock.
                    ConfigManagerWindows.Instance.putBoolean(ConfigManagerConsts.IS_LOCKED.Key, true);
                }
                else
                {
                    stopLock();
                }

                // The custom lock runs on a background task for both lock and unlock, outside
                // lockManagerLock, so doLock does not wait for it.
                Task.Factory.StartNew(() => {
                    DoCustomLockCommand(isLock);
                });

            }
            catch (Exception e)
            {
                log.Error("", e);
                stopLock();
                throw;
            }
            finally
            {
                log.Debug(isLock ? "Doinng LOCK finished!" : "Doinng UNLOCK Finished!");
                Monitor.Exit(lockManagerLock);
            }
        }

        /// <summary>
        /// Acts only when custom_lock matches that name, compared ignoring case. The port is
        /// re-read from settings on every call, and the client's current port is the default.
        /// </summary>
        private void DoCustomLockCommand(bool isLock)
        {
            string customLock = ConfigManagerWindows.Instance.getString("custom_lock", "");
            if (string.Equals(
                customLock,
                "garrerel-x86-bracket-control-interface",
                StringComparison.CurrentCultureIgnoreCase)
            ) {
                CustomLock.garrerel_x86_bracket_control_interface.GarrerelX86BracketControlInterfaceClient.Instance
                    .ServerPort = ConfigManagerWindows.Instance.getInt(
                    "GarrerelX86BracketControlInterface_Port",
                    CustomLock.garrerel_x86_bracket_control_interface.GarrerelX86BracketControlInterfaceClient.Instance.ServerPort);

                if (isLock)
                {
                    CustomLock.garrerel_x86_bracket_control_interface.GarrerelX86BracketControlInterfaceClient.Instance.SetBracketLocked();
                }
                else
                {
                    CustomLock.garrerel_x86_bracket_control_interface.GarrerelX86BracketControlInterfaceClient.Instance.SetBracketUnlocked();
                }
            }
        }

        /// <summary>
        /// IS_LOCKED is read before it is cleared, so LogonUI is killed only when the machine
        /// really was locked. Each step is guarded separately, so one failure does not stop the
        /// rest of the unlock.
        /// </summary>
        public void stopLock()
        {
            bool isSystemWasLocked = ConfigManagerWindows.Instance.getBoolean(ConfigManagerConsts.IS_LOCKED.Key, false);
            ConfigManagerWindows.Instance.putBoolean(ConfigManagerConsts.IS_LOCKED.Key, false);
            Task.Factory.StartNew(() => SendCommandToLockWindows(LockWindowMessages.CLOSE_WINDOW));
            try
            {
                InputBlockerManager.Instance.StopLock();
            }
            catch (Exception e)
            {
                log.Error("", e);
            }

            // Each lock process gets 5 s to close after CLOSE_WINDOW and is then killed. Errors,
            // such as the process having already exited, are ignored.
            Task.Factory.StartNew(() => {
                if (processUserLock != null)
                {
                    try
                    {
                        processUserLock.WaitForExit(5000);
                    }
                    catch (Exception e)
                    {
                        ;
                    }
                    finally
                    {
                        try
                        {
                            processUserLock.Kill();
                        }
                        catch (Exception e)
                        {
                            ;
                        }
                    }
                }
            });

            Task.Factory.StartNew(() => {
                if (processLoginLock != null)
                {
                    try
                    {
                        processLoginLock.WaitForExit(5 * 1000);
                    }
                    finally
                    {
                        try
                        {
                            processLoginLock.Kill();
                        }
                        catch (Exception e)
                        {
                            ;
                        }
                    }
                }
            });

            // Accounts are re-enabled only when LOCK_USERS is set, which matches the lock path,
            // the only path that disables them.
            try
            {
                DeleteLockTasks();
                if (ConfigManagerWindows.Instance.getBoolean(
                    ConfigManagerConsts.LOCK_USERS.Key,
                    ConfigManagerConsts.LOCK_USERS.Value))
                {
                    disableOtherUsers(false);
                }
            }
            catch(Exception e)
            {
                log.Error("DeleteLockTasks", e);
            }
            finally
            {
                if (isSystemWasLocked)
                {
                    killLogonUI();
                }
            }

        }


        /// <summary>
        /// The default-desktop client and the Winlogon client are tried independently, so a missing
        /// or failing client does not prevent delivery to the other. A client that is not
        /// registered is skipped silently.
        /// </summary>
        private void SendCommandToLockWindows(LockWindowMessages lockWindowMessages)
        {
            try
            {
                var client = UserProxyWcfIpcServerManager.Instance.GetClientCallback("LockManager");
                client?.ActionRequired(lockWindowMessages.ToString());
            }
            catch (Exception e)
            {
                log.Error($"Failed to send \"{lockWindowMessages}\" command to default desktop process!"
                , e);
            }
            try
            {
                var client = UserProxyWcfIpcServerManager.Instance.GetClientCallback("LockManagerwinlogon");
                client?.ActionRequired(lockWindowMessages.ToString());
            }
            catch (Exception e)
            {
                log.Error($"Failed to send \"{lockWindowMessages}\" command to winlogon process!"
                , e);
            }
        }

        void HotkeyPressed(KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs.KeyData == (Keys.F9 | Keys.Shift | Keys.Control | Keys.Alt))
            {
                SendCommandToLockWindows(LockWindowMessages.SHOW_PASS);
            }
        }


        /// <summary>
        /// Kills every logonui process, so the sign-in screen is redrawn under the new account
        /// state. A failure on one process is logged and the loop moves on.
        /// </summary>
        private static void killLogonUI()
        {
            Process[] procs = Process.GetProcessesByName("logonui");
            foreach (var proc in procs)
            {
                try
                {
                    log.Debug("killed logonui");
                    proc.Kill();
                }
                catch (Exception e)
                {
                    log.Error("", e);
                }
            }
        }


        /// <summary>
        /// The registry view follows the OS bitness, so 64-bit Windows gets the native policy key
        /// rather than the redirected 32-bit one.
        /// </summary>
        private static void hideLastLoggedUSer(bool isHide)
        {
            log.Debug("hideLastLoggedUSer  isHide " + isHide);
            Microsoft.Win32.RegistryKey hklm;
            if (Environment.Is64BitOperatingSystem)
            {
                hklm = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
            }
            else
            {
                hklm = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
            }
            var key = hklm.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System");
            key.SetValue("dontdisplaylastusername", isHide ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
            key.Close();
        }

        /// <summary>
        /// Registers one lock task per local account. A failure for one user is logged and does not
        /// stop the others.
        /// </summary>
        private static void lockAllUsers()
        {
            var searcher = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_UserAccount WHERE LocalAccount=True");
            foreach (var queryObj in searcher.Get())
            {
                var username = ((System.Management.ManagementObject)queryObj)["Name"].ToString();
                try
                {
                    CreateTask(username);
                }
                catch (Exception e)
                {
                    log.Error("", e);
                }

            }


        }

        /// <summary>
        /// On lock, disables every enabled account except the evsazo user, which is made visible
        /// and active, and records each disabled name in users_list. On unlock, re-enables the
        /// recorded names, hides the evsazo user, and saves the set back.
        /// </summary>
        public static void disableOtherUsers(bool isLock)
        {
            string evsazoUser = "evsazo";

            java.util.Set usersSetForDisables = ConfigManagerWindows.Instance.getStringSet("users_list", null);
            if (usersSetForDisables == null)
            {
                usersSetForDisables = new java.util.HashSet();
            }
            if (isLock)
            {
                
                // Falls back from WMI to DirectoryEntry. If both fail the list stays null and the
                // lock path returns early without saving users_list.
                List<WindowsUser> wuList = null;
                try {
                    wuList = WindowsUsers.GetUsersListByWmi(true);
                } catch (Exception re) {
                    try {
                        wuList = WindowsUsers.GetUsersListByDirectoryEntry();
                    } catch (Exception e) {
                        ;
                    }
                }
                try {
                    WindowsUsers.HideUser(evsazoUser, false);
                    WindowsUsers.SetNetUserActive(evsazoUser, true);
                    ProtectServiceManager.Instance.start(null);
                } catch (Exception e) {
                    log.Error(e);
                }
                
                if (wuList != null)
                {
                    foreach (var wu in wuList)
                    {
                        string name = "";
                        try
                        {
                            name = wu.Name;
                            log.DebugFormat("Start locking/disabling user {0}", name);
                        }
                        catch (Exception e)
                        {
                            log.Error("", e);
                        }
                        if (name.Equals(evsazoUser, StringComparison.OrdinalIgnoreCase))
                        {
                            log.DebugFormat("The user is the evsazo user; continuing...");
                            continue;
                        }

                        try
                        {
                            if (wu.Disabled)
                            {
                                log.DebugFormat("User {0} already disabled; continuing...", name);
                                // Accounts that were already disabled are not recorded, so
                                // unlocking leaves them disabled.
                                continue; // if already off, no need to save its state
                            }
                        }
                        catch (Exception e)
                        {
                            log.Error("", e);
                        }
                        if (string.IsNullOrEmpty(name))
                        {
                            continue;
                        }

                        // The name is added to the set only after the disable call returns. If
                        // that call throws, the rest of the loop is skipped and nothing further is
                        // saved.
                        WindowsUsers.SetNetUserActive(name, false);

                        usersSetForDisables.add(name);
                    }
                }
                else
                {
                    log.Error("users list is null; quit!");
                    return;
                }
                
            }
            else
            {
                // With recorded names, only those accounts are re-enabled. With an empty set,
                // every account from the user list is enabled.
                try
                {
                    if (usersSetForDisables.size() > 0)
                    {
                        var userListToEnable = usersSetForDisables.toArray();
                        foreach (var item in userListToEnable)
                        {
                            if (string.IsNullOrEmpty(item.ToString()))
                            {
                                continue;
                            }
                            WindowsUsers.SetNetUserActive(item.ToString(), true);
                        }
                    }
                    else
                    {
                        List<WindowsUser> wuList = null;
                        try
                        {
                            wuList = WindowsUsers.GetUsersListByWmi(true);
                        }
                        catch (Exception re)
                        {
                            try
                            {
                                wuList = WindowsUsers.GetUsersListByDirectoryEntry();
                            }
                            catch (Exception e)
                            {
                                ;
                            }
                        }

                        foreach (var networkUser in wuList)
                        {
                            try
                            {
                                WindowsUsers.SetNetUserActive(networkUser.Name, true);
                            }
                            catch (Exception e)
                            {
                                log.Error("", e);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error(e);
                }

                WindowsUsers.HideUser(evsazoUser, true);


            }
            // The set is saved on both paths. Unlock does not empty it, so recorded names are
            // carried into the next lock.
            ConfigManagerWindows.Instance.putStringSet("users_list", usersSetForDisables);
        }

        /// <summary>
        /// Backslashes and single quotes are escaped for the WQL string literal. Owners are
        /// returned without duplicates, and processes whose GetOwner call returns nonzero are
        /// skipped.
        /// </summary>
        public static List<String> GetProcessOwner(string processName)
        {
            List<string> OwnerList = new List<string>();
            string escapedName = (processName ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            var searcher = new System.Management.ManagementObjectSearcher("Select * from Win32_Process where Name = '" + escapedName + "'");
            foreach (System.Management.ManagementObject process in searcher.Get())
            {
                string[] Owner = new string[] { String.Empty, String.Empty };
                int RC = Convert.ToInt32(process.InvokeMethod("GetOwner", Owner));
                if (RC == 0)
                {
                    OwnerList.Add(Owner[0]);
                }
            }
            return OwnerList.Distinct().ToList();
        }


        /// <summary>
        /// Task name "visolock-" plus the user name. CreateOrUpdate makes a repeated lock replace
        /// the task rather than fail. The task runs under the user's interactive token, so it locks
        /// that user's session.
        /// </summary>
        private static void CreateTask(string user)
        {
            // The Task Scheduler exists on Windows only; creating a TaskService elsewhere kills the
            // process from its finalizer.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                throw new PlatformNotSupportedException("Task Scheduler is available on Windows only.");
            }
            // Get the service on the local machine
            using (Microsoft.Win32.TaskScheduler.TaskService ts = new Microsoft.Win32.TaskScheduler.TaskService())
            {
                // Create a new task definition and assign properties
                Microsoft.Win32.TaskScheduler.TaskDefinition td = ts.NewTask();

                td.RegistrationInfo.Description = "Lock user";

                td.Triggers.Add(new Microsoft.Win32.TaskScheduler.RegistrationTrigger() { Delay = TimeSpan.FromSeconds(1) });

                td.Principal.RunLevel = Microsoft.Win32.TaskScheduler.TaskRunLevel.Highest;
                td.Actions.Add(new Microsoft.Win32.TaskScheduler.ExecAction("rundll32.exe", "user32.dll,LockWorkStation", null));

                td.Settings.DisallowStartIfOnBatteries = false;
                td.Settings.StopIfGoingOnBatteries = false;

                // Register the task in the root folder
                ts.RootFolder.RegisterTaskDefinition(@"visolock-" + user, td, Microsoft.Win32.TaskScheduler.TaskCreation.CreateOrUpdate, user, null, Microsoft.Win32.TaskScheduler.TaskLogonType.InteractiveToken, null);
            }
        }

        /// <summary>
        /// Deletes every root-folder task whose name has the "visolock-" prefix, including tasks
        /// left over from earlier locks.
        /// </summary>
        private void DeleteLockTasks()
        {
            // The Task Scheduler exists on Windows only; creating a TaskService elsewhere kills the
            // process from its finalizer.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                throw new PlatformNotSupportedException("Task Scheduler is available on Windows only.");
            }
            // Get the service on the local machine
            using (Microsoft.Win32.TaskScheduler.TaskService ts = new Microsoft.Win32.TaskScheduler.TaskService())
            {
                var tasks = ts.RootFolder.Tasks;
                foreach (var task in tasks)
                {
                    if (task.Name.StartsWith("visolock-"))
                    {
                        ts.RootFolder.DeleteTask(task.Name, false);
                    }
                }
            }
        }

        private static void SetLoginMessage(string title, string text)
        {
            // LegalNoticeCaption;
            // LegalNoticeText;
            string subkey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
            string captionValueName = "legalnoticecaption";
            string textValueName = "legalnoticetext";

            Microsoft.Win32.Registry.SetValue(subkey, captionValueName, title);
            Microsoft.Win32.Registry.SetValue(subkey, textValueName, text);
        }

        private static void ClearLoginMessage()
        {
            SetLoginMessage("", "");
        }

        /// <summary>
        /// When isSystem is true, rundll32 is started through the helper on the default desktop;
        /// otherwise it runs in the agent's own session.
        /// </summary>
        public void LockWorkStation(bool isSystem)
        {
            CreateProcessAsSystemWithUI.PROCESS_INFORMATION pi = new CreateProcessAsSystemWithUI.PROCESS_INFORMATION();
            if (isSystem)
            {
                CreateProcessAsSystemWithUI.StartProcess("Rundll32.exe", "user32.dll,LockWorkStation", "", ref pi, false, false, "default", null);
            }
            else
            {
                Process.Start("Rundll32.exe", "user32.dll,LockWorkStation");
            }
        }
    }
}
