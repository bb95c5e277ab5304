using log4net;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using valrerel.common.windows;

namespace Evsazo.Agent.BL.WebRtc
{
    /// <summary>
    /// Full-screen Microsoft WebView2 host that loads the CMS viewer inside a native Windows Form.
    /// The window stays on top of all screens and can only be closed programmatically or with the
    /// Ctrl+Alt+Shift+F9 escape hotkey.
    /// </summary>
    public class CmsWebView : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CmsWebView));

        [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y,
            int cx, int cy, uint uFlags);
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        // The hotkey, sleep guard and stay-on-top timer are Windows calls; elsewhere the form is shown as it is.
        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;
        private bool _forceClose;
        private Timer _stayOnTopTimer;

        // Ctrl+Alt+Shift+F9 escape hotkey
        private const int HOTKEY_ID = 9000;
        private const int MOD_CTRL = 0x0002;
        private const int MOD_ALT = 0x0001;
        private const int MOD_SHIFT = 0x0004;
        private const int VK_F9 = 0x78;

        // Prevent sleep/screen-off during CMS session
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;

        // SetWindowPos flags
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_SHOWWINDOW = 0x0040;

        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        private readonly WebView2 _webView;

        public string Url { get; set; }

        public CmsWebView()
        {
            FormBorderStyle = FormBorderStyle.None;
            TopMost = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            // WindowState is set in ShowFullScreen().

            Icon = OEM.GetIcon();

            _webView = new WebView2 { Dock = DockStyle.Fill };
            Controls.Add(_webView);

            if (IsWindows)
            {
                HandleCreated += (s, e) => RegisterHotKey(Handle, HOTKEY_ID, MOD_CTRL | MOD_ALT | MOD_SHIFT, VK_F9);
                HandleDestroyed += (s, e) => UnregisterHotKey(Handle, HOTKEY_ID);
            }
        }

        /// <summary>
        /// Show full-screen and navigate to <see cref="Url"/>. Initializes WebView2 lazily on first show.
        /// </summary>
        public async void ShowFullScreen()
        {
            SetFullScreenOnAllScreens();
            WindowState = FormWindowState.Normal;  // Normal state; fullOnAllScreens handles multi-monitor
            TopMost = true;
            EnforceTopMost();
            BringToFront();
            Activate();
            StartStayOnTop();
            Show();
            SuppressNotifications(true);
            // Keep display on and prevent sleep while CMS is active
            if (IsWindows) SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED);
            try
            {
                if (_webView.CoreWebView2 == null)
                {
                    string userDataFolder = System.IO.Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        OEM.GetProduct(), "WebView2");
                    CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(
                        null, userDataFolder, null);
                    await _webView.EnsureCoreWebView2Async(env);
                    log.Info("CmsWebView: WebView2 initialized");
                }
                if (!string.IsNullOrEmpty(Url))
                {
                    _webView.CoreWebView2.Navigate(Url);
                }
                log.Info("CmsWebView: navigating to " + Url);
            }
            catch (Exception e)
            {
                log.Error("CmsWebView.ShowFullScreen failed", e);
            }
        }

        /// <summary>Navigate this CMS WebView2 to a new url.</summary>
        public void NavigateTo(string url)
        {
            Url = url;
            if (_webView?.CoreWebView2 != null)
            {
                _webView.CoreWebView2.Navigate(url);
            }
        }

        private void SetFullScreenOnAllScreens()
        {
            Width = SystemInformation.VirtualScreen.Width;
            Height = SystemInformation.VirtualScreen.Height;
            Location = SystemInformation.VirtualScreen.Location;
            Left = SystemInformation.VirtualScreen.Left;
            Top = SystemInformation.VirtualScreen.Top;
        }

        private void EnforceTopMost()
        {
            try
            {
                if (IsHandleCreated)
                    SetWindowPos(Handle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_SHOWWINDOW);
            }
            catch (Exception e) { log.Debug("CmsWebView.EnforceTopMost failed: " + e.Message); }
        }

        private void StartStayOnTop()
        {
            if (_stayOnTopTimer != null || !IsWindows) return;
            _stayOnTopTimer = new Timer { Interval = 500 };
            _stayOnTopTimer.Tick += (s, ev) =>
            {
                if (!Visible || !IsHandleCreated) return;
                // Only steal foreground focus when something else owns it (e.g. Windows key pressed).
                // Controlled by cms_auto_dismiss_start_menu (default true).
                bool autoDismiss = ConfigManagerWindows.Instance.getBoolean(
                    "cms_auto_dismiss_start_menu", true);
                if (GetForegroundWindow() != Handle && autoDismiss)
                {
                    const byte VK_ESCAPE = 0x1B;
                    const uint KEYEVENTF_KEYUP = 0x0002;
                    keybd_event(VK_ESCAPE, 0, 0, UIntPtr.Zero);
                    keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
                    SetForegroundWindow(Handle);
                }
                SetFullScreenOnAllScreens();
                EnforceTopMost();
            };
            _stayOnTopTimer.Start();
        }

        /// <summary>Programmatic close that bypasses the OnFormClosing restore guard.</summary>
        public void ForceClose()
        {
            _forceClose = true;
            SuppressNotifications(false);
            if (IsWindows) SetThreadExecutionState(ES_CONTINUOUS);
            try { _stayOnTopTimer?.Stop(); _stayOnTopTimer?.Dispose(); _stayOnTopTimer = null; } catch { }
            Close();
        }

        /// <summary>Suppress/restore Windows 10/11 toast notifications during CMS session.</summary>
        private void SuppressNotifications(bool suppress)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(
                    @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Notifications\Settings",
                    "NOC_GLOBAL_SETTING_TOASTS_ENABLED", suppress ? 0 : 1,
                    Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                log.Debug("SuppressNotifications failed: " + ex.Message);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0312 && m.WParam.ToInt32() == HOTKEY_ID) // WM_HOTKEY
            {
                log.Info("Kiosk escape (Ctrl+Alt+Shift+F9): closing CMS view");
                ForceClose();
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!_forceClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true; // keep window alive for reuse
                return;
            }
            base.OnFormClosing(e);
            if (!e.Cancel && !_forceClose)
            {
                SuppressNotifications(false);
                if (IsWindows) SetThreadExecutionState(ES_CONTINUOUS);
                try { _stayOnTopTimer?.Stop(); _stayOnTopTimer?.Dispose(); _stayOnTopTimer = null; } catch { }
            }
        }
    }
}
