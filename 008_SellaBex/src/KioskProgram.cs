/*
 * Runs the kiosk shell. If another process already holds the single-instance lock, it brings the
 * shared virtual desktop forward and exits. Otherwise it loads config and language, starts a
 * named-pipe client to the agent service on a background delegate, and runs the kiosk form on a
 * virtual desktop built from the current policy's app whitelist. After that, service callbacks
 * drive the changes: a new policy refreshes the form, a stopped or non-whitelist policy restores
 * the original desktop and exits, and popup commands show a message box. The desktop, form and
 * client live in static fields shared by these handlers.
 */
namespace SellaBex;

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using log4net;
using valrerel.common.windows.SingleInstance;
using valrerel.common.windows.Tools;
using valrerel.common.windows.Extensions;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.Policies;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using Evsazo.Windows;
using windows_kiosk.BL;
using windows_kiosk.VirtualDesktops;
using windows_kiosk.UI;
using java.util;
using com.valrerel.kiosk.commons.entities.policies;

using WcfIpcLib.Client;

using Evsazo.Agent.BL.DotNet.CommonTools;
using WcfIpcLib;

static class KioskProgram
{
    static readonly ILog log = LogManager.GetLogger(typeof(KioskProgram));
    private static FormDesktop formDesktop;
    /// <summary>
    /// Decides whether CloseAndSwitchToDefaultDesktop switches back to the original desktop and
    /// disposes the kiosk one; only the second-instance path sets it to false.
    /// </summary>
    private static bool switchToOriginalDesktopOnExit = true;
    private static VirtualDesktop mDesktop;
    /// <summary>
    /// Both the second-instance path and the main path open a desktop under this same name, which
    /// is how a second launch can show the running kiosk's desktop.
    /// </summary>
    private const string DesktopName = "evsazo-desktop";

    private static WcfIpcClient<IUserProxyServiceContract> wcfIpcClient;
    static UserProxyCallback UserCallback;

