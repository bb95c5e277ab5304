using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace valrerel.common.windows
{
    /// <summary>
    /// A form that comes back where the user left it: its bounds and window state are saved to
    /// GetConfigFilePath() (XML) on closing and restored on load when they still fall on a screen.
    /// </summary>
    public class FormPreserveLocation : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(FormPreserveLocation));

        public class FormLocation
        {
            public int X { get; set; }
            public int Y { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public FormWindowState WindowState { get; set; }
        }

        public virtual string GetConfigFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                $"{AppDomain.CurrentDomain.FriendlyName}_{GetType().Name}.config");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                var path = GetConfigFilePath();
                if (!File.Exists(path))
                {
                    return;
                }
                var location = (FormLocation)SerializationHelper.DeSerializeObject<FormLocation>(File.ReadAllText(path));
                var bounds = new Rectangle(location.X, location.Y, location.Width, location.Height);
                if (bounds.Width > 0 && bounds.Height > 0 && Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(bounds)))
                {
                    StartPosition = FormStartPosition.Manual;
                    Bounds = bounds;
                    if (location.WindowState == FormWindowState.Maximized)
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to restore the window location", ex);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                var bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                var location = new FormLocation
                {
                    X = bounds.X,
                    Y = bounds.Y,
                    Width = bounds.Width,
                    Height = bounds.Height,
                    WindowState = WindowState
                };
                var path = GetConfigFilePath();
                var dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllText(path, SerializationHelper.SerializeObject(location, new StringWriter()));
            }
            catch (Exception ex)
            {
                log.Error("Failed to save the window location", ex);
            }
            base.OnFormClosing(e);
        }
    }
}
