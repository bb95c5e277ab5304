/*
 * Shows a lock screen form for the current session until it is closed. A mutex named from the app
 * domain name, session id and lock-desktop option lets only one lock run per combination. The
 * process then loads config and language, connects a pipe client named "LockManager" plus the
 * desktop option, stores the configured password through PassWordTools, and runs AttentionFormEx.
 * Service commands either exit the process or close the form with the password; an OK close
 * reports StopLock back to the service.
 */
namespace SellaBex;

using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using ikvm.extensions;
using log4net;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.DotNet.CommonTools;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using Evsazo.Windows;
using valrerel.common.windows.Password;
using valrerel.common.windows.WindowsServiceUsersHelper;

using WcfIpcLib.Client;

class LockProgram
{
    private static AttentionFormEx attentionFormEx;
    private static WcfIpcClient<IUserProxyServiceContract> wcfIpcClient;
    private static Mutex instanceMutex;
    static readonly ILog log = LogManager.GetLogger(typeof(LockProgram));
    static string lockMessage = "";

    public static void Run()
    {
        log.Debug("Starting lock screen");
        Boolean createdNew;
        string mutexName = string.Format("{0}_lock_{1}_{2}", AppDomain.CurrentDomain.FriendlyName,
            WindowsSessionsAndUsers.GetCurrentSessionId(), CommandLineOptions.Instance.LockDesktop);

        log.Debug("mutexName = " + mutexName);
        // For example, friendly name "App.exe", session 1 and desktop "D" give "App.exe_lock_1_D".
        // When createdNew is false, a lock with that name already runs, so this process exits with
        // 0. The static field keeps the mutex referenced while the lock is up.
        instanceMutex = new Mutex(true, mutexName, out createdNew);
        if (!createdNew)
        {
            Environment.Exit(0);
        }

        try
        {
            ConfigManagerWindows.Instance.init("config");

        }
        catch (Exception ex)
        {
            log.Error("init ConfigManagerWindows", ex);
        }


        //init language
        Program.SetLanguage(ConfigManagerWindows.Instance);

        lockMessage = CommandLineOptions.Instance.LockMessage;
        // An empty message from the command line falls back to "Device is locked".
        if (lockMessage.isEmpty())
        {
            lockMessage = "Device is locked";
        }

        var userCallback = new UserProxyCallback();

        wcfIpcClient = new WcfIpcClient<IUserProxyServiceContract>(userCallback, "net.pipe://localhost/ServerEvsazo", "LockManager" + CommandLineOptions.Instance.LockDesktop, null, "", "");
        wcfIpcClient.ClientConnected += (object sender, EventArgs args) => {
            log.Debug("wcfIpcClient client connected");
        };
        wcfIpcClient.ClientDisConnected += (object sender, EventArgs args) =>
        {
            log.Debug("wcfIpcClient client disconnected");
        };
        // Commands are matched by a prefix on their string form: CLOSE_WINDOW exits at once,
        // SHOW_PASS closes the form with the password if the form exists, and anything else is
        // ignored.
        userCallback.actionRequired += (object sender, object args) => {
            if (args.ToString().StartsWith(LockWindowMessages.CLOSE_WINDOW.ToString()))
            {
                log.Debug("received close command");
                Environment.Exit(0);
                return;
            }
            if (args.ToString().StartsWith(LockWindowMessages.SHOW_PASS.ToString()))
            {
                log.Debug("received password command");
                if (attentionFormEx != null)
                {
                    attentionFormEx.CloseWithPassword();
                }
            }
        };
        wcfIpcClient.StartAsync();

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        var pwd = ConfigManagerWindows.Instance.getPassword();
        PassWordTools.Instance.Init(@"SOFTWARE\rdx\wsrvislck"
            , "uscpwd", "UninstallPasswd");
        // A failure to store the password is only logged; the lock form is still shown.
        try
        {
            PassWordTools.Instance.createPassword(pwd);
        }
        catch (Exception ex)
        {
            log.Error("createPassword", ex);
        }
        attentionFormEx = new AttentionFormEx(lockMessage, true);
        // StopLock is sent only when the form closed with OK and the client is connected; any
        // other close sends nothing.
        attentionFormEx.Closed += (object sender, EventArgs args) => {
            if(attentionFormEx.DialogResult == DialogResult.OK && wcfIpcClient != null && wcfIpcClient.IsConnected()) {
                wcfIpcClient.ClientToServerChannel.StopLock();
            }
        };
        Application.Run(attentionFormEx);


    }

   
}