    public static void Run()
    {
        log.DebugFormat("Started");
        // A false result means another process holds the lock, so this one only shows the existing
        // kiosk desktop; the finally exits with code 0 even if that fails, so a second instance
        // never reaches the setup below.
        if (!SingleInstance.Start("evsazo_userproxy_lock"))
        {
            try
            {
                log.Debug("kiosk is already running, switch to kiosk desktop");
                mDesktop = new VirtualDesktop(DesktopName);
                mDesktop.ShowDesktop();
                switchToOriginalDesktopOnExit = false; //这种情况下不需要退出kiosk
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }
            finally
            {
                Environment.Exit(0);
            }
        }

        try
        {
            // Config failures are only logged, and startup goes on; the log level comes from the
            // LOG_LEVEL key, or its default value when the key is absent.
            ConfigManagerWindows.Instance.init("config");
            LogTools.SetLogLevel((uint)ConfigManagerWindows.Instance.getInt(ConfigManagerConsts.LOG_LEVEL.Key, ConfigManagerConsts.LOG_LEVEL.Value));

        }
        catch (Exception ex)
        {
            log.Error("init ConfigManagerWindows", ex);
        }


        //init language
        Program.SetLanguage(ConfigManagerWindows.Instance);

        // The callback is made here, before the desktop setup below reads it; the pipe client is set
        // up on a thread-pool thread so a slow connection does not hold up showing the desktop.
        UserCallback = new UserProxyCallback();
        Action action = () =>
        {
            try
            {
                // The client registers as "kiosk" on the agent's local pipe, and every handler is
                // attached before StartAsync.
                wcfIpcClient = new WcfIpcClient<IUserProxyServiceContract>(UserCallback, "net.pipe://localhost/ServerEvsazo", "kiosk", null, "", "");
                wcfIpcClient.ClientConnected += WcfIpcClient_ClientConnected;
                wcfIpcClient.ClientDisConnected += WcfIpcClient_ClientDisConnected;
                UserCallback.policyChanged += OnPolicyChanged;
                UserCallback.policyStopped += OnPolicyStopped;
                UserCallback.actionRequired += OnActionRequired;
                wcfIpcClient.StartAsync();


            }
            catch (Exception ex)
            {
                log.Error("UserProxyServicePipeClientManager", ex);
            }

        };
        action.BeginInvoke(null, null);

        // The main path opens the same named desktop and sets the flag, so exits from here on
        // restore the user's original desktop.
        mDesktop = new VirtualDesktop(DesktopName);
        switchToOriginalDesktopOnExit = true;

        try
        {
            try
            {
                // The exit handlers are registered before the desktop is shown, so ApplicationExit
                // or ProcessExit after this point goes through CloseAndSwitchToDefaultDesktop.
                Application.ThreadException += ApplicationOnThreadException;
                Application.ApplicationExit += ApplicationOnApplicationExit;
                AppDomain.CurrentDomain.ProcessExit += CurrentDomainOnProcessExit;
            }
            catch (Exception ex)
            {
                log.Error("failed to set ThreadException", ex);
            }
            try
            {
                mDesktop.ShowDesktop();
            }
            catch (Exception ex)
            {
                log.Error("ShowDesktop failed!", ex);
            }

            // Config, policy, form creation and Application.Run all happen inside the delegate
            // given to RunAction; once RunAction returns, the outer finally ends the process with
            // code 0.
            mDesktop.RunAction(() =>
            {
                try
                {
                    PolicyManager.Instance.init(ConfigManagerWindows.Instance);
                    var apps = new List<String>();
                    // The whitelist is a Java collection, so it is turned into an array and each
                    // entry is stringified into the list the form shows.
                    foreach (var app in PolicyManager.Instance.CurrPolicyData.getAppWhiteList().getAppList().toArray())
                    {
                        apps.Add(app.ToString());
                    }

                    Image image = PolicyManagerBase.GetBkImage(PolicyManager.Instance.CurrPolicyData);
                    KioskProgram.formDesktop = new FormDesktop();


                    // startApp stays null unless the whitelist metadata has a "boot_package"
                    // entry; a failed lookup or cast is logged, and the form starts without a boot
                    // app.
                    string startApp = null;
                    var data = PolicyManager.Instance.CurrPolicyData.getAppWhiteList().getAppListMetaData();
                    try
                    {
                        if (data != null)
                        {
                            var bootPackage = data.getOrDefault("boot_package", null);
                            if (bootPackage != null)
                            {
                                startApp = (string)bootPackage;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error("failed to get boot_package", ex);
                    }

                    formDesktop.Init(apps, mDesktop, image, true, startApp);
                    formDesktop.IsBgImageStreach = PolicyManager.Instance.CurrPolicyData.getKioskGeneral().isBGImageStreach();
                    formDesktop.OnCloseWindow += OnCloseWindow;
                    // The callback gets the form as its Parent only once the form exists, just
                    // before the message loop starts.
                    UserCallback.Parent = KioskProgram.formDesktop;
                    Application.Run(formDesktop);
                }
                catch (Exception ex)
                {
                    log.Error("desktop Run action", ex);
                }

            });
        }
        catch (Exception ex)
        {
            log.Error("", ex);
        }
        finally
        {
            Environment.Exit(0);
        }
    }

    /// <summary>
    /// Asks the service to stop the kiosk when a channel exists, then exits with code 99, unlike
    /// the 0 used on the other exit paths.
    /// </summary>
    private static void OnCloseWindow()
    {
        if (wcfIpcClient.ClientToServerChannel != null) {
            wcfIpcClient.ClientToServerChannel.StopKiosk();
        }
        Environment.Exit(99);
    }

    private static void WcfIpcClient_ClientDisConnected(object sender, EventArgs e)
    {
        log.Debug("disconnected!");
    }

    private static void WcfIpcClient_ClientConnected(object sender, EventArgs e)
    {
        log.Debug("connected!");
    }

    /// <summary>
    /// Only CommandPopupMessage is handled; any other message is ignored. The box is opened through
    /// a background delegate that calls formDesktop.RunAction, so the callback returns without
    /// waiting for the user.
    /// </summary>
    private static void OnActionRequired(object sender, object message) {
        if (message is com.evsazo.entities.commands.CommandPopupMessage)
        {
            var popupMessage = message as com.evsazo.entities.commands.CommandPopupMessage;
            log.Debug("Openning message");
            Action messageOpenAction = () =>
            {
                formDesktop.RunAction(() =>
                {
                    TopMostMessageBox.Show(popupMessage.getMessage(), popupMessage.getTitle());
                });
            };
            messageOpenAction.BeginInvoke(null, null);
        }
    }

    /// <summary>
    /// Does nothing when no desktop was created or the flag is false; otherwise it switches back to
    /// the original desktop before disposing the kiosk one.
    /// </summary>
    private static void CloseAndSwitchToDefaultDesktop()
    {
        if (mDesktop != null && switchToOriginalDesktopOnExit)
        {
            mDesktop.SwitchToOriginal();
            mDesktop.Dispose();
        }
    }

    private static void CurrentDomainOnProcessExit(object sender, EventArgs eventArgs)
    {
        CloseAndSwitchToDefaultDesktop();
    }

    /// <summary>
    /// Exceptions on the UI thread are logged and then passed to Program.ThreadExceptionHandler.
    /// </summary>
    static void ApplicationOnThreadException(object sender, System.Threading.ThreadExceptionEventArgs threadExceptionEventArgs)
    {
        log.Error(threadExceptionEventArgs.Exception);
        Program.ThreadExceptionHandler.HandleCaughtException(threadExceptionEventArgs.Exception);
    }

    static void ApplicationOnApplicationExit(object sender, EventArgs eventArgs)
    {
        CloseAndSwitchToDefaultDesktop();
    }

    /// <summary>
    /// A stopped policy ends the kiosk: the original desktop is restored first, then the process
    /// exits with code 0.
    /// </summary>
    static void OnPolicyStopped(object sender, EventArgs eventArgs)
    {
        log.Debug("Policy stop detected");
        CloseAndSwitchToDefaultDesktop();
        Environment.Exit(0);
    }
    

    /// <summary>
    /// A null policy is replaced with PolicyManager.getPolicy(""). The blocking type is compared
    /// case-insensitively, so "block_type_white" keeps the kiosk running, while any other type goes
    /// through OnPolicyStopped and exits.
    /// </summary>
    static void OnPolicyChanged(object sender, Policy policy)
    {
        if(policy == null)
        {
            policy = PolicyManager.Instance.getPolicy("");
        }
        PolicySubCatagoryAppWhiteList whiteList = policy.getAppWhiteList();
        if (!whiteList.getBlockingType().Equals("BLOCK_TYPE_WHITE", StringComparison.OrdinalIgnoreCase))
        {
            log.Debug("Recivied not BLOCK_TYPE_WHITE policy; Closing kiosk");
            OnPolicyStopped(null, null);
        }

        // The UI update is posted to the form's thread with the captured policy and whitelist; it
        // replaces the app items, the background image and the stretch setting.
        ControlExtension.BeginInvoke(formDesktop, new Action(() =>
        {
            try
            {
                log.Debug("Building app list from policy data");

                var apps = new List<String>();
                foreach (var app in whiteList.getAppList().toArray())
                {
                    apps.Add(app.ToString());
                }

                formDesktop.RefreshDesktopItems(apps);
                formDesktop.BackgroundListViewImage = PolicyManagerBase.GetBkImage(policy);
                formDesktop.IsBgImageStreach = policy.getKioskGeneral().isBGImageStreach();
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }

        }));
    }

   
}
