using System;
using log4net;

namespace Evsazo.Agent.BL.WebRtc
{
    /// <summary>
    /// C#-side receiver for messages posted by the CMS web view.
    /// Incoming messages are logged.
    /// </summary>
    public class CmsWebViewBridge
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CmsWebViewBridge));

        /// <summary>
        /// The name and casing are the ones the web view calls; messages are only logged, nothing
        /// else is done with them.
        /// </summary>
        public void postMessage(String messageJson)
        {
            log.Debug("CmsWebViewBridge.postMessage: " + messageJson);
        }
    }
}
