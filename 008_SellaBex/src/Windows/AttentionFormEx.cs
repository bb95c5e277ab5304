using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using valrerel.common.windows.Password;
using valrerel.common.windows.Translation;

namespace Evsazo.Windows
{
    /// <summary>
    /// The lock window: the lock image and the message, above every other window. The user can't
    /// close it; CloseWithPassword (the agent's SHOW_PASS) shows the password box, and the password
    /// kept by PassWordTools closes it with DialogResult OK.
    /// </summary>
    public class AttentionFormEx : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(AttentionFormEx));

        private readonly Panel panelPassword;
        private readonly TextBox textBoxPassword;
        private readonly Label labelError;
        private bool unlocked;

        public AttentionFormEx(string message, bool fullScreen)
        {
            Text = message;
            TopMost = true;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(32, 32, 32);
            BackgroundImage = SellaBex.Properties.Resources.lock_bg;
            BackgroundImageLayout = ImageLayout.Stretch;
            if (fullScreen)
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                Bounds = SystemInformation.VirtualScreen;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterScreen;
                ClientSize = new Size(640, 480);
            }

            var layout = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.Transparent,
                ColumnCount = 1,
                RowCount = 5
            };
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));

            var pictureBoxLock = new PictureBox
            {
                Image = SellaBex.Properties.Resources.lockscreen_252,
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = new Size(128, 128),
                BackColor = Color.Transparent,
                Anchor = AnchorStyles.None
            };
            var labelMessage = new Label
            {
                Text = message,
                AutoSize = true,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
                Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 20F),
                Anchor = AnchorStyles.None
            };

            panelPassword = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Anchor = AnchorStyles.None, BackColor = Color.Transparent, Visible = false };
            textBoxPassword = new TextBox { UseSystemPasswordChar = true, Width = 220, Name = "textBoxPassword" };
            var buttonUnlock = new Button { Text = "unlock", Size = new Size(90, 26), BackColor = SystemColors.Control };
            buttonUnlock.Click += (s, e) => CheckPassword();
            panelPassword.Controls.Add(textBoxPassword);
            panelPassword.Controls.Add(buttonUnlock);
            AcceptButton = buttonUnlock;

            labelError = new Label { Text = "invalid_password", AutoSize = true, ForeColor = Color.OrangeRed, BackColor = Color.Transparent, Anchor = AnchorStyles.None, Visible = false };

            layout.Controls.Add(pictureBoxLock, 0, 1);
            layout.Controls.Add(labelMessage, 0, 2);
            var bottom = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Anchor = AnchorStyles.None, BackColor = Color.Transparent };
            bottom.Controls.Add(panelPassword);
            bottom.Controls.Add(labelError);
            layout.Controls.Add(bottom, 0, 3);
            Controls.Add(layout);
            TranslationManager.Instance.TranslateControl(layout);
        }

        /// <summary>
        /// Shows the password box; the right password closes the window. May be called from any
        /// thread.
        /// </summary>
        public void CloseWithPassword()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(CloseWithPassword));
                return;
            }
            panelPassword.Visible = true;
            Activate();
            textBoxPassword.Focus();
        }

        private void CheckPassword()
        {
            try
            {
                PassWordTools.Instance.checkPassword(textBoxPassword.Text);
                unlocked = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (PassWordToolsException ex)
            {
                log.Info("unlock refused: " + ex.RetValue);
                textBoxPassword.Clear();
                labelError.Visible = true;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only the password (or the end of the process) closes the lock window.
            if (!unlocked && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}
