using System.Threading;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using log4net;

namespace valrerel.common.windows
{
    /// <summary>
    /// This is a class that allows for the easy creation of an icon in the
    /// system tray.
    /// </summary>
    public class NotifyTrayIcon : ApplicationContext
    {
        /// <summary>
        /// Logger.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(typeof(NotifyTrayIcon));

        /// <summary>
        /// The icon.
        /// </summary>
        protected NotifyIcon NotifyIcon;

        /// <summary>
        /// The context menu.
        /// </summary>
        protected ContextMenuStrip ContextMenuStrip;

        /// <summary>
        /// True if initialized
        /// </summary>
        protected bool _initialized = false;

        /// <summary>
        /// True if NotifyIcon has been initialized
        /// </summary>
        protected bool Initialized {
            get { return _initialized; }
            set { _initialized = value; }
        }

        /// <summary>
        /// Number of miliseconds the initialization will wait after the Explorer is started.
        /// </summary>
        public int TrayStartupDelay{
            get { return trayStartupDelay; }
            set { trayStartupDelay = value; }
        }

        /// <summary>
        /// Default of 30000 ms (30 seconds) is the pause between the first and second hide/show
        /// after Explorer appears, giving the tray time to be ready.
        /// </summary>
        private int trayStartupDelay = 30000;

        private SynchronizationContext _synchronizationContext = null;

        /// <summary>
        /// SynchronizationContext if application is invoked from the background
        /// </summary>
        public SynchronizationContext SynchronizationContext { 
            get { return _synchronizationContext; }
            set { _synchronizationContext = value; }
        }

        /// <summary>
        /// Initialize the NotifyIcon
        /// </summary>
        public virtual void Init()
        {
            NotifyIcon = new NotifyIcon();
            // NotifyIcon is created only here, so Show and Hide throw a NullReferenceException
            // until Init has run. SystemEvents.SessionSwitch is a static event and keeps this
            // instance reachable while subscribed.
            SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;
        }

        /// <summary>
        /// Triggered by Windows Logon/Domain switch event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            // Only logon and console connect re-show the icon; lock, unlock and remote connect are
            // ignored.
            if (e.Reason == SessionSwitchReason.SessionLogon || e.Reason == SessionSwitchReason.ConsoleConnect)
            {
                log.DebugFormat("SystemEvents_SessionSwitch => {0}", e.Reason.ToString());
                // Runs on a pool thread so the polling and sleeps below never block the thread
                // raising the session event.
                Task.Factory.StartNew(() => {
                    log.DebugFormat("Waiting for Explorer.exe...");
                    Process[] proc = Process.GetProcessesByName("Explorer");
                    // Polls every 2 seconds with no timeout until an Explorer process exists.
                    while (proc.Length == 0)
                    {
                        proc = Process.GetProcessesByName("Explorer");
                        System.Threading.Thread.Sleep(2000);
                    }
                    // Turning Visible off and on removes and re-adds the icon. This is done once
                    // right away, then again after TrayStartupDelay in case the tray was not ready
                    // yet.
                    OnShownOnStartup(500);
                    log.DebugFormat("Explorer FOUND; waiting {0} ms", TrayStartupDelay);
                    System.Threading.Thread.Sleep(TrayStartupDelay);
                    OnShownOnStartup(2000);
                });

            }
            
        }

        private void OnShownOnStartup(int hideShowDelay = 2000)
        {
            if (SynchronizationContext != null)
            {
                // Send is synchronous, so the context's thread is blocked for hideShowDelay
                // milliseconds.
                SynchronizationContext.Send(delegate (object callbak)
                {
                    Hide();
                    System.Threading.Thread.Sleep(hideShowDelay);
                    Show();
                }, null);
            }else
            {
                Hide();
                System.Threading.Thread.Sleep(hideShowDelay);
                Show();
            }
            
        }

        /// <summary>
        /// Show the NotifyIcon if not previously shown
        /// </summary>
        public virtual void Show(bool onlyIfNotVisible = false)
        {
            if(!onlyIfNotVisible || !NotifyIcon.Visible)
                NotifyIcon.Visible = true;
        }

        /// <summary>
        /// Hide the NotifyIcon if previously shown
        /// </summary>
        public virtual void Hide()
        {
            NotifyIcon.Visible = false;
        }

        /// <summary>
        /// Show the form setting focus
        /// </summary>
        /// <param name="form">Form</param>
        protected virtual void doShowForm(Form form)
        {
            form.Show();
            // Show leaves WindowState untouched, so a minimized form is restored before it is
            // brought to front.
            if (form.WindowState == FormWindowState.Minimized) {
                form.WindowState = FormWindowState.Normal;
            }
            form.BringToFront();
        }

    }
}
