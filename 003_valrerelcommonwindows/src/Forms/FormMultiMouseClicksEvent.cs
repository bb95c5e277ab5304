/*
 * Raises MultiClickDetcted when the left button is clicked two or more times in quick succession
 * on the form or its child controls. Clicks found in WndProc go to OnClick, which counts them and
 * restarts a timer set to the system double-click time. When that timer finally ticks, it reports
 * the count and resets it.
 */
using System;
using System.Windows.Forms;

namespace valrerel.common.windows.Forms
{
    public class FormMultiMouseClicksEvent : Form
    {
        /// <summary>
        /// Carries the number of clicks in one burst, which is at least 2 when this form raises it.
        /// </summary>
        public class MultiClickEventArgs : EventArgs
        {
            public MultiClickEventArgs(int numOfClicks)
            {
                Clicks = numOfClicks;
            }

            public int Clicks { get; set; }
        }

        public delegate void MultiClickDetctedEventHandler(object source, MultiClickEventArgs multiClickEventArgs);

        private const int WM_PARENTNOTIFY = 0x0210;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;

        private int clickCount;
        private Timer timerClick = new Timer();

        public event MultiClickDetctedEventHandler MultiClickDetcted;

        public FormMultiMouseClicksEvent()
        {
            timerClick.Enabled = false;
            timerClick.Tick += TimerClick_Tick;
        }

        /// <summary>
        /// Runs only once a full double-click interval passes with no further click, so a lone
        /// click is reset silently.
        /// </summary>
        private void TimerClick_Tick(object sender, EventArgs e)
        {
            timerClick.Stop();
            if (clickCount > 1)
                OnMultiClickDetcted(this, new MultiClickEventArgs(clickCount));
            clickCount = 0;
        }

        private void InitTimer()
        {
            timerClick.Stop();
            timerClick.Interval = SystemInformation.DoubleClickTime;
            clickCount = 1;
            timerClick.Start();
        }

        /// <summary>
        /// Each click inside a running window extends that window. With a 500 ms double-click time,
        /// clicks at 0, 300 and 600 ms count to 3, and the event fires at 1100 ms.
        /// </summary>
        private void OnClick()
        {
            if (timerClick.Enabled)
            {
                timerClick.Stop();
                clickCount++;
                timerClick.Interval = SystemInformation.DoubleClickTime;
                timerClick.Start();
            }
            else
                InitTimer();
        }

        protected override void WndProc(ref Message m)
        {
            // Clicks on child controls reach the form as WM_PARENTNOTIFY, with the child's message
            // in WParam, and are counted on button-down. Clicks on the form itself are counted on
            // WM_LBUTTONUP.
            if (m.Msg == WM_PARENTNOTIFY)
            {
                switch ((int)m.WParam)
                {
                    case WM_LBUTTONDOWN:
                        OnClick();
                        break;
                }
            }
            else
            {
                switch (m.Msg)
                {
                    case WM_LBUTTONUP:
                        OnClick();
                        break;
                }
            }

            base.WndProc(ref m);
        }

        protected virtual void OnMultiClickDetcted(object source, MultiClickEventArgs multiclickeventargs)
        {
            if (MultiClickDetcted != null)
            {
                MultiClickDetcted(source, multiclickeventargs);
            }
        }
    }
}
