using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net;
using valrerel.common.windows;
using windows_kiosk.VirtualDesktops;

namespace windows_kiosk.UI
{
    /// <summary>
    /// The kiosk shell: the policy's allowed apps as tiles over the policy's background. A click
    /// starts the app on the kiosk desktop; the start app is started once the shell shows. Closing
    /// the shell raises OnCloseWindow.
    /// </summary>
    public class FormDesktop : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FormDesktop));

        private readonly FlowLayoutPanel panelApps;
        private VirtualDesktop desktop;
        private string startApp;
        private bool isBgImageStreach;

        public FormDesktop()
        {
            Icon = OEM.GetIcon();
            BackColor = Color.FromArgb(32, 32, 32);
            panelApps = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(24),
                AutoScroll = true,
                BackColor = Color.Transparent,
                BackgroundImageLayout = ImageLayout.Center
            };
            Controls.Add(panelApps);
        }

        /// <summary>Raised when the user closes the shell.</summary>
        public event Action OnCloseWindow;

        /// <summary>Stretch the background over the shell (true) or centre it (false).</summary>
        public bool IsBgImageStreach
        {
            get => isBgImageStreach;
            set
            {
                isBgImageStreach = value;
                panelApps.BackgroundImageLayout = value ? ImageLayout.Stretch : ImageLayout.Center;
            }
        }

        public Image BackgroundListViewImage
        {
            get => panelApps.BackgroundImage;
            set => panelApps.BackgroundImage = value;
        }

        public void Init(List<string> apps, VirtualDesktop desktop, Image backgroundImage, bool fullScreen, string startApp)
        {
            this.desktop = desktop;
            this.startApp = startApp;
            BackgroundListViewImage = backgroundImage;
            if (fullScreen)
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                Bounds = Screen.PrimaryScreen.Bounds;
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
                ClientSize = new Size(1024, 700);
            }
            RefreshDesktopItems(apps);
        }

        /// <summary>Shows apps (program names or paths) as the tiles, in their order.</summary>
        public void RefreshDesktopItems(List<string> apps)
        {
            panelApps.SuspendLayout();
            foreach (Control tile in panelApps.Controls.Cast<Control>().ToList())
            {
                panelApps.Controls.Remove(tile);
                tile.Dispose();
            }
            foreach (var app in apps ?? new List<string>())
            {
                if (string.IsNullOrWhiteSpace(app))
                {
                    continue;
                }
                var tile = new Button
                {
                    Size = new Size(110, 110),
                    Margin = new Padding(12),
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.FromArgb(96, 255, 255, 255),
                    ForeColor = Color.White,
                    Image = GetAppImage(app),
                    Text = GetAppLabel(app),
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    Tag = app
                };
                tile.FlatAppearance.BorderSize = 0;
                tile.Click += (s, e) => StartApp((string)((Control)s).Tag);
                panelApps.Controls.Add(tile);
            }
            panelApps.ResumeLayout();
        }

        /// <summary>Runs action on a thread of the kiosk desktop, so its windows show there.</summary>
        public void RunAction(Action action)
        {
            if (desktop != null)
            {
                desktop.RunAction(action);
            }
            else
            {
                action();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!string.IsNullOrEmpty(startApp))
            {
                StartApp(startApp);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                OnCloseWindow?.Invoke();
            }
            base.OnFormClosing(e);
        }

        private void StartApp(string app)
        {
            try
            {
                log.DebugFormat("starting {0}", app);
                var path = ResolvePath(app) ?? app;
                if (desktop != null)
                {
                    desktop.StartProcess(path, null);
                }
                else
                {
                    Process.Start(new ProcessStartInfo(path) { UseShellExecute = false });
                }
            }
            catch (Exception ex)
            {
                log.Error("failed to start " + app, ex);
            }
        }

        /// <summary>The full path of app: as given when it exists, else found on PATH; null if not found.</summary>
        private static string ResolvePath(string app)
        {
            try
            {
                if (File.Exists(app))
                {
                    return Path.GetFullPath(app);
                }
                if (Path.IsPathRooted(app))
                {
                    return null;
                }
                foreach (var dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
                {
                    if (dir.Length > 0 && File.Exists(Path.Combine(dir, app)))
                    {
                        return Path.Combine(dir, app);
                    }
                }
            }
            catch (ArgumentException)
            {
                // Not a path.
            }
            return null;
        }

        private static Image GetAppImage(string app)
        {
            var path = ResolvePath(app);
            if (path != null)
            {
                try
                {
                    using (var icon = Icon.ExtractAssociatedIcon(path))
                    {
                        if (icon != null)
                        {
                            return new Bitmap(icon.ToBitmap(), 48, 48);
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Debug("no icon for " + app + ": " + ex.Message);
                }
            }
            return new Bitmap(SellaBex.Properties.Resources.main_icon, 48, 48);
        }

        private static string GetAppLabel(string app)
        {
            var path = ResolvePath(app);
            if (path != null)
            {
                try
                {
                    var description = FileVersionInfo.GetVersionInfo(path).FileDescription;
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        return description;
                    }
                }
                catch (Exception)
                {
                    // No version resource.
                }
            }
            return Path.GetFileNameWithoutExtension(app);
        }
    }
}
