using System;
using System.Drawing;
using System.Windows.Forms;
using valrerel.common.windows;
using valrerel.common.windows.Translation;

namespace SellaBex
{
    /// <summary>
    /// Shows the device ID (the one the server knows this device by), with a button that copies it.
    /// </summary>
    public class FormID : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(FormID));

        public FormID()
        {
            Text = OEM.GetProduct();
            Icon = OEM.GetIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 110);

            string id;
            try
            {
                id = ConfigManagerUserProxy.Instance.getID();
            }
            catch (Exception ex)
            {
                log.Error("getID", ex);
                id = "";
            }

            var label = new Label { Text = "device_id", AutoSize = true, Location = new Point(12, 12) };
            var textBoxId = new TextBox { Text = id, ReadOnly = true, Location = new Point(12, 34), Size = new Size(396, 23), Name = "textBoxId" };
            var buttonCopy = new Button { Text = "copy", Location = new Point(252, 72), Size = new Size(75, 26) };
            buttonCopy.Click += (s, e) => { if (!string.IsNullOrEmpty(textBoxId.Text)) Clipboard.SetText(textBoxId.Text); };
            var buttonOk = new Button { Text = "ok", DialogResult = DialogResult.OK, Location = new Point(333, 72), Size = new Size(75, 26) };
            buttonOk.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { label, textBoxId, buttonCopy, buttonOk });
            AcceptButton = buttonOk;
            TranslationManager.Instance.TranslateControl(this);
        }
    }
}
