using System;
using System.Runtime.InteropServices;
using log4net;

namespace Evsazo.Agent.BL.Services
{
    /// <summary>
    /// Replays a remote viewer's touch as mouse input on this desktop: the viewer's x/y are scaled by rw/rh
    /// and moved by the screen's offset; down/up press and release the left button, moves move the cursor.
    /// </summary>
    public static class TouchHandler
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TouchHandler));

        private const uint MOUSEEVENTF_LEFTDOWN = 0x0002;
        private const uint MOUSEEVENTF_LEFTUP = 0x0004;

        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        private static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        private static extern void mouse_event(uint dwFlags, int dx, int dy, uint dwData, UIntPtr dwExtraInfo);

        public static void handleTouch(int action, int x, int y, float rw, float rh, int offX, int offY)
        {
            int px = offX + (int)Math.Round(x * rw);
            int py = offY + (int)Math.Round(y * rh);
            try
            {
                switch ((ActionMask)action)
                {
                    case ActionMask.Down:
                    case ActionMask.PointerDown:
                        SetCursorPos(px, py);
                        mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, UIntPtr.Zero);
                        break;
                    case ActionMask.Up:
                    case ActionMask.PointerUp:
                    case ActionMask.Cancel:
                        SetCursorPos(px, py);
                        mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, UIntPtr.Zero);
                        break;
                    case ActionMask.Move:
                    case ActionMask.HoverMove:
                        SetCursorPos(px, py);
                        break;
                    default:
                        log.Debug("touch action not replayed: " + action);
                        break;
                }
            }
            catch (Exception e)
            {
                // runs on its own thread: an input failure must not end the process
                log.Error("failed to replay touch " + action + " at " + px + "," + py, e);
            }
        }
    }
}
