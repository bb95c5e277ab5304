using System;
using System.ServiceModel;
using System.Windows.Forms;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities.usctv;
using com.evsazo.entities.ws;
using com.valrerel.kiosk.commons.entities.policies;
using Evsazo.Agent.BL.Services;
using Evsazo.Agent.BL.WebRtc;
using log4net;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    /// <summary>
    /// The session process's side of the user-proxy contract: what the agent calls on a connected
    /// SellaBex (--service, --user, the kiosk, the lock windows). Policy calls and messages are
    /// raised as events for the mode that listens; streaming, touch and the CMS web view are run
    /// here, in the session, by the agent's own managers.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UserProxyCallback : IUserProxyCallback
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UserProxyCallback));

        public event EventHandler<Policy> policyChanged;
        public event EventHandler policyStopped;
        public event EventHandler<object> actionRequired;

        /// <summary>
        /// The window of the mode; once it has a handle, the events are raised on its thread.
        /// </summary>
        public Control Parent { get; set; }

        public void PolicyStopped()
        {
            log.Debug("PolicyStopped");
            Raise(() => policyStopped?.Invoke(this, EventArgs.Empty));
        }

        public void PolicyChanged(Policy policy)
        {
            log.Debug("PolicyChanged");
            Raise(() => policyChanged?.Invoke(this, policy));
        }

        public void ActionRequired(object message)
        {
            log.Debug("ActionRequired " + message);
            Raise(() => actionRequired?.Invoke(this, message));
        }

        public void TouchHandeler(string message)
        {
            RemoteViewManagerWindows.Instance.handleTouchMessage(message);
        }

        /// <summary>
        /// The agent hands the stream to the session: the streamer runs here, on the user's screen.
        /// </summary>
        public void StartStream(string json)
        {
            try
            {
                var command = (UsctvCommandStartSession)JsonTools.get().StrToObj(json,
                    ((java.lang.Object)new UsctvCommandStartSession()).getClass());
                RemoteViewManagerWindows.Instance._startStream(command, command.getSession(), command.getPort());
            }
            catch (Exception e)
            {
                log.Error("StartStream", e);
            }
        }

        public void StartStreamLiveSwitch(string json)
        {
            try
            {
                var payload = (WSDevicePayloadStartRemoteView)JsonTools.get().StrToObj(json,
                    ((java.lang.Object)new WSDevicePayloadStartRemoteView()).getClass());
                RemoteViewManagerWindows.Instance.handleLiveSwitch(payload);
            }
            catch (Exception e)
            {
                log.Error("StartStreamLiveSwitch", e);
            }
        }

        public void StopStream()
        {
            try
            {
                RemoteViewManagerWindows.Instance.stop();
            }
            catch (Exception e)
            {
                log.Error("StopStream", e);
            }
        }

        public void ShowCmsWeb(string url)
        {
            CmsWebViewManager.Instance.OpenCmsWebView(url);
        }

        public void CloseCmsWeb()
        {
            CmsWebViewManager.Instance.CloseCmsWebView();
        }

        private void Raise(Action raise)
        {
            try
            {
                var parent = Parent;
                if (parent != null && parent.IsHandleCreated && !parent.IsDisposed && parent.InvokeRequired)
                {
                    parent.BeginInvoke(raise);
                }
                else
                {
                    raise();
                }
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }
    }
}
