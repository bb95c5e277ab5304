using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Evsazo.Agent.BL.Location;
using Evsazo.Windows;
using log4net;
using Microsoft.Win32;
using SmartVideo.Server.UI;
using valrerel.common.windows.Password;
using windows_kiosk.UI;
using windows_kiosk.VirtualDesktops;
using Xunit;

namespace SellaBex.Tests
{
    /// <summary>
    /// Mono's registry emulation moved to a temp dir, set before the process first reads the registry.
    /// </summary>
    public static class RegistrySandbox
    {
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static RegistrySandbox()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Dir);
        }

        public static void Ensure()
        {
        }
    }

    [Collection("windows")]
    public class WindowsTests : IDisposable
    {
        public WindowsTests()
        {
            RegistrySandbox.Ensure();
        }

        public void Dispose()
        {
            if (Directory.Exists(RegistrySandbox.Dir))
            {
                Directory.Delete(RegistrySandbox.Dir, true);
            }
        }

        private static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void LockWindowOpensOnlyWithThePassword()
        {
            var store = @"SOFTWARE\sellabex-tests-" + Path.GetRandomFileName();
            PassWordTools.Instance.Init(store, "uscpwd", "UninstallPasswd");
            PassWordTools.Instance.createPassword("secret");
            try
            {
                var form = new AttentionFormEx("Device is locked", false);
                form.Show();
                form.Close();
                Assert.True(form.Visible);   // the user can't close it

                form.CloseWithPassword();    // the agent's SHOW_PASS
                var box = (TextBox)form.Controls.Find("textBoxPassword", true).Single();
                Assert.True(box.Visible);
                box.Text = "wrong";
                ((Button)form.AcceptButton).PerformClick();
                Assert.True(form.Visible);
                Assert.Equal("", box.Text);

                box.Text = "secret";
                ((Button)form.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.False(form.Visible);
                form.Dispose();
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(store, false);
            }
        }

        [Fact]
        public void LocationDeniedInTheUsersConsentStore()
        {
            const string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\CapabilityAccessManager\ConsentStore\location";
            Assert.True(DeviceLocation.CheckLocationPermission().Result);   // no consent store
            using (var k = Registry.CurrentUser.CreateSubKey(key))
            {
                k.SetValue("Value", "Deny");
            }
            Assert.False(DeviceLocation.CheckLocationPermission().Result);
            using (var k = Registry.CurrentUser.CreateSubKey(key))
            {
                k.SetValue("Value", "Allow");
            }
            Assert.True(DeviceLocation.CheckLocationPermission().Result);
        }

        [Fact]
        public void DebugLogWindowShowsWhatIsLogged()
        {
            var form = LogForm.Instance;
            form.Show();
            var text = form.Controls.OfType<TextBox>().Single();
            LogManager.GetLogger(typeof(WindowsTests)).Warn("line for the log window");
            Pump(() => text.Text.Contains("line for the log window"));
            Assert.Contains("WARN", text.Text);
            Assert.Contains("line for the log window", text.Text);
            form.Close();
            Assert.NotSame(form, LogForm.Instance);
        }

        [Fact]
        public void KioskShellShowsThePolicyAppsAndReportsTheUsersClose()
        {
            var shell = new FormDesktop();
            shell.Init(new List<string> { "/nonexistent/Calc.exe", "", "notepad.exe" }, null, new Bitmap(8, 8), false, null);
            Assert.Equal(new[] { "Calc", "notepad" }, shell.Controls[0].Controls.Cast<Control>().Select(c => c.Text).ToArray());

            shell.RefreshDesktopItems(new List<string> { "paint.exe" });
            Assert.Equal(new[] { "paint" }, shell.Controls[0].Controls.Cast<Control>().Select(c => c.Text).ToArray());

            int closed = 0;
            shell.OnCloseWindow += () => closed++;
            shell.Show();
            shell.Close();
            Assert.Equal(1, closed);
        }

        [Fact]
        public void DesktopActionRunsOnItsOwnStaThreadAndItsErrorReachesTheCaller()
        {
            using (var desktop = new VirtualDesktop("sellabex-test-desktop"))
            {
                desktop.ShowDesktop();
                ApartmentState apartment = ApartmentState.Unknown;
                int threadId = 0;
                desktop.RunAction(() =>
                {
                    apartment = Thread.CurrentThread.GetApartmentState();
                    threadId = Thread.CurrentThread.ManagedThreadId;
                });
                Assert.Equal(ApartmentState.STA, apartment);
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, threadId);
                Assert.Throws<InvalidOperationException>(() => desktop.RunAction(() => throw new InvalidOperationException()));
                desktop.SwitchToOriginal();
            }
        }
    }
}
