using System;
using System.Windows.Forms;

namespace valrerel.common.windows.Extensions
{
    /// <summary>
    /// Runs code on a control's UI thread from any thread.
    /// </summary>
    public static class ControlExtension
    {
        /// <summary>
        /// Queues the action on the control's thread, or runs it at once when already on it.
        /// </summary>
        public static void BeginInvoke(Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Runs the action on the control's thread and waits for it; does nothing once the control
        /// is disposed.
        /// </summary>
        public static void SafeInvoke(this Control control, Action action)
        {
            if (control.IsDisposed)
            {
                return;
            }
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
