/*
 * Runs the agent's tray icon as one lazily created instance. Init builds the context menu and
 * captures the calling thread's SynchronizationContext, and later calls post their UI work back to
 * that context. TrayNotify drops a request while the user has muted messages or the manual
 * authentication form is open, and otherwise hands it to ShowBaloon. ShowBaloon lets one balloon
 * through and then holds its gate closed for 30 seconds. The menu items open the manual
 * authentication form, start the executable again with --wizard, or open a link with the shell.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using valrerel.common.windows;
using valrerel.common.windows.Tools;
using Evsazo.Agent.BL.UI;
using log4net;

namespace Evsazo.Agent.BL.UserProxy
{
	public class NotifyIconUserProxy : NotifyTrayIcon
	{
		/// <summary>
		/// Created on the first read of Instance; the setter can replace or clear it, and the first
		/// read after clearing builds a new one.
		/// </summary>
		private static NotifyIconUserProxy instance;

		private readonly ILog log = LogManager.GetLogger(typeof(NotifyIconUserProxy));

		private bool showMessage = true;

		private const string HELP_LINK = "http://help.example/online-guides/authentication-token.html";

		private ToolStripMenuItem toolStripMenuItemDisableAlert;
		private ToolStripMenuItem toolStripMenuItemResetAuthLocal;
		private ToolStripMenuItem toolStripMenuItemResetAuthServer;
		private ToolStripMenuItem toolStripMenuItemHelp;
		private ToolStripMenuItem toolStripMenuItemWizard;

		public static NotifyIconUserProxy Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new NotifyIconUserProxy();
				}
				return instance;
			}
			set
			{
				instance = value;
			}
		}

		/// <summary>
		/// Private, so instances come only through Instance; Init runs here, so the first read of
		/// Instance has to happen on the UI thread that should receive posted work.
		/// </summary>
		private NotifyIconUserProxy()
		{
			Init();
		}

		/// <summary>
		/// Starts signaled so the first balloon can show; ShowBaloon takes it, and a delayed task
		/// signals it again.
		/// </summary>
		private AutoResetEvent baloonOpenAutoResetEvent = new AutoResetEvent(true);

		public override void Init()
		{
			// Guards against building the menu twice and subscribing the balloon handler twice.
			if (Initialized) return;

			base.Init();

			NotifyIcon.Icon = BL.Properties.Resources.app_icon_warning;

			ContextMenuStrip = new ContextMenuStrip();

			toolStripMenuItemHelp = new ToolStripMenuItem("Help", null, OnHelpClick);

			toolStripMenuItemDisableAlert = new ToolStripMenuItem("Disable messages", null, OnDisableMessgaeClick);

			toolStripMenuItemResetAuthServer = new ToolStripMenuItem("Reset token from the server", null, OnResetAuthServerClick);
			toolStripMenuItemResetAuthLocal = new ToolStripMenuItem("Reset token localy", null, OnResetAuthClick);
			toolStripMenuItemWizard = new ToolStripMenuItem("Open wizard", null, OnOpenWizardClick);

			ContextMenuStrip.Items.Add(toolStripMenuItemDisableAlert);
			ContextMenuStrip.Items.Add(new ToolStripSeparator());
			ContextMenuStrip.Items.Add(toolStripMenuItemResetAuthLocal);
			ContextMenuStrip.Items.Add(toolStripMenuItemResetAuthServer);
			ContextMenuStrip.Items.Add(new ToolStripSeparator());
			ContextMenuStrip.Items.Add(toolStripMenuItemWizard);
			NotifyIcon.ContextMenuStrip = ContextMenuStrip;
			NotifyIcon.Visible = false; // wait us start up is complete, until show icon
			// Remember this context for the worker threads


			SynchronizationContext = SynchronizationContext.Current;

			// A balloon click runs the same toggle as the menu item, so while messages are on,
			// clicking a balloon turns them off.
			NotifyIcon.BalloonTipClicked += new EventHandler(NotifyIconOnBalloonTipClicked);

			Initialized = true;
		}

		private void OnOpenWizardClick(object sender, EventArgs eventArgs)
		{
			// Starts a second process of the same executable with the --wizard argument; this
			// process keeps running.
			System.Diagnostics.Process.Start(Application.ExecutablePath, "--wizard");
		}

		private void OnHelpClick(object sender, EventArgs e)
		{
		}

		private void OnDisableMessgaeClick(object sender, EventArgs e)
		{
			// Swaps the two flags. From the start state (Checked false, showMessage true), one
			// click gives showMessage false and a check mark, and a second click restores both.
			showMessage = toolStripMenuItemDisableAlert.Checked;
			toolStripMenuItemDisableAlert.Checked = !showMessage;
		}

		private void OnResetAuthServerClick(object sender, EventArgs eventArgs)
		{
			System.Diagnostics.Process.Start(HELP_LINK);
		}

		private void OnResetAuthClick(object sender, EventArgs eventArgs)
		{
			// Posted to the captured context so the form is created and shown on the UI thread. A
			// form that is missing or disposed is replaced; an existing open form is shown again.
			SynchronizationContext.Post(new SendOrPostCallback(state =>
			{
				if (formManualAuthentication == null || formManualAuthentication.IsDisposed)
				{
					formManualAuthentication = new FormManualAuthentication();
				}
				formManualAuthentication.Show();

			}), null);
		}

		private void NotifyIconOnBalloonTipClicked(object sender, EventArgs eventArgs)
		{
			OnDisableMessgaeClick(null, null);
		}

		public void ShowMessageBox(string message, string title, MessageBoxIcon messageBoxIcon = MessageBoxIcon.None)
		{
			// Runs on the thread pool so the caller is not blocked while the box waits for OK.
			Task.Run(() =>
			{
				TopMostMessageBox.Show(message, title, MessageBoxButtons.OK, messageBoxIcon);
			});
		}

		public void TrayNotify(string text, string title, ToolTipIcon toolTipIcon, int showTimeout)
		{
			// Requests are dropped, not queued, while messages are muted or the authentication
			// form is open.
			if (showMessage == false) return;

			if (formManualAuthentication != null && formManualAuthentication.IsDisposed == false)
				return;
			if (SynchronizationContext != null)
			{
				SynchronizationContext.Post(new SendOrPostCallback(state => { ShowBaloon(text, title, toolTipIcon, showTimeout); }),
					null);
			}
			else
			{
				ShowBaloon(text, title, toolTipIcon, showTimeout);
			}
		}

		System.Windows.Forms.Timer notificationBaloonShowTimer;

		private void ShowBaloon(string text, string title, ToolTipIcon toolTipIcon, int showTimeout)
		{
			// A failed 1 ms wait means a balloon from the last 30 seconds still holds the gate, so
			// this one is dropped.
			if (baloonOpenAutoResetEvent.WaitOne(1) == false)
			{
				return;
			}

			baloonOpenAutoResetEvent.Reset();

			// Null or empty text signals the gate again at once, so the next notification is not
			// blocked.
			if (string.IsNullOrEmpty(text))
			{
				baloonOpenAutoResetEvent.Set();
				return;
			}

			// Only null falls back to the product name; an empty title stays empty.
			if (title == null)
			{
				title = OEM.GetProduct();
			}

			NotifyIcon.BalloonTipText = text;
			NotifyIcon.BalloonTipIcon = toolTipIcon;
			NotifyIcon.BalloonTipTitle = title;
			NotifyIcon.ShowBalloonTip(showTimeout);


			// Holds the gate for 30 seconds whatever showTimeout is. For example, of two
			// notifications sent 10 seconds apart, only the first shows.
			Task.Factory.StartNew(() =>
			{
				Thread.Sleep(30000);
				baloonOpenAutoResetEvent.Set();
			});

		}

		/// <summary>
		/// OnResetAuthClick reuses this form, and TrayNotify stays silent while it is open.
		/// </summary>
		private FormManualAuthentication formManualAuthentication;
	}
}
