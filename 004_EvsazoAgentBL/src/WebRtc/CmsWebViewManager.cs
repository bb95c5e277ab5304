using System;
using System.Windows.Forms;
using System.Threading;
using log4net;

namespace Evsazo.Agent.BL.WebRtc
{
    /// <summary>
    /// Owns the single CmsWebView instance and ensures it is always created on
    /// the dedicated CMS WinForms+WebView2 UI thread.
    /// 
    /// We run our own STA thread that:
    ///   1. Switches to the active input desktop.
    ///   2. Installs a WindowsFormsSynchronizationContext.
    ///   3. Runs Application.Run() forever (no visible Form — only our top-level WebView2 window appears).
    /// Work is posted to it via EnsureUiContext().Post(...).
    ///
    /// Two calls anywhere in the codebase:
    ///   CmsWebViewManager.Instance.OpenCmsWebView(url);
    ///   CmsWebViewManager.Instance.CloseCmsWebView();
    /// </summary>
    public class CmsWebViewManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CmsWebViewManager));

        private static CmsWebViewManager instance;

        /// <summary>
        /// Lazy creation without a lock, so two threads calling this first at the same moment could
        /// each build an instance.
        /// </summary>
        public static CmsWebViewManager Instance
            => instance ?? (instance = new CmsWebViewManager());

        public CmsWebView CmsWebView;

        // Dedicated STA thread that owns the CMS WinForms/WebView2  UI.
        // This is the ONLY thread that may create or tear down WebView2. We do NOT
        // marshal to whatever thread the C# side happens to be on.
        private readonly object _threadLock = new object();
        private Thread _uiThread;
        private SynchronizationContext _uiContext;

        // Latch set inside the UI thread once _uiContext is valid, so callers can
        // wait for setup deterministically instead of polling.
        private readonly ManualResetEventSlim _contextReady = new ManualResetEventSlim(false);

        private CmsWebViewManager()
        {
        }

        /// Starts the UI thread on first use (double-checked locking) and blocks
        /// until the SyncContext is ready.
        private SynchronizationContext EnsureUiContext()
        {
            // Fast path without a lock; _uiContext is only ever assigned once the UI thread's
            // context exists.
            if (_uiContext != null) {
                return _uiContext;
            }

            lock (_threadLock) {
                if (_uiContext != null) {
                    return _uiContext;
                }

                // A dead thread is replaced, and the latch is reset so callers wait for the new
                // context instead of the old one.
                if (_uiThread == null || !_uiThread.IsAlive) {
                    _contextReady.Reset();
                    _uiThread = new Thread(() => {
                        try {
                            // Switching to the active input desktop before the
                            // message loop starts gives this thread's WinForms context
                            // the right WindowStation/Desktop so the top-level surface paints.
                            valrerel.common.windows.Tools.DesktopNativeApi.SwitchThreadToActiveDesktop();

                            var ctx = new WindowsFormsSynchronizationContext();

                            // Install BEFORE Application.Run() so the message loop
                            // drains everything posted via ctx.Post().
                            SynchronizationContext.SetSynchronizationContext(ctx);
                            _uiContext = ctx;

                            log.Debug("CmsWebViewManager: dedicated CMS UI thread started; context captured");
                            _contextReady.Set();

                            // Block this thread in a WinForms message loop forever.
                            Application.Run();
                        } catch (Exception e) {
                            log.Error("CmsWebViewManager UI thread crashed", e);
                            // On a crash before the context is set, waiters are woken, still see
                            // null, and drop their request.
                            _contextReady.Set(); // don't deadlock a waiter on failure
                        }
                    });
                    // As a background thread, the UI thread never keeps the process alive.
                    _uiThread.IsBackground = true;
                    // STA has to be set before Start; WinForms and WebView2 need it.
                    _uiThread.SetApartmentState(ApartmentState.STA);
                    _uiThread.Name = "CmsWebViewUI";
                    _uiThread.Start();
                }

                // Only blocks on first open (or after the thread died). Subsequent
                // calls take the lock-free fast path above and never reach here.
                _contextReady.Wait(5000);
                return _uiContext;
            }
        }

        public void OpenCmsWebView(string url)
        {
            var ctx = EnsureUiContext();
            if (ctx == null) {
                log.Warn("OpenCmsWebView: CMS UI context not ready; dropping " + url);
                return;
            }

            log.Info("OpenCmsWebView: posting CMS view to dedicated UI thread for " + url);
            ctx.Post(_ => {
                try {
                    // An existing window is reused and only its Url is changed; a fresh one is
                    // built only when there is none or the old one was disposed.
                    if (CmsWebView == null || CmsWebView.IsDisposed) {
                        CmsWebView = new CmsWebView();
                    }

                    CmsWebView.Url = url;
                    CmsWebView.ShowFullScreen();
                    log.Info("OpenCmsWebView: CMS view shown for " + url);
                } catch (Exception e) {
                    // Log-and-swallow keeps the CMS UI thread alive; a throw here would
                    // end the UI message loop.
                    log.Error("OpenCmsWebView failed", e);
                }
            }, null);
        }

        public void CloseCmsWebView()
        {
            // CmsWebView is read here off the UI thread, and the posted callback checks it again.
            if (CmsWebView == null || CmsWebView.IsDisposed) {
                return;
            }

            // Unlike Open, this never starts the UI thread, since there can be no window without
            // it.
            var ctx = _uiContext;
            if (ctx == null) {
                log.Warn("CloseCmsWebView: CMS UI context not ready; dropping");
                return;
            }

            ctx.Post(_ => {
                try {
                    if (CmsWebView != null && !CmsWebView.IsDisposed) {
                        CmsWebView.ForceClose();
                    }

                    CmsWebView = null;
                } catch (Exception e) {
                    // Same rationale as OpenCmsWebView: swallow + log so a single bad
                    // Post can't wedge the CMS UI thread's message loop.
                    log.Error("CloseCmsWebView failed", e);
                }
            }, null);
        }
    }
}
