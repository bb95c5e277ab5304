/*
 * Runs one process in one of many operating modes, chosen by command-line flags. Main parses the
 * shared CommandLineOptions singleton and then calls every handler in a fixed order. Each handler
 * returns at once unless its own flag or option set is present. Most matching handlers then run a
 * WinForms message loop, call Environment.Exit, or both, so later handlers never run. A handler
 * that only returns (a busy mutex, a shown message, a TLS probe) lets Main go on to the next
 * handlers. Modes point LogTools at their own log file, and several hold a named mutex from
 * GenearteMutexName so each user gets one instance per mode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Layout;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Taskbar;
using SmartVideo.Server.UI;
using valrerel.common.windows;
using valrerel.common.windows.About;
using valrerel.common.windows.Extensions;
using valrerel.common.windows.LanguageManager;
using valrerel.common.windows.ManagedObjects;
using valrerel.common.windows.Password;
using valrerel.common.windows.PrefsCommandLine;
using valrerel.common.windows.ScreenTools;
using valrerel.common.windows.SingleInstance;
using valrerel.common.windows.Translation;
using valrerel.common.windows.WindowsUsers;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.DotNet.CommonTools;
using Evsazo.Agent.BL.Services;
using Evsazo.Agent.BL.UserProxy;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;

using File = System.IO.File;


namespace SellaBex
{
    static class Program
    {
        /// <summary>
        /// Shared by the nested ThreadExceptionHandler, which logs through this same logger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(Program));
        /// <summary>
        /// Shared by every handler that creates a named mutex. Each Mutex constructor overwrites
        /// it, and it is read right after, so a handler only ever sees its own result.
        /// </summary>
        private static bool createdNew;
        private const string REGISTRY_KEY = @"HKEY_CURRENT_USER\MyApplication";
        private const string REGISTY_VALUE = "FirstRun";



        /// <summary>
        /// WinForms dialogs and forms need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This is the starting log setup. Most modes later call LogTools.Init again to send
            // output to a file of their own.
            LogTools.Init(null, null, "logconf.xml");
            // This catches unhandled exceptions on the UI thread. The work started with
            // BeginInvoke runs on other threads, so those delegates catch their own exceptions.
            Application.ThreadException += new ThreadExceptionHandler().Application_ThreadException;

            try
            {
                log.DebugFormat("Starting {0}; args={1}", AppDomain.CurrentDomain.FriendlyName,
                    Environment.CommandLine);
                // This must run before the handlers, since every handler reads
                // CommandLineOptions.Instance.
                CommandLineOptions.Instance.ParseCommandLine();


                // The order matters. The password, ID, about, kiosk, prefs-import and set-pref
                // handlers come first and usually exit, so they win over the long-running UI and
                // service modes further down.
                handleCommandLinePassword();
#pragma warning disable CS0612 // Type or member is obsolete
                handleCommandLineID();
#pragma warning restore CS0612 // Type or member is obsolete
                handleCommandLineAbout();
                handleCommandLineKiosk();
                handleCommandLinePrefsImportFromXml();
#pragma warning disable CS0612 // Type or member is obsolete
                handleCommandLineSetPref();
#pragma warning restore CS0612 // Type or member is obsolete
                handleCommandLineWizard();
                handleCommandLineService();
                handleCommandLineUser();
                handleCommandLineDebug();
                handleCommandLineRunnerHelper();
                handleCommandShowMessage();
                handleCommandLineLock();
                handleCommandLineStudentApp();
                handleCommandInitGst();
                handleCommandFixPush();
                handleCommandSession0();
            }
            catch (Exception ex)
            {
                // An exception that escapes a handler is only logged, and then Main returns and
                // the process ends.
                log.Error(ex);
            }
        }

        /// <summary>
        /// When FixPush is set and PushHost is not empty, this opens one TLS handshake to that
        /// host. It does not exit, so Main goes on to the later handlers.
        /// </summary>
        private static void handleCommandFixPush()
        {
            if (!CommandLineOptions.Instance.FixPush)
            {
                return;
            }


            var host = CommandLineOptions.Instance.PushHost;

            if (!string.IsNullOrEmpty(host))
            {
                dummySocket(host);
            }
        }

        /// <summary>
        /// This is the helper mode. It logs to a per-user helper file, starts the IPC client in the
        /// background and then runs a message loop with no form.
        /// </summary>
        private static void handleCommandLineRunnerHelper()
        {
            if (!CommandLineOptions.Instance.UserHelper)
            {
                return;
            }

            var username = WindowsUsers.GetCurrentUsername(true);
            LogTools.Init(Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Evsazo\" +
                          AppDomain.CurrentDomain.FriendlyName +
                          "_user_" + username + "_helper.log");
            // BeginInvoke runs the delegate on a thread-pool thread, so Application.Run starts at
            // once. EndInvoke is never called, so the delegate must catch its own exceptions or
            // they are lost.
            new Action(() =>
            {
                try
                {
                    UserProxyWcfIpcClientManager.Instance.Start("UserHelper");
                }
                catch (Exception ex)
                {
                    log.Error("", ex);
                }
            }).BeginInvoke(null, null);

            // With no form, this loop keeps running until Application.ExitThread or Exit is called
            // somewhere else.
            Application.Run();
        }

        /// <summary>
        /// This starts the process described by GetGstProcessStartInfo and waits for it. The exit
        /// code is 0 once the wait ends, even if the 60-second timeout ran out first, and 1 if
        /// starting it threw.
        /// </summary>
        private static void handleCommandInitGst()
        {
            if (!CommandLineOptions.Instance.InitGst)
            {
                return;
            }


            try
            {
                var p = Process.Start(RemoteViewManagerWindows.GetGstProcessStartInfo(""));
                // Process.Start can return null, and then the wait is skipped.
                p?.WaitForExit(60000);

                Environment.Exit(0);
            }
            catch (Exception e)
            {
                log.Error("failed to init gst!", e);
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// The student app logs to a fixed file name that is not tied to a user and then hands
        /// control to ProgramStudentApp.Run.
        /// </summary>
        private static void handleCommandLineStudentApp()
        {
            if (!CommandLineOptions.Instance.StudentMode)
            {
                return;
            }

            LogTools.Init(
                $@"{Environment.GetEnvironmentVariable("ALLUSERSPROFILE")}\Evsazo\studentapp.log");
            log.Debug("Starting");
            StudentApp.ProgramStudentApp.Run();
        }

        /// <summary>
        /// This is the per-user tray mode. It keeps one instance per Windows user, then does the
        /// setup in the background while the tray form's message loop runs.
        /// </summary>
        private static void handleCommandLineUser()
        {
            if (!CommandLineOptions.Instance.User)
            {
                return;
            }

            var username = WindowsUsers.GetCurrentUsername(true);
            LogTools.Init(
                $@"{Environment.GetEnvironmentVariable("ALLUSERSPROFILE")}\Evsazo\{AppDomain.CurrentDomain.FriendlyName}_user_{username}.log");
            log.Debug("User mode detected");

            var mutex_name = GenearteMutexName("user");
            log.DebugFormat("mutex name = {0}", mutex_name);
            
            try
            {
                var usernameNoSlash = Environment.UserName.Replace("\\", "");
                // Backslashes are removed from the user name before it goes into the lock group
                // name. Exit code 90 means another instance holds the lock, and 89 means the check
                // itself failed.
                var single_instance_lock_group_name = string.Format("evsazo_userproxy_{0}", usernameNoSlash);
                if (!SingleInstance.Start(single_instance_lock_group_name, false))
                {
                    log.Info("SellaBex already runing; exit");
                    Environment.Exit(90);
                }
            }
            catch (Exception ex)
            {
                log.Error("", ex);
                Environment.Exit(89);
            }

            new Action(() =>
            {
                try
                {
                    // The DPI mode is set first, before the config is read or the IPC client
                    // starts. A failure is only logged, and startup goes on.
                    ScreenWin32.SetProcessDpiAwareness(ScreenWin32.ProcessDPIAwareness.SYSTEM_AWARE);
                }
                catch (Exception ex)
                {
                    log.Error(@"SetProcessDpiAwareness failed!", ex);
                }


                ConfigManagerWindows.Instance.init("config");
                // The log level comes from the config, and LOG_LEVEL.Value is the default when no
                // key is stored.
                var logLevel = (uint)ConfigManagerWindows.Instance.getInt(ConfigManagerConsts.LOG_LEVEL.Key,
                    ConfigManagerConsts.LOG_LEVEL.Value);
                LogTools.SetLogLevel(logLevel);
                try
                {
                    UserProxyWcfIpcClientManager.Instance.Start(Environment.UserName);
                }
                catch (Exception ex)
                {
                    log.Error("", ex);
                }
            }).BeginInvoke(null, null);

            // The message loop lives as long as NotifyIconUserProxy.Instance. When that form
            // closes, the loop ends.
            Application.Run(NotifyIconUserProxy.Instance);
        }

        /// <summary>
        /// Unlike user mode, debug mode does all of its setup on the UI thread before showing the
        /// log window.
        /// </summary>
        private static void handleCommandLineDebug()
        {
            if (!CommandLineOptions.Instance.Debug)
            {
                return;
            }

            var username = WindowsUsers.GetCurrentUsername(true);
            LogTools.Init(
                $@"{Environment.GetEnvironmentVariable("ALLUSERSPROFILE")}\Evsazo\{AppDomain.CurrentDomain.FriendlyName}_debug_{username}.log");
            log.Debug("Debug mode detected");

            try
            {
                ConfigManagerWindows.Instance.init("config");
                var logLevel = (uint)ConfigManagerWindows.Instance.getInt(ConfigManagerConsts.LOG_LEVEL.Key,
                    ConfigManagerConsts.LOG_LEVEL.Value);
                LogTools.SetLogLevel(logLevel);
                UserProxyWcfIpcClientManager.Instance.Start(Environment.UserName);
                log.Debug("Creating debug log form");
                var form = LogForm.Instance;
                form.Text = "SellaBex - Debug Mode";
                // Closing the debug window ends the whole process with code 0, so no later handler
                // runs.
                form.FormClosed += (s, e) => { Environment.Exit(0); };


                Application.Run(form);
            }
            catch (Exception ex)
            {
                log.Error("Debug mode error", ex);
                // The exception is rethrown so that Main's catch logs it as well.
                throw;
            }
        }

        /// <summary>
        /// This is service mode. A named mutex allows one instance per user. The IPC client starts
        /// in the background under the "System" name, and then a message loop with no form runs.
        /// </summary>
        private static void handleCommandLineService()
        {
            if (!CommandLineOptions.Instance.Service)
            {
                return;
            }

            log.Debug("Service mode detected");
            var mutex_name = GenearteMutexName("service");
            log.DebugFormat("mutex name = {0}", mutex_name);
            // With initiallyOwned true, the mutex is held only if this call created it. If it
            // already exists, the handler just returns and Main goes on.
            var mutex = new Mutex(true, mutex_name, out createdNew);

            if (!createdNew)
            {
                log.DebugFormat("{0} mutex already running; Exit", mutex_name);
                return;
            }

            new Action(() =>
            {
                try
                {
                    try
                    {
                        ScreenWin32.SetProcessDpiAwareness(ScreenWin32.ProcessDPIAwareness.SYSTEM_AWARE);
                    }
                    catch (Exception ex)
                    {
                        log.Error("SetProcessDpiAwareness failed!", ex);
                    }


                    ConfigManagerWindows.Instance.init("config");

                    UserProxyWcfIpcClientManager.Instance.Start(@"System");
                }
                catch (Exception ex)
                {
                    log.Error("", ex);
                }
            }).BeginInvoke(null, null);


            Application.Run();
            // This keeps the mutex object alive until the loop returns, so it is not collected or
            // released while the service runs.
            GC.KeepAlive(mutex);
        }

        /// <summary>
        /// This parses the pref arguments and calls SetKeyByCommandLine once for each key it finds.
        /// It exits with code 0 only when IsSetPref reports a set-pref request.
        /// </summary>
        private static void handleCommandLineSetPref()
        {
            PrefsCommandLine.Instance.ParseCommandLine(SetKeyByCommandLine, null);
#pragma warning disable CS0612 // Type or member is obsolete
            if (PrefsCommandLine.Instance.IsSetPref)
#pragma warning restore CS0612 // Type or member is obsolete
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// This works only when PasswordCommandLineOptions found a password. It exits with code 0
        /// after setting it, or with code 99 if setting it threw.
        /// </summary>
        private static void handleCommandLinePassword()
        {
            PasswordCommandLineOptions.Instance.ParseCommandLine();
            if (PasswordCommandLineOptions.Instance.Password != null)
            {
                try
                {
                    PassWordTools.Instance.Init(@"SOFTWARE\rdx\wsrvis", "uscpwd",
                        "UninstallPasswd");
                    PasswordCommandLineOptions.Instance.SetPasswordByCommandLine();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    log.Error("", ex);
                    Environment.Exit(99);
                }
            }
        }

        /// <summary>
        /// The message box is modal. After it closes, the handler returns and Main goes on to the
        /// remaining handlers.
        /// </summary>
        private static void handleCommandShowMessage()
        {
            if (!CommandLineOptions.Instance.ShowMessage)
            {
                return;
            }

            MessageBox.Show(null, CommandLineOptions.Instance.MessageText,
                CommandLineOptions.Instance.MessageTitle);
        }

        /// <summary>
        /// When elevated, this sets or creates the password and exits with a code that shows the
        /// result. When not elevated, it starts itself again with the runas verb.
        /// </summary>
        private static void _handleCommandLinePassword()
        {
            if (CommandLineOptions.Instance.Password == null)
            {
                return;
            }

            if (ElevatedPrivileges.IsElevated)
            {
                try
                {
                    PassWordTools.Instance.Init(@"SOFTWARE\rdx\wsrvis", "uscpwd",
                        "UninstallPasswd");
                    PassWordTools.Instance.setPassword(CommandLineOptions.Instance.CurrentPassword,
                        CommandLineOptions.Instance.Password);
                    Environment.Exit(0);
                }
                catch (PassWordToolsException pwEx)
                {
                    log.Error("PassWordToolsException", pwEx);
                    // Exit codes here are 71 for an invalid current password, 69 when creating a
                    // new password fails and 70 for any other PassWordTools error. Code 68 is for
                    // any other exception.
                    if (pwEx.RetValue == USCPWd.RET_VALUES.InvalidPassword)
                    {
                        if (!CommandLineOptions.Instance.SilentMode)
                        {
                            MessageBox.Show("Invaild password!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Environment.Exit(71);
                    }
                    else if (pwEx.RetValue == USCPWd.RET_VALUES.NoValidDataSource)
                    {
                        try
                        {
                            log.Debug("Create new password.");
                            PassWordTools.Instance.createPassword(CommandLineOptions.Instance.Password);
                            Environment.Exit(0);
                        }
                        catch (Exception createPasswdEx)
                        {
                            log.Error(createPasswdEx);
                            Environment.Exit(69);
                        }
                    }
                    else
                    {
                        if (!CommandLineOptions.Instance.SilentMode)
                        {
                            MessageBox.Show("Password error!\nPlease reinstall.", "", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }

                        Environment.Exit(70);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    Environment.Exit(68);
                }
            }
            else
            {
                // The relaunch passes all command-line arguments joined with single spaces, and
                // runas asks for elevation through ShellExecute.
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = Assembly.GetEntryAssembly().Location;
                startInfo.Arguments = string.Join(" ", Environment.GetCommandLineArgs());
                startInfo.Verb = "runas";
                startInfo.UseShellExecute = true;
                Process proc = new Process();
                proc.StartInfo = startInfo;
                proc.Start();
            }

            // This line is reached only on the relaunch path, because every elevated path has
            // already exited.
            Environment.Exit(0);
        }

        /// <summary>
        /// Kiosk mode logs to its own file and then hands control to KioskProgram.Run.
        /// </summary>
        private static void handleCommandLineKiosk()
        {
            if (!CommandLineOptions.Instance.Kiosk)
            {
                return;
            }

            LogTools.Init(
                $@"{Environment.GetEnvironmentVariable("ALLUSERSPROFILE")}\Evsazo\{AppDomain.CurrentDomain.FriendlyName}_kiosk.log");
            log.Debug("Starting");
            KioskProgram.Run();
        }

        private static void handleCommandLineLock()
        {
            if (!CommandLineOptions.Instance.Lock)
            {
                return;
            }

            var username = Process.GetCurrentProcess().GetUserNameBySessionId(true);
            // The log file name includes LockDesktop, so each lock desktop writes to its own file.
            LogTools.Init(
                $@"{Environment.GetEnvironmentVariable("ALLUSERSPROFILE")}\Evsazo\{AppDomain
                    .CurrentDomain.FriendlyName}_{CommandLineOptions.Instance.LockDesktop}_lock.log");
            log.Debug("Starting");
            LockProgram.Run();
        }

        /// <summary>
        /// This is the setup wizard. It keeps one instance per user, needs admin or elevated
        /// power-user rights, checks the password, and marks the wizard as pending while it runs.
        /// It always exits at the end.
        /// </summary>
        private static void handleCommandLineWizard()
        {
            if (!CommandLineOptions.Instance.Wizard)
            {
                return;
            }

            var mutex_name = GenearteMutexName("wizard");
            var mutex = new Mutex(true, mutex_name, out createdNew);
            if (!createdNew)
            {
                return;
            }

            LogTools.Init(
                $@"{Environment.GetEnvironmentVariable("ALLUSERSPROFILE")}\Evsazo\{AppDomain
                    .CurrentDomain.FriendlyName}_wizard.log");

            if (ElevatedPrivileges.IsElevated || ElevatedPrivileges.IsElevatedPowerUser)
            {
                // Unless DpiAwareness was asked for, the process is made DPI-unaware, so Windows
                // scales the wizard instead of the forms scaling themselves.
                if (!CommandLineOptions.Instance.DpiAwareness)
                {
                    try
                    {
                        ScreenWin32.SetProcessDpiAwareness(ScreenWin32.ProcessDPIAwareness.NONE);
                    }
                    catch (Exception ex)
                    {
                        log.Error("SetProcessDpiAwareness", ex);
                    }
                }

                ConfigManagerUserProxy.Instance.init("config");

                SetLanguage(ConfigManagerUserProxy.Instance);

                try
                {
                    PassWordTools.Instance.Init(@"SOFTWARE\rdx\wsrvis", "uscpwd",
                        "UninstallPasswd");
                    var password = CommandLineOptions.Instance.Password;
                    try
                    {
                        PassWordTools.Instance.checkPassword(password);
                        try
                        {
                            // WIZARD_PENDING takes the FromSetup value while the wizard runs. The
                            // finally block sets it back to false even if the wizard throws.
                            ConfigManagerUserProxy.Instance.putBoolean(ConfigManagerConsts.WIZARD_PENDING.Key,
                                CommandLineOptions.Instance.FromSetup);
                            Application.Run(new FormAeroWizard(password));
                        }
                        finally
                        {
                            ConfigManagerUserProxy.Instance.putBoolean(ConfigManagerConsts.WIZARD_PENDING.Key, false);
                        }
                    }
                    catch (PassWordToolsException pwEx)
                    {
                        // A wrong password opens a prompt. Cancelling exits with code 99, and a
                        // confirmed entry opens the wizard with the entered password. Any other
                        // PassWordTools error also exits with code 99.
                        if (pwEx.RetValue == USCPWd.RET_VALUES.InvalidPassword)
                        {
                            var frm = new FormPasswordEx();
                            if (frm.ShowDialog() != DialogResult.OK)
                            {
                                Environment.Exit(99);
                            }

                            Application.Run(new FormAeroWizard(frm.Password));
                        }
                        else
                        {
                            MessageBox.Show("Password error!\nPlease reinstall.", "", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            Environment.Exit(99);
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Password error!\nPlease reinstall.", "", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    Environment.Exit(99);
                }
            }
            else
            {
                // FromRunAs marks a process that has already been relaunched. If it still lacks
                // rights, it stops here instead of relaunching again and again.
                if (CommandLineOptions.Instance.FromRunAs)
                {
                    MessageBox.Show("Please run the wizard as administrator", OEM.GetProduct(), MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    Environment.Exit(1);
                    return;
                }


                log.Info("Restart process as elevated privilege.");
                var args = Environment.GetCommandLineArgs().ToList();
                args.Add("--fromrunas");
                var startInfo = new ProcessStartInfo(Assembly.GetEntryAssembly().Location);
                // Each argument is wrapped in double quotes, so arguments that contain spaces stay
                // whole after the relaunch.
                startInfo.Arguments = string.Join(" ", args.Select(arg => "\"" + arg + "\""));

                var proc = new Process();
                proc.StartInfo = startInfo;
                proc.StartAsAdmin();
            }

            GC.KeepAlive(mutex);
            Environment.Exit(0);
        }

        /// <summary>
        /// This reads ui_language, which defaults to "en". If that language fails to load, English
        /// is loaded instead. If English also fails, the exception goes to the caller.
        /// </summary>
        public static void SetLanguage(ConfigManagerWindows configManagerWindows)
        {
            string ui_language = configManagerWindows.getString(
                "ui_language",
                "en");

            try
            {
                SetLanguage(ui_language);
                log.Debug("Language init finished.");
            }
            catch (Exception)
            {
                log.Error("Failed to load the language " + ui_language + ". Loading English as default");
                SetLanguage("en");
                log.Debug("Language init finished.");
            }
        }

        /// <summary>
        /// The language files are found next to the entry assembly. For example, with the exe in
        /// C:\App and ui_language "fr", the strings come from C:\App\languages\fr\strings.xml and
        /// ostrings.xml, and the config from C:\App\languages\langconf.xml.
        /// </summary>
        public static void SetLanguage(string ui_language)
        {
            string langpath = string.Format(@"{0}\languages",
                Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location));
            string path = string.Format(@"{0}\{1}\", langpath, ui_language);
            var languageFile = string.Format(@"{0}\{1}", langpath,
                "langconf.xml");

            log.Info("Languages Dir: " + langpath);
            log.Info("Language Path: " + path);

            try
            {
                // InitXmlLangFile runs first, before the two string files are added. Errors are
                // logged and rethrown, so the overload that reads the config can fall back to
                // English.
                TranslationManager.Instance.InitXmlLangFile();
                TranslationManager.Instance.AddAndroidLangFile(path + @"strings.xml");
                TranslationManager.Instance.AddAndroidLangFile(path + @"ostrings.xml");
                LanguageConfig.Instance.InitXmlLangConfigFile(languageFile, ui_language);
            }
            catch (Exception ex)
            {
                log.Error("", ex);
                throw;
            }
        }

        /// <summary>
        /// This shows the ID form once per user. If the mutex already exists, it returns and Main
        /// goes on. Otherwise it exits with code 0 when the form closes.
        /// </summary>
        private static void handleCommandLineID()
        {
            if (!CommandLineOptions.Instance.Id)
            {
                return;
            }

            var mutex = new Mutex(true, GenearteMutexName("id"), out createdNew);
            if (!createdNew)
            {
                return;
            }

            ConfigManagerUserProxy.Instance.init("config");

            SetLanguage(ConfigManagerUserProxy.Instance);

            Application.Run(new FormID());
            GC.KeepAlive(mutex);
            Environment.Exit(0);
        }

        /// <summary>
        /// This works the same way as the ID mode, but for the About form, and it needs no config
        /// or language setup.
        /// </summary>
        private static void handleCommandLineAbout()
        {
            if (!CommandLineOptions.Instance.About)
            {
                return;
            }

            var mutex = new Mutex(true, GenearteMutexName("about"), out createdNew);
            if (!createdNew)
            {
                return;
            }

            Application.Run(new FormAbout());
            GC.KeepAlive(mutex);
            Environment.Exit(0);
        }

        /// <summary>
        /// This imports preferences from the given XML file and exits with code 0. When the path is
        /// blank or only whitespace, it exits with code -1 instead.
        /// </summary>
        private static void handleCommandLinePrefsImportFromXml()
        {
            PrefsImportFromXmlCommandLine.Instance.ParseCommandLine();
            if (PrefsImportFromXmlCommandLine.Instance.IsEnabled)
            {
                string xmlPath = PrefsImportFromXmlCommandLine.Instance.XmlPath;
                if (!string.IsNullOrEmpty(xmlPath.Trim()))
                {
                    ConfigManagerUserProxy.Instance.init("config");
                    // OnlyIfnotExsit is passed through to the import unchanged.
                    ConfigManagerUserProxy.Instance.prefrencesAdapterDotNet.ImportFromXml(xmlPath,
                        PrefsImportFromXmlCommandLine.Instance.OnlyIfnotExsit);
                    Environment.Exit(0);
                }
                else
                {
                    Environment.Exit(-1);
                }
            }
        }

        /// <summary>
        /// Session 0 mode logs to its own file and hands control to Session0InteractionProgram.Run.
        /// </summary>
        private static void handleCommandSession0()
        {
            if (!CommandLineOptions.Instance.Session0)
            {
                return;
            }

            LogTools.Init(Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Evsazo\" +
                          AppDomain.CurrentDomain.FriendlyName +
                          "_session0.log");
            log.Debug("Starting");

            Session0InteractionProgram.Run();
        }

        /// <summary>
        /// This callback runs once for each key given on the command line. The "command" key runs
        /// the value as a command. Other keys are stored as preferences, and errors are logged and
        /// also written to the console.
        /// </summary>
        private static void SetKeyByCommandLine(string key, string value, Type type)
        {
            try
            {
                if (key == "command")
                {
                    ConfigManagerWindows.Instance.init("config");
                    LogTools.Init(
                        $@"{Environment.GetEnvironmentVariable("ALLUSERSPROFILE")}\Evsazo\{AppDomain.CurrentDomain.FriendlyName}_command.log");
                    ConfigManagerUserProxy.Instance.Command(value);
                    return;
                }
                else
                {
                    log.InfoFormat("setting pref: {0}, of type: {1}, value: {2}",
                        key, type, value);
                    // The config is set up only when no preferences adapter exists yet, so several
                    // keys in one run set it up just once.
                    if (ConfigManagerUserProxy.Instance.prefrencesAdapterDotNet == null)
                    {
                        ConfigManagerUserProxy.Instance.init("config");
                    }
                    if (type == typeof(string[]))
                    {
                        // Array values are split on commas. For example, "a,b,c" becomes three
                        // strings: "a", "b" and "c".
                        var s = new List<string>(value.Split(','));
                        ConfigManagerUserProxy.Instance.putStrings(key, s);
                    }
                    else if (key.StartsWith("server_uri_A", StringComparison.OrdinalIgnoreCase) ||
                             key.StartsWith("server_uri_B", StringComparison.OrdinalIgnoreCase))
                    {
                        // Keys that start with server_uri_A or server_uri_B, in any letter case,
                        // go through putServerUri. Only the value is passed, not the key.
                        ConfigManagerUserProxy.Instance.putServerUri(value);
                    }
                    else
                    {
                        ConfigManagerUserProxy.Instance.putString(key, value);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("", e);
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// This builds the per-user, per-mode mutex name as friendly name, user name and mode
        /// joined by underscores, with every backslash removed. It returns an empty string if the
        /// user lookup throws.
        /// </summary>
        public static string GenearteMutexName(string mode)
        {
            var current = Process.GetCurrentProcess();

            try
            {
                var username = current.GetUserNameBySessionId(true);
                var name = AppDomain.CurrentDomain.FriendlyName;
                return $"{name}_{username}_{mode}".Replace(@"\", "");
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }

            return "";
        }

        private static void InitLog()
        {
            try
            {
                var logLayout = new PatternLayout("%date [%thread] %-5level %C (%M):%L - %message%newline");
                // The rolling file keeps at most 2 MB per file and 2 older backups, so at most
                // about 6 MB are kept for each Windows user.
                var logFileAppender = new RollingFileAppender
                {
                    Layout = logLayout,
                    File = $@"{Environment.GetEnvironmentVariable("ALLUSERSPROFILE")}\{OEM.GetProduct()}\SellaBex.{Environment.UserName}.log",
                    MaxSizeRollBackups = 2,
                    MaximumFileSize = "2MB"
                };

                // log4net appenders need ActivateOptions before they are used, so this must come
                // before Configure.
                logFileAppender.ActivateOptions();
                log4net.Config.BasicConfigurator.Configure(logFileAppender);
            }
            catch (Exception)
            {
                try
                {
                    // If the file appender cannot be set up, output falls back to the debugger. If
                    // even that fails, the error is ignored so startup can go on.
                    log4net.Config.BasicConfigurator.Configure(new DebugAppender
                    {
                        Layout = new PatternLayout(
                            "%timestamp [%thread] %level %logger %ndc - %message%newline")
                    });
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Detainer for ex happenning
        /// </summary>
        internal class ThreadExceptionHandler
        {
            /// <summary>
            /// Once this handler is attached, WinForms keeps running after an unhandled UI-thread
            /// exception. The exception is logged twice: once here and once, formatted, in
            /// HandleCaughtException.
            /// </summary>
            public void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
            {
                log.Error(e.Exception);
                HandleCaughtException(e.Exception);
            }

            public static void HandleCaughtException(Exception exception)
            {
                log.ErrorFormat(@"Application_ThreadException {0}", exception);
            }
            
        }

        /// <summary>
        /// This opens a TCP connection to host on port 443 and completes a TLS handshake that
        /// checks the certificate against the host name. No data is sent. A connection or
        /// certificate failure is only logged.
        /// </summary>
        private static void dummySocket(string host)
        {
            try
            {
                var socket = new System.Net.Sockets.TcpClient(host, 443);

                using (var sslStream = new System.Net.Security.SslStream(socket.GetStream(),
                    false))
                {
                    sslStream.AuthenticateAsClient(host);
                }

                socket.Close();
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }
    }


    /// <summary>
    /// This is the standard exception pattern. The protected constructor rebuilds the exception
    /// during serialization, which the Serializable attribute requires.
    /// </summary>
    [Serializable]
    internal class RegistrationPendingException : Exception
    {
        public RegistrationPendingException()
        {
        }

        public RegistrationPendingException(string message) : base(message)
        {
        }

        public RegistrationPendingException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected RegistrationPendingException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
