/*
 * Abstract base for a WebSocket transport. It holds the URL, two timeouts, a sender object and
 * five event callbacks for subclasses to read when opening a connection. It declares open, send,
 * sendAsync and shutdown for subclasses to implement. The constructor passes the URL through
 * setUrl, so every stored URL has its HTTP scheme rewritten to the WebSocket one. The getters and
 * setters do no validation, and any callback not set stays null.
 */
using IKVM.Attributes;
using java.lang;
using java.util;

namespace valmebex
{
    public abstract partial class WebSocketTransfer : Object
    {
        /// <summary>
        /// Callbacks stay null until set. The shown subclass checks the open-failure, open-success
        /// and stream-failure callbacks for null before invoking them.
        /// </summary>
        private SingleAction _onOpenFailure;

        private SingleAction _onOpenSuccess;

        private SingleAction _onRequestCreated;

        private SingleAction _onResponseReceived;

        private SingleAction _onStreamFailure;

        private string __url;

        /// <summary>
        /// Handshake timeout, 0 until set. The shown subclass copies it unchanged into its open
        /// arguments.
        /// </summary>
        private int _handshakeTimeout;

        /// <summary>
        /// An opaque object passed unchanged into the open arguments.
        /// </summary>
        private object _sender;

        private int _streamTimeout;

        /// <summary>
        /// The shown subclass passes headers into its open arguments and reports the outcome
        /// through the open callbacks, not through a return value.
        /// </summary>
        [global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
        public abstract void open(HashMap headers);

        /// <summary>
        /// Synchronous request. The shown subclass always throws here, so only sendAsync works with
        /// it.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
        public abstract HttpResponseArgs send(HttpRequestArgs httpRequestArgs);

        /// <summary>
        /// The callback receives the response. In the shown subclass it also receives failures, as
        /// a response that carries the exception.
        /// </summary>
        public abstract void sendAsync(HttpRequestArgs requestArgs, SingleAction callback);

        [global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
        public abstract void shutdown();

        [LineNumberTable(new byte[]
		{
			159, 102, 66, 127, 22, 127, 22, 104
		})]
        public virtual void setUrl(string value)
        {
            value = value.Replace("https://", "wss://");
            value = value.Replace("http://", "ws://");
            __url = value;
        }

        [LineNumberTable(21)]
        public virtual int getHandshakeTimeout()
        {
            return _handshakeTimeout;
        }

        [Signature("()Lfm/SingleAction<Lfm/WebSocketOpenFailureArgs;>;")]
        [LineNumberTable(28)]
        public virtual SingleAction getOnOpenFailure()
        {
            return _onOpenFailure;
        }

        [Signature("()Lfm/SingleAction<Lfm/WebSocketOpenSuccessArgs;>;")]
        [LineNumberTable(35)]
        public virtual SingleAction getOnOpenSuccess()
        {
            return _onOpenSuccess;
        }

        [Signature("()Lfm/SingleAction<Lfm/HttpRequestCreatedArgs;>;")]
        [LineNumberTable(42)]
        public virtual SingleAction getOnRequestCreated()
        {
            return _onRequestCreated;
        }

        [LineNumberTable(49)]
        [Signature("()Lfm/SingleAction<Lfm/HttpResponseReceivedArgs;>;")]
        public virtual SingleAction getOnResponseReceived()
        {
            return _onResponseReceived;
        }

        [LineNumberTable(56)]
        [Signature("()Lfm/SingleAction<Lfm/WebSocketStreamFailureArgs;>;")]
        public virtual SingleAction getOnStreamFailure()
        {
            return _onStreamFailure;
        }

        [LineNumberTable(63)]
        public virtual object getSender()
        {
            return _sender;
        }

        [LineNumberTable(70)]
        public virtual int getStreamTimeout()
        {
            return _streamTimeout;
        }

        [LineNumberTable(77)]
        public virtual string getUrl()
        {
            return __url;
        }

        [LineNumberTable(new byte[]
		{
			159, 116, 66, 104
		})]
        public virtual void setHandshakeTimeout(int value)
        {
            _handshakeTimeout = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 115, 162, 104
		})]
        [Signature("(Lfm/SingleAction<Lfm/WebSocketOpenFailureArgs;>;)V")]
        public virtual void setOnOpenFailure(SingleAction value)
        {
            _onOpenFailure = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 113, 130, 104
		})]
        [Signature("(Lfm/SingleAction<Lfm/WebSocketOpenSuccessArgs;>;)V")]
        public virtual void setOnOpenSuccess(SingleAction value)
        {
            _onOpenSuccess = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 111, 98, 104
		})]
        [Signature("(Lfm/SingleAction<Lfm/HttpRequestCreatedArgs;>;)V")]
        public virtual void setOnRequestCreated(SingleAction value)
        {
            _onRequestCreated = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 109, 66, 104
		})]
        [Signature("(Lfm/SingleAction<Lfm/HttpResponseReceivedArgs;>;)V")]
        public virtual void setOnResponseReceived(SingleAction value)
        {
            _onResponseReceived = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 108, 162, 104
		})]
        [Signature("(Lfm/SingleAction<Lfm/WebSocketStreamFailureArgs;>;)V")]
        public virtual void setOnStreamFailure(SingleAction value)
        {
            _onStreamFailure = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 106, 130, 104
		})]
        public virtual void setSender(object value)
        {
            _sender = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 104, 98, 104
		})]
        public virtual void setStreamTimeout(int value)
        {
            _streamTimeout = value;
        }

        /// <summary>
        /// The constructor calls setUrl, which is virtual, so a subclass override of setUrl runs
        /// before that subclass's own constructor body.
        /// </summary>
        [LineNumberTable(new byte[]
		{
			159, 99, 162, 105, 106
		})]
        public WebSocketTransfer(string url)
        {
            setUrl(url);
        }
    }
}
