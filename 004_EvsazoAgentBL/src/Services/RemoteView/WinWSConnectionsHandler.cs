using com.evsazo.agent.commons.ws;
using com.evsazo.entities.ws;
using Evsazo.Agent.BL.Services;
using java.util;

namespace Evsazo.Agent.BL.ws
{
    /// <summary>
    /// The Windows agent's browser sessions (the commons' handler). A start-remote-view whose props carry a
    /// LiveSwitch gateway (serverUrl) goes to LiveSwitch; any other starts the Janus streamer.
    /// </summary>
    public class WinWSConnectionsHandler : WSConnectionsHandler
    {
        private static WinWSConnectionsHandler instance;
        private static readonly object instanceLock = new object();

        public static WinWSConnectionsHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null) instance = new WinWSConnectionsHandler();
                    }
                }
                return instance;
            }
        }

        protected override void handleWSDevicePayloadStartRemoteView(WSDevicePayloadStartRemoteView wsDevicePayloadStartRemoteView)
        {
            HashMap props = wsDevicePayloadStartRemoteView.getProps();
            if (props != null && props.containsKey("serverUrl"))
            {
                RemoteViewManagerWindows.Instance.startLiveSwitchStream(wsDevicePayloadStartRemoteView);
                return;
            }
            base.handleWSDevicePayloadStartRemoteView(wsDevicePayloadStartRemoteView);
        }
    }
}
