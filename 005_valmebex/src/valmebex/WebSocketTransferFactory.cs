using ikvm.runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace valmebex
{
    public partial class WebSocketTransferFactory : Object
    {
        private static SingleFunction _createWebSocketTransfer;

        [LineNumberTable(10)]
        internal static WebSocketTransfer defaultCreateWebSocketTransfer(string url)
        {
            return new WebSocketWebRequestTransfer(url);
        }

        [LineNumberTable(17)]
        [Signature("()Lfm/SingleFunction<Ljava/lang/String;Lfm/WebSocketTransfer;>;")]
        public static SingleFunction getCreateWebSocketTransfer()
        {
            return _createWebSocketTransfer;
        }

        [LineNumberTable(new byte[]
		{
			159, 129, 66, 103
		})]
        [Signature("(Lfm/SingleFunction<Ljava/lang/String;Lfm/WebSocketTransfer;>;)V")]
        public static void setCreateWebSocketTransfer(SingleFunction value)
        {
            _createWebSocketTransfer = value;
        }

        /// <summary>
        /// Falls back twice. If no creation function is set, DefaultTransferFunction is installed as the shared
        /// function. If the function returns null, a WebSocketWebRequestTransfer is built instead.
        /// The function is static, so setting it affects every later caller in the process.
        /// </summary>
        [LineNumberTable(new byte[]
		{
			159, 136, 98, 104, 235, 79, 114, 100,
			136
		})]
        public static WebSocketTransfer getWebSocketTransfer(string url)
        {
            if (getCreateWebSocketTransfer() == null)
            {
                setCreateWebSocketTransfer(new DefaultTransferFunction());
            }
            WebSocketTransfer webSocketTransfer = (WebSocketTransfer)getCreateWebSocketTransfer().invoke(url);
            if (webSocketTransfer == null)
            {
                webSocketTransfer = defaultCreateWebSocketTransfer(url);
            }
            return webSocketTransfer;
        }

        [LineNumberTable(new byte[]
		{
			159, 128, 66, 105
		})]
        public WebSocketTransferFactory()
        {
        }
    }
}
