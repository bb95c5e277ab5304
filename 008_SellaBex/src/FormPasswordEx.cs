using System.Drawing;
using System.Windows.Forms;
using valrerel.common.windows;
using valrerel.common.windows.Translation;

namespace SellaBex
{
    /// <summary>
    /// Asks for the current password: ShowDialog gives OK with Password set, or Cancel.
    /// </summary>
    public class FormPasswordEx : Form
    {
        private readonly TextBox textBoxPassword;

        public FormPasswordEx()
        {
            Text = OEM.GetProduct();
            Icon = OEM.GetIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(320, 110);

            var label = new Label { Text = "enter_password", AutoSize = true, Location = new Point(12, 12) };
            textBoxPassword = new TextBox { UseSystemPasswordChar = true, Location = new Point(12, 34), Size = new Size(296, 23) };
            var buttonOk = new Button { Text = "ok", DialogResult = DialogResult.OK, Location = new Point(152, 72), Size = new Size(75, 26) };
            var buttonCancel = new Button { Text = "cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 72), Size = new Size(75, 26) };
            Controls.AddRange(new Control[] { label, textBoxPassword, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            TranslationManager.Instance.TranslateControl(this);
        }

        public string Password => textBoxPassword.Text;
    }
}
