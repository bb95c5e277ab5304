/*
 * Supplies the WebSocket transport for the signaling client base class using WebSocketSharp.
 * connect builds a socket on the base class's url and wires three handlers: incoming text frames
 * go to handleMessage, and sendText writes straight to the socket. The shared isConnected flag is
 * set on open and cleared on close or disconnect. disconnect and Dispose close the socket
 * asynchronously, and only while it is open.
 */
using System;
using System.Security.Authentication;
using com.evsazo.agent.commons.webrtc;
using WebSocketSharp;

namespace Evsazo.Agent.BL.WebRtc
{
    internal class XirsysSignalingClientWindows : XirsysSignalingClient, IDisposable
    {
        WebSocket ws;


        public XirsysSignalingClientWindows(com.evsazo.agent.commons.webrtc.WebRTCClientBase webRTCClientBase, com.evsazo.agent.commons.RestClientBase restClientBase, string _id)
            : base(webRTCClientBase, restClientBase, _id)
        {
        }

        public override void connect()
        {
            init();

            // Only a socket in the Open state ends this call early, so a repeated connect makes no
            // second socket or handler set; in any other state a new socket replaces ws.
            if (isWsOpen()) {
                return;
            }

            ws = new WebSocket(url);
            ws.OnOpen += WsOnOnOpen;
            ws.OnMessage += WsOnOnMessage;
            ws.OnClose += WsOnOnClose;

            // TLS 1.0, 1.1 and 1.2 are enabled on the socket's SSL configuration for the
            // handshake.
            SslProtocols sslProtocols = SslProtocols.Tls | (SslProtocols.Tls11 | SslProtocols.Tls12);
            ws.SslConfiguration.EnabledSslProtocols = sslProtocols;

            // ConnectAsync returns at once; success or failure arrives later through WsOnOnOpen or
            // WsOnOnClose.
            ws.ConnectAsync();
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(XirsysSignalingClientWindows));

        /// <summary>
        /// Any close clears isConnected. Only the close reason "0103", compared case-insensitively,
        /// also makes webRTCClientBase disconnect the room. Exceptions are logged so they stay out
        /// of the socket's event dispatch.
        /// </summary>
        private void WsOnOnClose(object sender, CloseEventArgs e)
        {
            try {
                isConnected = false;

                if (string.Equals(e.Reason, "0103", StringComparison.OrdinalIgnoreCase)) {
                    webRTCClientBase.disconnectRoom();
                }

                log.Debug(string.Format("Ws closed: Reason={0}; Code={1}", e.Reason, e.Code));
            } catch (Exception exc) {
                log.Error("", exc);
            }
        }

        /// <summary>
        /// Binary frames are dropped; only text frames are logged and handed to handleMessage.
        /// </summary>
        private void WsOnOnMessage(object sender, MessageEventArgs e)
        {
            if (e.IsText) {
                string message = e.Data;

                log.Debug("received msg: " + message);

                handleMessage(message);
            }
        }

        /// <summary>
        /// Each open event sets isConnected and notifies the connected observers; the flag check
        /// above only adds a log line.
        /// </summary>
        private void WsOnOnOpen(object sender, EventArgs e)
        {
            try {
                if (isConnected) {
                    log.Debug("ws already connected; don't notifyObservers");
                }

                log.Debug("Ws connected");
                isConnected = true;

                onConnectedValrerelObservable.notifyObservers();
            } catch (Exception exc) {
                log.Error("", exc);
            }
        }

        /// <summary>
        /// ws is null until connect has run, so connect must come first.
        /// </summary>
        protected override void sendText(string message)
        {
            ws.Send(message);
        }

        /// <summary>
        /// Connecting, Closing and Closed all count as not open here.
        /// </summary>
        protected override bool isWsOpen()
        {
            return ws != null && ws.ReadyState == WebSocketState.Open;
        }

        /// <summary>
        /// closing is set even when the socket is not open, so the flag is recorded either way.
        /// </summary>
        public override void disconnect()
        {
            closing = true;

            if (isWsOpen()) {
                isConnected = false;
                ws.CloseAsync();
            }
        }

        /// <summary>
        /// Closes the socket the same way disconnect does but leaves closing and isConnected as
        /// they are; errors from CloseAsync are logged, not thrown.
        /// </summary>
        public void Dispose()
        {
            try {
                if (isWsOpen()) {
                    log.Debug("WS closed");
                    ws.CloseAsync();
                }
            } catch (Exception exc) {
                log.Error("", exc);
            }
        }

        private enum SslProtocolsHack : int
        {
            Tls = 192,
            Tls11 = 768,
            Tls12 = 3072
        }
    }
}
