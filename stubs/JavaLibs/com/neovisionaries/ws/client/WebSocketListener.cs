// Stand-in for the nv-websocket-client library (com.neovisionaries.ws.client.WebSocketListener): the callbacks the stand-in WebSocket raises.
namespace com.neovisionaries.ws.client
{
    public interface WebSocketListener
    {
        void onConnected(WebSocket websocket, global::java.util.Map headers);
        void onConnectError(WebSocket websocket, WebSocketException cause);
        void onDisconnected(WebSocket websocket, WebSocketFrame serverCloseFrame, WebSocketFrame clientCloseFrame, bool closedByServer);
        void onTextMessage(WebSocket websocket, string text);
        void onError(WebSocket websocket, WebSocketException cause);
    }
}
