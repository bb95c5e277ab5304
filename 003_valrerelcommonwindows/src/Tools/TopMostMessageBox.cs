using System.Windows.Forms;

namespace valrerel.common.windows.Tools
{
    /// <summary>
    /// A message box shown above every other window, owned by a hidden top-most form.
    /// </summary>
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string text, string title, MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxIcon icon = MessageBoxIcon.None)
        {
            using (var owner = new Form
            {
                TopMost = true,
                ShowInTaskbar = false,
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                Size = new System.Drawing.Size(1, 1),
                Opacity = 0
            })
            {
                owner.Show();
                owner.Activate();
                return MessageBox.Show(owner, text, title, buttons, icon);
            }
        }
    }
}
