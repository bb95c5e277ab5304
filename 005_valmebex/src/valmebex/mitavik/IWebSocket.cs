namespace valmebex.mitavik
{
    /// <summary>
    /// A websocket as its users see it: open, send, close and its state.
    /// </summary>
    public interface IWebSocket
    {
        void open(WebSocketOpenArgs openArgs);
        void send(WebSocketSendArgs sendArgs);
        void close();
        void close(WebSocketCloseArgs closeArgs);
        bool getIsOpen();
        int getBufferedAmount();
        bool getSecure();
        string getProtocol();
    }
}
