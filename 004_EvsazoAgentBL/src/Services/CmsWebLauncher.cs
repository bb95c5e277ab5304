using System;
using System.Threading;
using System.Threading.Tasks;
using com.valrerel.kiosk.commons.entities.policies;
using log4net;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;

namespace Evsazo.Agent.BL.Services
{
    /// <summary>
    /// Drives the agent-owned in-app CMS web window. Shown when the active
    /// policy carries a CMS URL. The window is shown and closed inside the user
    /// session through the existing proxy IPC.
    /// </summary>
    public class CmsWebLauncher
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CmsWebLauncher));
        private static CmsWebLauncher instance;
        /// <summary>
        /// _currentUrl is the URL last confirmed shown. _pendingUrl is requested but not yet
        /// confirmed. Both are volatile because background retries read and write them.
        /// </summary>
        private volatile string _currentUrl;
        private volatile string _pendingUrl;

        public static CmsWebLauncher Instance
        {
            get { return instance ?? (instance = new CmsWebLauncher()); }
        }

        /// <summary>
        /// CMS URL from the policy, or null if this policy grants no CMS view.
        /// </summary>
        private string ResolveUrl(Policy policy)
        {
            if (policy == null) return null;
            // Check the typed URL subcategory directly.
            if (!policy.hasSubCatagory("PolicySubCatagoryURL")) return null;
            string url = policy.getPolicySubCatagoryURL().getUrl();
            // An empty URL counts as no view, so callers only ever see null or a non-empty URL.
            return string.IsNullOrEmpty(url) ? null : url;
        }

        /// <summary>
        /// True when the policy grants an agent-owned CMS view (carries the CMS URL).
        /// </summary>
        public bool PolicyGrantsView(Policy policy)
        {
            return ResolveUrl(policy) != null;
        }

        /// <summary>
        /// Show the CMS view for this policy. Returns false (no-op) when the policy
        /// grants no CMS view.
        /// </summary>
        public bool StartView(Policy policy)
        {
            string url = ResolveUrl(policy);
            if (url == null)
            {
                log.Debug("StartView: no CMS URL in policy");
                return false;
            }
            ShowOrQueue(url);
            return true;
        }

        /// <summary>
        /// ReplaceProfile transition. Restart the view only if the CMS URL changed:
        /// same URL keeps the window up (no reload), different URL swaps it,
        /// no view-grant means close it.
        /// </summary>
        public void ReplaceView(Policy policy)
        {
            string newUrl = ResolveUrl(policy);
            if (newUrl == null) { StopView(); return; }
            // Ordinal comparison: URLs differing only in case count as different and cause a swap.
            if (string.Equals(newUrl, _currentUrl, StringComparison.Ordinal)) return; // same URL: keep, no reload
            ShowOrQueue(newUrl); // different URL: swap in place without closing the window
        }

        /// <summary>
        /// Stop the CMS view. Idempotent — proxy close is a no-op if nothing is shown.
        /// </summary>
        public void StopView()
        {
            // State is cleared before the IPC call, so OnUserProxyConnected has nothing to reshow
            // even if the close fails.
            _pendingUrl = null;
            _currentUrl = null;
            PersistUrl(null);
            // Invalidate any in-flight show retry so a newer operation wins.
            Interlocked.Increment(ref _showGeneration);
            try
            {
                IUserProxyCallback client = UserProxyWcfIpcServerManager.Instance.GetActiveUserClientCallback();
                client?.CloseCmsWeb();
            }
            catch (Exception e)
            {
                // Proxy may not be up (no user session). Nothing to close anyway.
                log.Warn("CloseCmsWeb IPC failed: " + e.Message);
            }
        }

        /// <summary>
        /// anyViewPresent = the assigned profiles carry at least one view.
        /// When no view is granted any more but one is still open or queued, tear it down.
        /// </summary>
        public void ReconcileViewPresence(bool anyViewPresent)
        {
            if (anyViewPresent) return;
            // Nothing open or queued, so no IPC is needed.
            if (_currentUrl == null && _pendingUrl == null) return; // nothing to reconcile
            log.Info("ReconcileViewPresence: no assigned profile grants a View but one is active -> StopView");
            StopView();
        }

        private void ShowOrQueue(string url)
        {
            _pendingUrl = url;
            // Persisted before the show is confirmed, so a queued view also survives a restart.
            PersistUrl(url);
            // Each call takes a new generation; only attempts carrying the latest generation may
            // still send.
            int generation = Interlocked.Increment(ref _showGeneration);

            if (TrySendShow(url, generation)) return;

            // No UserProxy connection yet. Retry in the background; if none appears the
            // view stays queued and is shown on the next OnUserProxyConnected.
            log.Info("No UserProxy available yet; will retry ShowCmsWeb in background until proxy is live");
            StartShowRetry(url, generation);
        }

        /// <returns>true when the show succeeded OR was superseded by a newer operation
        /// (generation mismatch) — either way the retry loop stops.</returns>
        private bool TrySendShow(string url, int generation)
        {
            // A newer show or a stop has bumped the generation. Returning true ends the retry loop
            // without sending.
            if (generation != _showGeneration) return true;
            try
            {
                IUserProxyCallback client = UserProxyWcfIpcServerManager.Instance.GetActiveUserClientCallback();
                if (client != null)
                {
                    client.ShowCmsWeb(url);
                    _currentUrl = url;
                    // Pending is cleared only if it still names this URL, so a newer request
                    // queued meanwhile is kept.
                    if (string.Equals(_pendingUrl, url, StringComparison.Ordinal)) _pendingUrl = null;
                    PersistUrl(url);
                    log.Info("ShowCmsWeb sent to UserProxy: " + url);
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Warn("ShowCmsWeb IPC attempt failed (proxy not ready/stale?): " + e.Message);
            }
            return false;
        }

        // Retry budget (40 x 500 ms).
        private const int RetryAttempts = 40;
        /// <summary>
        /// 40 attempts x 500 ms gives about 20 s of background retries.
        /// </summary>
        private const int RetryDelayMs = 500;
        private int _showGeneration;

        private void StartShowRetry(string url, int generation)
        {
            Task.Run(() =>
            {
                for (int i = 0; i < RetryAttempts; i++)
                {
                    // Sleeps first because the immediate attempt in ShowOrQueue has already
                    // failed.
                    Thread.Sleep(RetryDelayMs);
                    if (generation != _showGeneration)
                    {
                        log.Debug("CMS Show retry superseded by a newer view; aborting");
                        return;
                    }
                    if (TrySendShow(url, generation)) return;
                }
                log.Warn("Gave up waiting for UserProxy after retries; CMS view stays queued: " + url);
            });
        }

        /// <summary>
        /// Picks up a view queued while no proxy was available, or (re)shows the
        /// current view after a relaunch, after a short delay.
        /// </summary>
        public void OnUserProxyConnected()
        {
            // Pending is preferred because it is newer than the last confirmed URL.
            string toShow = _pendingUrl ?? _currentUrl;
            if (toShow == null) return;
            log.Info("UserProxy connected; (re)attempting CMS view: " + toShow);
            Task.Run(async () =>
            {
                // Let the proxy settle before calling back.
                await Task.Delay(2000);
                log.Info("OnUserProxyConnected: delayed retry for " + toShow);
                // Going through ShowOrQueue takes a fresh generation, which stops any older retry
                // loop.
                ShowOrQueue(toShow);
            });
        }

        // --- Persistence (crash/boot resume) ---
        // The live URL is kept in the agent's local config so the currently-shown
        // view can be resumed on agent start.

        private const string PREF_CMS_URL = "cms_current_url";

        private void PersistUrl(string url)
        {
            try
            {
                // Null is stored as "", which ResumePersistedView reads as nothing to resume.
                ConfigManagerWindows.Instance.putString(PREF_CMS_URL, url ?? "");
            }
            catch (Exception e)
            {
                log.Debug("CmsWebLauncher.PersistUrl failed: " + e.Message);
            }
        }

        /// <summary>
        /// Relaunch a previously shown view after an agent crash/restart.
        /// </summary>
        public void ResumePersistedView()
        {
            string url = null;
            try
            {
                url = ConfigManagerWindows.Instance.getString(PREF_CMS_URL, "");
            }
            catch (Exception e)
            {
                log.Debug("CmsWebLauncher.ResumePersistedView read failed: " + e.Message);
            }

            // Also covers a failed read, where url stays null.
            if (string.IsNullOrEmpty(url))
            {
                log.Debug("ResumePersistedView: no persisted CMS URL");
                return;
            }

            log.Info("ResumePersistedView: restoring CMS view after restart: " + url);
            ShowOrQueue(url);
        }
    }
}
