using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using log4net;

namespace Evsazo.Agent.BL.UI
{
    /// <summary>
    /// Blocks keyboard (and optionally mouse) input with low-level hooks on a thread of its own. The
    /// key combinations given to init pass through while AllowInputKeys is set, and each press of one
    /// is reported to the hotkey action.
    /// </summary>
    public class InputBlockerManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(InputBlockerManager));
        private static InputBlockerManager instance;
        private static readonly object instanceLock = new object();

        private HashSet<Keys> allowedKeys = new HashSet<Keys>();
        private Action<KeyEventArgs> hotkeyAction;
        private Thread hookThread;
        private uint hookThreadId;
        private IntPtr keyboardHook = IntPtr.Zero;
        private IntPtr mouseHook = IntPtr.Zero;
        // The delegates are kept in fields so the collector does not free them while hooked.
        private LowLevelProc keyboardProc;
        private LowLevelProc mouseProc;

        public static InputBlockerManager Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new InputBlockerManager();
                    }
                    return instance;
                }
            }
        }

        private InputBlockerManager()
        {
        }

        /// <summary>
        /// When true, the allowed key combinations pass the block; when false every key is blocked.
        /// </summary>
        public bool AllowInputKeys { get; set; }

        public bool IsLocked => hookThread != null;

        public void init(HashSet<Keys> allowed)
        {
            allowedKeys = allowed ?? new HashSet<Keys>();
        }

        /// <summary>
        /// Installs the hooks on a new thread and returns at once; a failure there is logged. A second
        /// call while locked does nothing.
        /// </summary>
        public void LockAsync(bool blockKeyboard, bool blockMouse, Action<KeyEventArgs> hotkey)
        {
            lock (instanceLock)
            {
                if (hookThread != null) return;
                hotkeyAction = hotkey;
                hookThread = new Thread(() => HookThread(blockKeyboard, blockMouse)) { IsBackground = true, Name = "InputBlocker" };
                hookThread.Start();
            }
        }

        public void StopLock()
        {
            Thread thread;
            lock (instanceLock)
            {
                thread = hookThread;
                hookThread = null;
            }
            if (thread == null) return;
            if (hookThreadId != 0)
            {
                PostThreadMessage(hookThreadId, WM_QUIT, IntPtr.Zero, IntPtr.Zero);
            }
            thread.Join(5000);
        }

        private void HookThread(bool blockKeyboard, bool blockMouse)
        {
            try
            {
                hookThreadId = GetCurrentThreadId();
                IntPtr module = GetModuleHandle(Process.GetCurrentProcess().MainModule.ModuleName);
                if (blockKeyboard)
                {
                    keyboardProc = KeyboardHookProc;
                    keyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, keyboardProc, module, 0);
                }
                if (blockMouse)
                {
                    mouseProc = MouseHookProc;
                    mouseHook = SetWindowsHookEx(WH_MOUSE_LL, mouseProc, module, 0);
                }
                Application.Run();
            }
            catch (Exception e)
            {
                log.Error("input blocking failed", e);
                lock (instanceLock)
                {
                    hookThread = null;
                }
            }
            finally
            {
                if (keyboardHook != IntPtr.Zero) { UnhookWindowsHookEx(keyboardHook); keyboardHook = IntPtr.Zero; }
                if (mouseHook != IntPtr.Zero) { UnhookWindowsHookEx(mouseHook); mouseHook = IntPtr.Zero; }
                hookThreadId = 0;
            }
        }

        private IntPtr KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode < 0) return CallNextHookEx(keyboardHook, nCode, wParam, lParam);

            Keys key = (Keys)Marshal.ReadInt32(lParam);
            if (key == Keys.ControlKey || key == Keys.LControlKey || key == Keys.RControlKey
                || key == Keys.ShiftKey || key == Keys.LShiftKey || key == Keys.RShiftKey
                || key == Keys.Menu || key == Keys.LMenu || key == Keys.RMenu)
            {
                // Modifiers pass alone, so a combination can still be pressed.
                return CallNextHookEx(keyboardHook, nCode, wParam, lParam);
            }

            Keys keyData = key;
            if (IsDown(Keys.ControlKey)) keyData |= Keys.Control;
            if (IsDown(Keys.ShiftKey)) keyData |= Keys.Shift;
            if (IsDown(Keys.Menu)) keyData |= Keys.Alt;

            if (AllowInputKeys && allowedKeys.Contains(keyData))
            {
                int message = wParam.ToInt32();
                if (message == WM_KEYDOWN || message == WM_SYSKEYDOWN)
                {
                    try
                    {
                        hotkeyAction?.Invoke(new KeyEventArgs(keyData));
                    }
                    catch (Exception e)
                    {
                        log.Error("hotkey action", e);
                    }
                }
                return CallNextHookEx(keyboardHook, nCode, wParam, lParam);
            }
            return (IntPtr)1;
        }

        private IntPtr MouseHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode < 0) return CallNextHookEx(mouseHook, nCode, wParam, lParam);
            return (IntPtr)1;
        }

        private static bool IsDown(Keys key)
        {
            return (GetAsyncKeyState((int)key) & 0x8000) != 0;
        }

        private const int WH_KEYBOARD_LL = 13;
        private const int WH_MOUSE_LL = 14;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const uint WM_QUIT = 0x0012;

        private delegate IntPtr LowLevelProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowsHookEx(int idHook, LowLevelProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int vKey);

        [DllImport("user32.dll")]
        private static extern bool PostThreadMessage(uint threadId, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();
    }
}
