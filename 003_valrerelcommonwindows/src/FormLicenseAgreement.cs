using System.IO;
using System.Windows.Forms;

namespace valrerel.common.windows
{
    /// <summary>
    /// Shows the licence agreement kept beside the program as res\license.rtf (read-only).
    /// </summary>
    public class FormLicenseAgreement : FormChildWindow.FormChildWindow
    {
        private readonly RichTextBox richTextBoxLicense;

        public FormLicenseAgreement()
        {
            Text = "License Agreement";
            Width = 640;
            Height = 480;
            richTextBoxLicense = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            Controls.Add(richTextBoxLicense);

            var licensePath = Path.Combine(OEM.GetBaseDir(), "res", "license.rtf");
            if (File.Exists(licensePath))
            {
                richTextBoxLicense.LoadFile(licensePath);
            }
        }
    }
}
