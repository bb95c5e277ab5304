// Stand-in for the nv-websocket-client library (com.neovisionaries.ws.client.WebSocketFrame): a close frame's code and reason.
namespace com.neovisionaries.ws.client
{
    public class WebSocketFrame
    {
        private readonly int closeCode;
        private readonly string closeReason;

        public WebSocketFrame(int closeCode, string closeReason)
        {
            this.closeCode = closeCode;
            this.closeReason = closeReason;
        }

        public virtual int getCloseCode() => closeCode;
        public virtual string getCloseReason() => closeReason;
        public virtual bool isCloseFrame() => true;
        public override string ToString() => "WebSocketFrame(CLOSE," + closeCode + "," + closeReason + ")";
    }
}
