/*
 * Runs request/response traffic over one WebSocket connection. open replaces any existing socket
 * and hooks the socket's events to the nested action objects. Those objects forward to private
 * relays, which pass open and stream events on to the handlers stored in the base transfer.
 * sendAsync records the request as the active one before sending its text and binary content.
 * receive then builds each response from that recorded request, so open must run before sendAsync,
 * and only one outstanding request is tracked at a time.
 */
using System;

namespace valmebex.mitavik {
	/// <summary>
	/// Provides a request transfer that connects to servers via WebSockets.
	/// </summary>
	public class WebSocketWebRequestTransfer : WebSocketTransfer {
		/// <summary>
		/// Only the latest request from sendAsync is kept. receive pairs every incoming message
		/// with it, so a reply that arrives after a later sendAsync goes to the later request's
		/// callback.
		/// </summary>
		private WebSocketRequest _activeRequest;

		private WebSocket _webSocket;
		private WebSocket webSocket {
			get { return _webSocket; }
			set { _webSocket = value; }
		}

		/// <summary>
		/// Create a new instance of the WebSocketWebRequestTransfer class.
		/// </summary>
		/// <param name="url">
		/// The WebSocket URL.
		/// </param>
		public WebSocketWebRequestTransfer(string url) : base(url) { }

		/// <summary>
		/// Each relay reads the base handler when it fires, not when open ran. Handlers cleared by
		/// shutdown are therefore skipped.
		/// </summary>
		private void connectSuccess(WebSocketOpenSuccessArgs e) {
			if (getOnOpenSuccess() != null) { getOnOpenSuccess().invoke(e); }
		}

		private void connectFailure(WebSocketOpenFailureArgs e) {
			if (getOnOpenFailure() != null) { getOnOpenFailure().invoke(e); }
		}

		private void streamFailure(WebSocketStreamFailureArgs e) {
			if (getOnStreamFailure() != null) { getOnStreamFailure().invoke(e); }
		}

		private void receive(WebSocketReceiveArgs e) {
			// The response reuses the stored request's args, and both text and binary content are
			// copied from the message.
			var responseArgs = new HttpResponseArgs(_activeRequest.getArgs());
			responseArgs.setTextContent(e.getTextMessage());
			responseArgs.setBinaryContent(e.getBinaryMessage());
			_activeRequest.getCallback().invoke(responseArgs);
		}

		/// <summary>
		/// Open the connection.
		/// </summary>
		/// <param name="headers">
		/// The headers.
		/// </param>
		public override void open(java.util.HashMap headers) {
			// Calling open again closes and drops the previous socket before a new one is created.
			if (webSocket != null) { webSocket.close(); webSocket = null; }

			// The socket is constructed outside the try, so an exception here reaches the caller,
			// while failures during argument setup or open are handled below.
			webSocket = new WebSocket(getUrl());
			try {
				var args = new WebSocketOpenArgs();
				args.setHandshakeTimeout(this.getHandshakeTimeout());
				args.setHeaders(headers);
				args.setOnSuccess(new ConnectSuccessAction(this));
				args.setOnFailure(new ConnectFailureAction(this));
				args.setOnStreamFailure(new StreamFailureAction(this));
				args.setOnRequestCreated(this.getOnRequestCreated());
				args.setOnResponseReceived(this.getOnResponseReceived());
				args.setOnReceive(new ReceiveAction(this));
				args.setSender(this.getSender());
				webSocket.open(args);
			}
			catch (Exception ex) {
				// A .NET exception that maps to java.lang.Exception is logged and swallowed, and
				// the onOpenFailure handler is not called from here. Anything else is rethrown
				// unchanged.
				var exception = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (exception == null) { throw; }
				Log.error("Could not open WebSocket.", exception);
			}
		}

		/// <summary>
		/// Synchronously sends a request.
		/// </summary>
		/// <param name="requestArgs">
		/// The request arguments.
		/// </param>
		/// <returns>
		/// The response.
		/// </returns>
		public override HttpResponseArgs send(HttpRequestArgs requestArgs) {
			// This always throws, so callers have to use sendAsync.
			throw new java.lang.RuntimeException(new java.lang.Exception("Synchronous WebSockets are not supported."));
		}

