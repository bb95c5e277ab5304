using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evsazo.Agent.BL.UI;
using Evsazo.Agent.BL.UserProxy;
using Xunit;

namespace Lock.Tests
{
    /// <summary>
    /// The session tray icon's menu, run on a thread with a display (xvfb-run) as SellaBex --user runs it.
    /// </summary>
    public class TrayIconTests
    {
        private static ToolStripMenuItem Item(NotifyIconUserProxy tray, string text)
        {
            var menu = (ContextMenuStrip)typeof(valrerel.common.windows.NotifyTrayIcon)
                .GetField("ContextMenuStrip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tray);
            return menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        private static void OnUiThread(Action action)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { action(); } catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new Exception("on the UI thread", error);
        }

        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void MenuActionsMuteMessagesAndOpenTheTokenForm()
        {
            OnUiThread(() =>
            {
                var tray = NotifyIconUserProxy.Instance;
                try
                {
                    var disable = Item(tray, "Disable messages");
                    disable.PerformClick();
                    Assert.True(disable.Checked);
                    disable.PerformClick();
                    Assert.False(disable.Checked);

                    Item(tray, "Reset token localy").PerformClick();
                    Pump(() => Application.OpenForms.OfType<FormManualAuthentication>().Any());
                    var form = Application.OpenForms.OfType<FormManualAuthentication>().Single();
                    Assert.True(form.Visible);
                    form.Close();
                }
                finally
                {
                    tray.Dispose();
                    NotifyIconUserProxy.Instance = null;
                }
            });
        }
    }
}
