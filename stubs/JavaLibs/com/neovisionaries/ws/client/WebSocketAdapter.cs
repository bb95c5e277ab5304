// Stand-in for the nv-websocket-client library (com.neovisionaries.ws.client.WebSocketAdapter): a listener whose callbacks do nothing until overridden.
namespace com.neovisionaries.ws.client
{
    public class WebSocketAdapter : WebSocketListener
    {
        public virtual void onConnected(WebSocket websocket, global::java.util.Map headers) { }
        public virtual void onConnectError(WebSocket websocket, WebSocketException cause) { }
        public virtual void onDisconnected(WebSocket websocket, WebSocketFrame serverCloseFrame, WebSocketFrame clientCloseFrame, bool closedByServer) { }
        public virtual void onTextMessage(WebSocket websocket, string text) { }
        public virtual void onError(WebSocket websocket, WebSocketException cause) { }
    }
}
