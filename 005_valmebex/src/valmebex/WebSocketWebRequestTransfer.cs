/*
 * Implements the transport on top of a WebSocket object. open builds a WebSocket for the stored
 * URL, wraps the transfer's settings and four callback objects in open arguments, and starts the
 * connection. The private handlers forward open and stream events to the base-class callbacks when
 * those are set, and they turn received messages into responses for the pending request. sendAsync
 * records one active request and sends its content, and shutdown closes the socket. open must run
 * before sendAsync or shutdown, because both use the WebSocket it creates.
 */
using IKVM.Attributes;
using ikvm.runtime;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace valmebex
{
    public partial class WebSocketWebRequestTransfer : WebSocketTransfer
    {
        internal partial class OpenSuccessAction { private WebSocketWebRequestTransfer outer; private WebSocketWebRequestTransfer target; }

        internal partial class OpenFailureAction { private WebSocketWebRequestTransfer outer; private WebSocketWebRequestTransfer target; }

        internal partial class StreamFailureAction { private WebSocketWebRequestTransfer outer; private WebSocketWebRequestTransfer target; }

        internal partial class ReceiveAction { private WebSocketWebRequestTransfer outer; private WebSocketWebRequestTransfer target; }

        /// <summary>
        /// Holds only the most recent request. Each sendAsync replaces it, and receive answers
        /// whichever request is current when a message arrives.
        /// </summary>
        private WebSocketRequest _activeRequest;

        /// <summary>
        /// Null until open is called. sendAsync and shutdown both call through it.
        /// </summary>
        private WebSocket _webSocket;

        [LineNumberTable(new byte[]
		{
			159, 100, 130, 106
		})]
        public WebSocketWebRequestTransfer(string url)
            : base(url)
        {
        }

        /// <summary>
        /// Calls the private connectSuccess on the given transfer, so code outside the instance can
        /// reach that handler.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(6)]
        internal static void invokeConnectSuccess(WebSocketWebRequestTransfer webSocketWebRequestTransfer, WebSocketOpenSuccessArgs x1)
        {
            webSocketWebRequestTransfer.connectSuccess(x1);
        }

        [LineNumberTable(new byte[]
		{
			159, 116, 130, 114, 109, 109, 116
		})]
        private void receive(WebSocketReceiveArgs e)
        {
            // The response is built from the active request's own args. Both text and binary
            // content are copied from the message, even if one of them is null.
            HttpResponseArgs httpResponseArgs = new HttpResponseArgs(_activeRequest.getArgs());
            httpResponseArgs.setTextContent(e.getTextMessage());
            httpResponseArgs.setBinaryContent(e.getBinaryMessage());
            // The reply is delivered to the request's own callback, not to a transfer-level event.
            _activeRequest.getCallback().invoke(httpResponseArgs);
        }

        [LineNumberTable(new byte[]
		{
			159, 102, 66, 105, 143
		})]
        private void streamFailure(WebSocketStreamFailureArgs e)
        {
            // The failure is forwarded only when a stream-failure callback is set. Otherwise it is
            // dropped, as in connectFailure and connectSuccess below.
            if (getOnStreamFailure() != null)
            {
                getOnStreamFailure().invoke(e);
            }
        }

        [LineNumberTable(new byte[]
		{
			159, 140, 162, 105, 143
		})]
        private void connectFailure(WebSocketOpenFailureArgs e)
        {
            if (getOnOpenFailure() != null)
            {
                getOnOpenFailure().invoke(e);
            }
        }

        [LineNumberTable(new byte[]
		{
			159, 138, 98, 105, 143
		})]
        private void connectSuccess(WebSocketOpenSuccessArgs e)
        {
            if (getOnOpenSuccess() != null)
            {
                getOnOpenSuccess().invoke(e);
            }
        }

        [LineNumberTable(new byte[]
		{
			159, 105, 98, 104
		})]
        private void setWebSocket(WebSocket value)
        {
            _webSocket = value;
        }

        [LineNumberTable(23)]
        private WebSocket getWebSocket()
        {
            return _webSocket;
        }

        [LineNumberTable(new byte[]
		{
			159, 135, 130, 146, 103, 109, 104, 99,
			238, 78, 99, 238, 78, 99, 238, 78,
			109, 109, 100, 239, 78, 109, 223, 7,
			3, 99, 141
		})]
        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        public override void open(HashMap headers)
        {
            // The new WebSocket replaces any previous one. This runs before the try, so an
            // exception from the WebSocket constructor is not caught here and reaches the caller.
            setWebSocket(new WebSocket(getUrl()));
            try
            {
                WebSocketOpenArgs webSocketOpenArgs = new WebSocketOpenArgs();
                // The handshake timeout, the request-created and response-received callbacks, and
                // the sender are read now, so later setter calls do not reach this connection. The
                // open and stream handlers in this class read their callbacks only when they run.
                webSocketOpenArgs.setHandshakeTimeout(getHandshakeTimeout());
                webSocketOpenArgs.setHeaders(headers);
                WebSocketWebRequestTransfer webSocketWebRequestTransfer = this;
                webSocketOpenArgs.setOnSuccess(new WebSocketWebRequestTransfer.OpenSuccessAction(this, webSocketWebRequestTransfer));
                WebSocketWebRequestTransfer webSocketWebRequestTransfer2 = this;
                webSocketOpenArgs.setOnFailure(new WebSocketWebRequestTransfer.OpenFailureAction(this, webSocketWebRequestTransfer2));
                WebSocketWebRequestTransfer webSocketWebRequestTransfer3 = this;
                webSocketOpenArgs.setOnStreamFailure(new WebSocketWebRequestTransfer.StreamFailureAction(this, webSocketWebRequestTransfer3));
                webSocketOpenArgs.setOnRequestCreated(getOnRequestCreated());
                webSocketOpenArgs.setOnResponseReceived(getOnResponseReceived());
                WebSocketWebRequestTransfer webSocketWebRequestTransfer4 = this;
                webSocketOpenArgs.setOnReceive(new WebSocketWebRequestTransfer.ReceiveAction(this, webSocketWebRequestTransfer4));
                webSocketOpenArgs.setSender(getSender());
                getWebSocket().open(webSocketOpenArgs);
            }
            catch (System.Exception ex)
            {
                // Only exceptions that map to a Java exception are caught; anything else is
                // rethrown unchanged. A caught failure is logged, not passed to the open-failure
                // callback, and open then returns normally.
                Exception mapped = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                Exception ex3 = mapped;
                Exception exception = ex3;
                Log.error("Could not open WebSocket.", exception);
            }
        }

        [LineNumberTable(118)]
        [Throws(new string[] { "java.lang.Exception" })]
        public override HttpResponseArgs send(HttpRequestArgs requestArgs)
        {
            // Always throws, so every send must go through sendAsync.
            throw new Exception("Synchronous WebSockets are not supported.");
        }

        [Signature("(Lfm/HttpRequestArgs;Lfm/SingleAction<Lfm/HttpResponseArgs;>;)V")]
        [LineNumberTable(new byte[]
		{
			159, 110, 66, 103, 104, 104, 99, 103,
			114, 99, 114, 114, 104, 255, 7, 71,
			227, 59, 99, 105, 106, 105, 137
		})]
        public override void sendAsync(HttpRequestArgs requestArgs, SingleAction callback)
        {
            try
            {
                WebSocketRequest webSocketRequest = new WebSocketRequest();
                webSocketRequest.setArgs(requestArgs);
                webSocketRequest.setCallback(callback);
                WebSocketRequest webSocketRequest2 = webSocketRequest;
                WebSocketSendArgs webSocketSendArgs = new WebSocketSendArgs();
                // The timeout, text content and binary content all come from the request args.
                webSocketSendArgs.setTimeout(webSocketRequest2.getArgs().getTimeout());
                WebSocketSendArgs webSocketSendArgs2 = webSocketSendArgs;
                webSocketSendArgs2.setTextMessage(webSocketRequest2.getArgs().getTextContent());
                webSocketSendArgs2.setBinaryMessage(webSocketRequest2.getArgs().getBinaryContent());
                // The request is recorded before sending so that a reply can find its callback. A
                // request that was still waiting is replaced.
                _activeRequest = webSocketRequest2;
                getWebSocket().send(webSocketSendArgs2);
            }
            catch (System.Exception ex)
            {
                // A mapped failure is reported through the callback as a response with the
                // exception set and status code 0. The caller therefore sees a failure the same
                // way it sees a reply.
                Exception mapped = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                Exception ex3 = mapped;
                Exception exception = ex3;
                HttpResponseArgs httpResponseArgs = new HttpResponseArgs(requestArgs);
                httpResponseArgs.setException(exception);
                // 0 is not a real HTTP status, so it marks this response as a local failure.
                httpResponseArgs.setStatusCode(0);
                callback.invoke(httpResponseArgs);
            }
        }

        [LineNumberTable(new byte[]
		{
			159, 103, 66, 110
		})]
        public override void shutdown()
        {
            // Throws if open was never called, because there is no WebSocket to close. The field
            // keeps its reference after closing.
            getWebSocket().close();
        }

        /// <summary>
        /// Each static invoke method takes the transfer as an argument and calls that transfer's
        /// private handler for the same event.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(6)]
        internal static void invokeConnectFailure(WebSocketWebRequestTransfer webSocketWebRequestTransfer, WebSocketOpenFailureArgs x1)
        {
            webSocketWebRequestTransfer.connectFailure(x1);
        }

        [LineNumberTable(6)]
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static void invokeStreamFailure(WebSocketWebRequestTransfer webSocketWebRequestTransfer, WebSocketStreamFailureArgs x1)
        {
            webSocketWebRequestTransfer.streamFailure(x1);
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(6)]
        internal static void invokeReceive(WebSocketWebRequestTransfer webSocketWebRequestTransfer, WebSocketReceiveArgs x1)
        {
            webSocketWebRequestTransfer.receive(x1);
        }
    }
}
