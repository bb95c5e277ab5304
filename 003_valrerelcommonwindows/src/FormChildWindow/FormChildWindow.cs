using System.Windows.Forms;

namespace valrerel.common.windows.FormChildWindow
{
    /// <summary>
    /// Base of the library's dialog windows: centred on the owner, kept out of the taskbar, and
    /// closed by Escape.
    /// </summary>
    public class FormChildWindow : Form
    {
        public FormChildWindow()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            KeyPreview = true;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