		/// <summary>
		/// Asynchronously sends a request.
		/// </summary>
		/// <param name="requestArgs">
		/// The request arguments.
		/// </param>
		/// <param name="callback">
		/// To be called when the response is received.
		/// </param>
		public override void sendAsync(HttpRequestArgs requestArgs, IAction1 callback) {
			try {
				var request = new WebSocketRequest();
				request.setArgs(requestArgs);
				request.setCallback(callback);
				var webSocketRequest = request;

				var webSocketArgs = new WebSocketSendArgs();
				webSocketArgs.setTimeout(webSocketRequest.getArgs().getTimeout());
				var webSocketSendArgs = webSocketArgs;
				webSocketSendArgs.setTextMessage(webSocketRequest.getArgs().getTextContent());
				webSocketSendArgs.setBinaryMessage(webSocketRequest.getArgs().getBinaryContent());

				// The request is recorded before send, so a reply delivered during or right after
				// the send already finds it.
				_activeRequest = webSocketRequest;
				webSocket.send(webSocketSendArgs);
			}
			catch (Exception ex) {
				// Send errors are handed to the callback rather than thrown: the response carries
				// the mapped exception and status code 0.
				var exception = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (exception == null) { throw; }
				var responseArgs = new HttpResponseArgs(requestArgs);
				responseArgs.setException(exception);
				responseArgs.setStatusCode(0);
				callback.invoke(responseArgs);
			}
		}

		/// <summary>
		/// Shutdown the WebRequestTransfer.
		/// </summary>
		public override void shutdown() {
			// Once these handlers are cleared, relays that fire later see null and do nothing.
			setOnOpenFailure(null);
			setOnOpenSuccess(null);
			setOnRequestCreated(null);
			setOnResponseReceived(null);
			setOnStreamFailure(null);

			webSocket.close();
			webSocket = null;
		}

		/// <summary>
		/// Each nested action wraps one private relay as an IAction1 for WebSocketOpenArgs. getId
		/// returns a fixed string, and invoke casts the untyped argument to the expected args type,
		/// so an argument of any other type throws InvalidCastException.
		/// </summary>
		private class ConnectSuccessAction : IActionDelegate1, IAction1 {
			private readonly WebSocketWebRequestTransfer _transfer;

			internal ConnectSuccessAction(WebSocketWebRequestTransfer transfer) {
				_transfer = transfer;
			}

			public virtual string getId() {
				return "fm.mitavik.WebSocketWebRequestTransfer.connectSuccess";
			}

			public virtual void invoke(object obj) {
				_transfer.connectSuccess((WebSocketOpenSuccessArgs)obj);
			}
		}

		private class ConnectFailureAction : IActionDelegate1, IAction1 {
			private readonly WebSocketWebRequestTransfer _transfer;

			internal ConnectFailureAction(WebSocketWebRequestTransfer transfer) {
				_transfer = transfer;
			}

			public virtual string getId() {
				return "fm.mitavik.WebSocketWebRequestTransfer.connectFailure";
			}

			public virtual void invoke(object obj) {
				_transfer.connectFailure((WebSocketOpenFailureArgs)obj);
			}
		}

		private class StreamFailureAction : IActionDelegate1, IAction1 {
			private readonly WebSocketWebRequestTransfer _transfer;

			internal StreamFailureAction(WebSocketWebRequestTransfer transfer) {
				_transfer = transfer;
			}

			public virtual string getId() {
				return "fm.mitavik.WebSocketWebRequestTransfer.streamFailure";
			}

			public virtual void invoke(object obj) {
				_transfer.streamFailure((WebSocketStreamFailureArgs)obj);
			}
		}

		private class ReceiveAction : IActionDelegate1, IAction1 {
			private readonly WebSocketWebRequestTransfer _transfer;

			internal ReceiveAction(WebSocketWebRequestTransfer transfer) {
				_transfer = transfer;
			}

			public virtual string getId() {
				return "fm.mitavik.WebSocketWebRequestTransfer.receive";
			}

			public virtual void invoke(object obj) {
				_transfer.receive((WebSocketReceiveArgs)obj);
			}
		}
	}
}
