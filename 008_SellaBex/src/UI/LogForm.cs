using System;
using System.Drawing;
using System.Windows.Forms;
using valrerel.common.Log;
using valrerel.common.windows;

namespace SmartVideo.Server.UI
{
    /// <summary>
    /// A window that shows the process's log as it is written (debug mode, and the wizard when the
    /// log form preference is on). One window per process; a closed window is made again.
    /// </summary>
    public class LogForm : Form
    {
        private static LogForm instance;
        private static ControlAppender appender;
        private readonly TextBox textBoxLog;

        public static LogForm Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new LogForm();
                }
                return instance;
            }
        }

        private LogForm()
        {
            Text = "Log";
            Icon = OEM.GetIcon();
            ClientSize = new Size(800, 450);
            StartPosition = FormStartPosition.CenterScreen;
            textBoxLog = new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                BackColor = SystemColors.Window,
                Font = new Font(FontFamily.GenericMonospace, 9F)
            };
            Controls.Add(textBoxLog);

            if (appender == null)
            {
                appender = new ControlAppender();
                appender.Attach();
            }
            appender.Line += OnLine;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            textBoxLog.Text = string.Concat(appender.GetLines());
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            appender.Line -= OnLine;
            base.OnFormClosed(e);
        }

        private void OnLine(string line)
        {
            // Lines come on the logging thread; they are added on the window's thread.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            try
            {
                BeginInvoke(new Action(() =>
                {
                    textBoxLog.AppendText(line);
                }));
            }
            catch (InvalidOperationException)
            {
                // The window is closing.
            }
        }
    }
}
