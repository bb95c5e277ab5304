/*
 * Implements a client WebSocket on top of an asynchronous TcpSocket, with every step driven by
 * callbacks. open resolves the host, dnsResolveCallback connects, connectSuccess sends the HTTP
 * upgrade request, and handshakeReceiveSuccess checks the 101 response before starting the listen
 * loop. In that loop listenSuccess parses frames out of _receiveBuffer and raises receive events.
 * send builds and masks outgoing frames, then either writes them at once or queues them in
 * _sendQueue, which sendNowSuccess drains one at a time. The flags __isOpen, _opening, _closing
 * and _sending, guarded by _stateLock, decide whether data is sent, queued or dropped, and
 * failures on an open socket go through closeWithException.
 */
using System;

namespace valmebex {

public partial class WebSocket : BaseWebSocket {
	/// <summary>
	/// Set only after a valid handshake response and cleared by the non-initiating branch of close;
	/// most paths test it together with _opening and _closing.
	/// </summary>
	private bool __isOpen;
	private bool __secure;
	/// <summary>
	/// True from the moment a Close frame is sent or received until the socket is closed; while
	/// set, send queues frames instead of writing them and listenSuccess ignores incoming data.
	/// </summary>
	private bool _closing;
	private java.lang.Exception _exception;
	/// <summary>
	/// Payload of a fragmented message collected across non-final frames, together with the frame
	/// type taken from its first frame; a final Continuation frame turns both into one message.
	/// </summary>
	private valmebex.ByteCollection _fragmentedMessageBytes;
	private valmebex.WebSocketFrameType _fragmentedMessageType;
	/// <summary>
	/// The blank-line terminator of the HTTP response headers, searched for in the handshake
	/// receive buffer.
	/// </summary>
	private byte[] _handshakeEndOfResponse;
	private valmebex.WebSocketOpenArgs _openArgs;
	private bool _opening;
	private string _protocol;
	/// <summary>
	/// Bytes received but not yet parsed; handshake bytes are cut from its front, and any bytes
	/// left after the header block remain for frame parsing.
	/// </summary>
	private valmebex.ByteCollection _receiveBuffer;
	private java.net.URI _requestUri;
	private string _secWebSocketAccept;
	private string _secWebSocketKey;
	/// <summary>
	/// True while one TCP send is in flight; it makes sure frames go out one at a time in queue
	/// order.
	/// </summary>
	private bool _sending;
	private java.util.Random _sendingRandomizer;
	/// <summary>
	/// Queue of WebSocketSendState entries, each holding a fully built and masked frame; it is
	/// created in dnsResolveCallback and cleared when a close starts in either direction.
	/// </summary>
	private java.util.ArrayList _sendQueue;
	private valmebex.TcpSocket _socket;
	/// <summary>
	/// Lock object shared by all state flags and the send queue; callbacks arrive on other threads,
	/// so each check-then-set of those flags happens inside it.
	/// </summary>
	private object _stateLock;
	/// <summary>
	/// Entry point for the close-complete callback; it reaches the private closeComplete from
	/// outside the instance.
	/// </summary>
	internal static void invokeCloseComplete(WebSocket webSocket, WebSocketCloseCompleteArgs e) {
		webSocket.closeComplete(e);
	}
	/// <summary>
	/// A failed data send ends the connection by starting a close with GoingAway and passing on the
	/// send exception.
	/// </summary>
	private void sendNowFailure(TcpSendFailureArgs e) {
		closeWithException(e.getException(), WebSocketStatusCode.GoingAway, true);
	}
	/// <summary>
	/// Runs after each completed TCP send and keeps the queue moving: it removes the head entry and
	/// sends it, and when the queue is empty it clears _sending so that the next send writes
	/// directly.
	/// </summary>
	private void sendNowSuccess(TcpSendSuccessArgs e) {
		lock (_stateLock) {
			if (ArrayListExtensions.getCount(_sendQueue) > 0) {
				WebSocketSendState nextState = (WebSocketSendState)ArrayListExtensions.getItem(_sendQueue).get(0);
				ArrayListExtensions.removeAt(_sendQueue, 0);
				sendNow(nextState.getSendArgs(), nextState.getRequestBytes());
			}
			else {
				_sending = false;
			}
		}
	}
	/// <summary>
	/// Called with the resolved addresses and the WebSocketOpenArgs passed as state by open; an
	/// empty or null result ends the open attempt with a failure event and no socket is created.
	/// </summary>
	private void dnsResolveCallback(string[] ipAddresses, object state) {
		valmebex.WebSocketOpenArgs openArgs = (valmebex.WebSocketOpenArgs)state;
		if (ipAddresses == null || ipAddresses.Length == 0) {
			lock (_stateLock) {
				_opening = false;
				valmebex.WebSocketOpenFailureArgs failureArgs = new valmebex.WebSocketOpenFailureArgs();
				failureArgs.setException(new java.lang.Exception("Could not resolve host address."));
				failureArgs.setStatusCode(valmebex.WebSocketStatusCode.Unset);
				raiseOpenFailure(openArgs, failureArgs);
			}
			return ;
		}
		// Only the first resolved address is tried; a failed connect raises an open failure rather
		// than trying the others.
		string ipAddress = ipAddresses[0];
		Log.infoFormat("WebSocket address resolved to {0}.", new string[]{ipAddress});
		// A new socket, receive buffer and send queue are created on each open, so state left from
		// an earlier connection is discarded here.
		_socket = new valmebex.TcpSocket(false, false, getSecure());
		_receiveBuffer = new valmebex.ByteCollection();
		_sendQueue = new java.util.ArrayList();
		// _openArgs is stored now because every later callback, up to the stream failure event,
		// reports to the handlers it holds.
		_openArgs = openArgs;
		valmebex.TcpConnectArgs connectArgs = new valmebex.TcpConnectArgs(ipAddress, getServerPort(), (object)null);
		connectArgs.setOnSuccess(new ConnectSuccessCallback(this, this));
		connectArgs.setOnFailure(new ConnectFailureCallback(this, this));
		_socket.connectAsync(connectArgs);
	}
	/// <summary>
	/// Receive errors count only on an established connection; during opening or closing they are
	/// ignored, because those paths close the socket themselves.
	/// </summary>
	private void listenFailure(TcpReceiveFailureArgs e) {
		try {
			// An error raised inside this callback cannot reach the caller, so the catch hands it
			// to AsyncException with a context label.
			if (getIsOpen() && !_opening && !_closing) {
				closeWithException(e.getException(), WebSocketStatusCode.GoingAway, true);
			}
		}
		catch (java.lang.Exception ex) {
			AsyncException.asyncThrow(ex, "WebSocket -> Listen -> OnFailure");
		}
	}
	/// <summary>
	/// Main receive loop: each chunk is appended to _receiveBuffer and parsed, then another receive
	/// is posted. When a parse error or a Close frame makes processReceiveBuffer return false, the
	/// connection is closed with the status, exception and initiate flag it reported.
	/// </summary>
	private void listenSuccess(TcpReceiveSuccessArgs e) {
		try {
			// When opening or closing is in progress the data is dropped and no further receive is
			// posted, which ends the loop.
			if (getIsOpen() && !_opening && !_closing) {
				_receiveBuffer.addRange(e.getBuffer());
				valmebex.WebSocketStatusCode statusCode = valmebex.WebSocketStatusCode.Normal;
				java.lang.Exception exception = null;
				bool initiateClose = false;
				// The holders act as out parameters, letting processReceiveBuffer return three
				// values besides its success flag.
				valmebex.Holder statusCodeHolder = new valmebex.Holder(statusCode);
				valmebex.Holder exceptionHolder = new valmebex.Holder(exception);
				valmebex.BooleanHolder initiateCloseHolder = new valmebex.BooleanHolder(initiateClose);
				bool success = processReceiveBuffer(statusCodeHolder, exceptionHolder, initiateCloseHolder);
				statusCode = (valmebex.WebSocketStatusCode)statusCodeHolder.getValue();
				exception = (java.lang.Exception)exceptionHolder.getValue();
				initiateClose = initiateCloseHolder.getValue();
				if (success) {
					listen();
				}
				else {
					closeWithException(exception, statusCode, initiateClose);
				}
			}
		}
		catch (java.lang.Exception ex) {
			AsyncException.asyncThrow(ex, "WebSocket -> Listen -> OnSuccess");
		}
	}
	/// <summary>
	/// The handshake request could not be written, so the open attempt ends: the socket is closed
	/// and an open failure carrying the TCP error as inner exception is raised.
	/// </summary>
	private void handshakeSendFailure(TcpSendFailureArgs e) {
		lock (_stateLock) {
			_opening = false;
			_socket.close();
			valmebex.WebSocketOpenFailureArgs failureArgs = new valmebex.WebSocketOpenFailureArgs();
			failureArgs.setException(new java.lang.Exception($"Could not send handshake request. {e.getException().getMessage()}", e.getException()));
			failureArgs.setStatusCode(valmebex.WebSocketStatusCode.Unset);
			raiseOpenFailure(_openArgs, failureArgs);
		}
	}
	/// <summary>
	/// After the upgrade request is written, the client waits for the response under the handshake
	/// timeout.
	/// </summary>
	private void handshakeSendSuccess(TcpSendSuccessArgs e) {
		handshakeReceive();
	}
	private void handshakeReceiveFailure(TcpReceiveFailureArgs e) {
		try {
			lock (_stateLock) {
				_opening = false;
				_socket.close();
				valmebex.WebSocketOpenFailureArgs failureArgs = new valmebex.WebSocketOpenFailureArgs();
				failureArgs.setException(new java.lang.Exception($"Could not receive handshake response. {e.getException().getMessage()}", e.getException()));
				failureArgs.setStatusCode(valmebex.WebSocketStatusCode.Unset);
				raiseOpenFailure(_openArgs, failureArgs);
			}
		}
		catch (java.lang.Exception ex) {
			AsyncException.asyncThrow(ex, "WebSocket -> HandshakeReceive -> OnFailure");
		}
	}
	/// <summary>
	/// Collects response bytes until the blank line that ends the headers, then parses the status
	/// line and headers, gives them to the optional OnResponseReceived hook, and either fails the
	/// open or marks the socket open. Without the terminator it posts another handshake receive and
	/// keeps what it has.
	/// </summary>
	private void handshakeReceiveSuccess(TcpReceiveSuccessArgs e) {
		try {
			_receiveBuffer.addRange(e.getBuffer());
			// Example: if the buffer holds "HTTP/1.1 101 ...\r\n\r\n" followed by 3 frame bytes,
			// only the header block up to and including the terminator is cut off, and the 3 bytes
			// stay in _receiveBuffer.
			int endOfResponseIndex = indexOf(_handshakeEndOfResponse, _receiveBuffer.toArray());
			if (endOfResponseIndex > -1) {
				byte[] response = _receiveBuffer.getRange(0, endOfResponseIndex + ArrayExtensions.getLength(_handshakeEndOfResponse));
				_receiveBuffer.removeRange(0, endOfResponseIndex + ArrayExtensions.getLength(_handshakeEndOfResponse));
				string responseString = valmebex.Encoding.getUTF8().getString(response, 0, ArrayExtensions.getLength(response));
				string[] responseLines = valmebex.Splitter.split(valmebex.StringExtensions.trimEnd(responseString, new char[]{'\r', '\n'}), "\r\n");
				java.util.HashMap responseHeaders = new java.util.HashMap();
				string responseLine1 = responseLines[0];
				if (ArrayExtensions.getLength(responseLines) > 1) {
					for (int i = 1; i < ArrayExtensions.getLength(responseLines); i++) {
						// A line is kept only when splitting on ':' gives exactly two parts, so
						// any header whose value itself contains a colon is not recorded.
						string[] parts = valmebex.StringExtensions.split(responseLines[i], new char[]{':'});
						if (ArrayExtensions.getLength(parts) == 2) {
							HashMapExtensions.getItem(responseHeaders).put(java.lang.String.instancehelper_trim(parts[0]), java.lang.String.instancehelper_trim(parts[1]));
						}
					}
				}
				if (_openArgs.getOnResponseReceived() != null) {
					valmebex.WebSocketMockResponse mockResponse = new valmebex.WebSocketMockResponse();
					mockResponse.setResponseUri(_requestUri);
					string[] line1Parts = valmebex.StringExtensions.split(responseLine1, new char[]{' '});
					if (ArrayExtensions.getLength(line1Parts) > 1) {
						int status = 0;
						valmebex.IntegerHolder statusHolder = new valmebex.IntegerHolder(status);
						if (valmebex.ParseAssistant.tryParseIntegerValue(line1Parts[1], statusHolder)) {
							mockResponse.setStatusCode(statusHolder.getValue());
						}
					}
					java.util.Iterator _it = HashMapExtensions.getAllKeys(responseHeaders).iterator();
					while (_it.hasNext()) {
						string key = (string)_it.next();
						if (valmebex.Global.equals(valmebex.StringExtensions.toLower(key), "content-type")) {
							mockResponse.setContentType((string)HashMapExtensions.getItem(responseHeaders).get(key));
						}
						else if (valmebex.Global.equals(valmebex.StringExtensions.toLower(key), "content-length")) {
							long length = (long)0;
							valmebex.LongHolder lengthHolder = new valmebex.LongHolder(length);
							if (valmebex.ParseAssistant.tryParseLongValue((string)HashMapExtensions.getItem(responseHeaders).get(key), lengthHolder)) {
								mockResponse.setContentLength(lengthHolder.getValue());
							}
						}
						else {
							HashMapExtensions.getItem(mockResponse.getHeaders()).put(key, HashMapExtensions.getItem(responseHeaders).get(key));
						}
					}
					valmebex.HttpResponseReceivedArgs receivedArgs = new valmebex.HttpResponseReceivedArgs();
					receivedArgs.setResponse(mockResponse);
					receivedArgs.setSender(_openArgs.getSender());
					_openArgs.getOnResponseReceived().invoke(receivedArgs);
				}
				// This check runs after the hook, so the hook also sees responses that are then
				// rejected.
				if (!handshakeResponseIsValid(responseLine1, responseHeaders)) {
					lock (_stateLock) {
						_opening = false;
						_socket.close();
						valmebex.WebSocketOpenFailureArgs failureArgs = new valmebex.WebSocketOpenFailureArgs();
						failureArgs.setException(new java.lang.Exception($"Invalid handshake response ({responseString})."));
						failureArgs.setStatusCode(valmebex.WebSocketStatusCode.Unset);
						raiseOpenFailure(_openArgs, failureArgs);
					}
				}
				else {
					// Once the socket is open, the head of any queued frames is written straight
					// away before the receive loop starts.
					lock (_stateLock) {
						__isOpen = true;
						_opening = false;
						raiseOpenSuccess(_openArgs, new valmebex.WebSocketOpenSuccessArgs());
						if (ArrayListExtensions.getCount(_sendQueue) > 0) {
							WebSocketSendState nextState = (WebSocketSendState)ArrayListExtensions.getItem(_sendQueue).get(0);
							sendNow(nextState.getSendArgs(), nextState.getRequestBytes());
						}
					}
					listen();
				}
			}
			else {
				handshakeReceive();
			}
		}
		catch (java.lang.Exception ex) {
			lock (_stateLock) {
				_opening = false;
				_socket.close();
				valmebex.WebSocketOpenFailureArgs failureArgs = new valmebex.WebSocketOpenFailureArgs();
				failureArgs.setException(ex);
				failureArgs.setStatusCode(valmebex.WebSocketStatusCode.Unset);
				raiseOpenFailure(_openArgs, failureArgs);
			}
		}
	}
	/// <summary>
	/// A connect failure ends the opening phase and reports the TCP exception with an Unset status;
	/// no socket close is needed here because no connection was made.
	/// </summary>
	private void connectFailure(TcpConnectFailureArgs e) {
		lock (_stateLock) {
			_opening = false;
			valmebex.WebSocketOpenFailureArgs failureArgs = new valmebex.WebSocketOpenFailureArgs();
			failureArgs.setException(e.getException());
			failureArgs.setStatusCode(valmebex.WebSocketStatusCode.Unset);
			raiseOpenFailure(_openArgs, failureArgs);
		}
	}
	/// <summary>
	/// Once TCP is connected the upgrade request is sent; the handshake continues in the send and
	/// receive callbacks.
	/// </summary>
	private void connectSuccess(TcpConnectSuccessArgs e) {
		handshakeSend();
	}
	/// <summary>
	/// Turns a completed error-driven close into a stream failure event, with the status code of
	/// the close and the exception that closeWithException stored in _exception.
	/// </summary>
	private void closeComplete(WebSocketCloseCompleteArgs e) {
		valmebex.WebSocketStreamFailureArgs args = new valmebex.WebSocketStreamFailureArgs();
		args.setStatusCode(e.getStatusCode());
		args.setException(_exception);
		raiseStreamFailure(_openArgs, args);
	}
	/// <summary>
	/// With initiate true, and only on an established connection, this sends a Close frame whose
	/// payload is the 2-byte status code in network order followed by the optional UTF-8 reason,
	/// then runs the non-initiating branch at once. That branch closes the socket, clears the flags
	/// and raises the close-complete event; when the socket is not open it returns without raising
	/// anything.
	/// </summary>
	private void close(WebSocketCloseArgs closeArgs, bool initiate) {
		if (initiate) {
			lock (_stateLock) {
				if (getIsOpen() && !_opening && !_closing) {
					// Pending data frames are dropped so that the Close frame is the next thing
					// written.
					_sendQueue.clear();
					valmebex.ByteCollection collection = new valmebex.ByteCollection();
					byte[] closeBytes = valmebex.BitAssistant.getShortBytesNetwork(((short)closeArgs.getStatusCode().getAssignedValue()));
					collection.addRange(closeBytes);
					if (closeArgs.getReason() != null) {
						collection.addRange(valmebex.Encoding.getUTF8().getBytes(closeArgs.getReason()));
					}
					valmebex.WebSocketSendArgs sendArgs = new valmebex.WebSocketSendArgs();
					sendArgs.setBinaryMessage(collection.toArray());
					// The Close frame is passed to send before _closing is set, because send
					// queues anything while _closing is true and this frame would then never be
					// written.
					send(sendArgs, valmebex.WebSocketFrameType.Close);
					_closing = true;
					close(closeArgs, false);
				}
			}
		}
		else {
			lock (_stateLock) {
				if (!getIsOpen()) {
					return ;
				}
				_socket.close();
				_closing = false;
				__isOpen = false;
			}
			valmebex.WebSocketCloseCompleteArgs completeArgs = new valmebex.WebSocketCloseCompleteArgs();
			completeArgs.setStatusCode(closeArgs.getStatusCode());
			completeArgs.setReason(closeArgs.getReason());
			raiseCloseComplete(closeArgs, completeArgs);
		}
	}
	public override bool getIsOpen() {
		return __isOpen;
	}
	/// <summary>
	/// Builds one complete client frame: a header byte with FIN set plus the opcode, a masked
	/// length field, a random 4-byte mask and the masked payload. It then writes the frame, or
	/// queues it when the socket is not ready or another send is in flight. Nothing happens when
	/// the socket is not open.
	/// </summary>
	private void send(WebSocketSendArgs sendArgs, WebSocketFrameType frameType) {
		if (getIsOpen()) {
			valmebex.ByteCollection requestBytes = new valmebex.ByteCollection();
			if (frameType == valmebex.WebSocketFrameType.Continuation) {
				requestBytes.add((byte)(byte)0x80);
			}
			else if (frameType == valmebex.WebSocketFrameType.Text) {
				requestBytes.add((byte)(byte)0x81);
			}
			else if (frameType == valmebex.WebSocketFrameType.Binary) {
				requestBytes.add((byte)(byte)0x82);
			}
			else if (frameType == valmebex.WebSocketFrameType.Close) {
				requestBytes.add((byte)(byte)0x88);
			}
			else if (frameType == valmebex.WebSocketFrameType.Ping) {
				requestBytes.add((byte)(byte)0x89);
			}
			else if (frameType == valmebex.WebSocketFrameType.Pong) {
				requestBytes.add((byte)(byte)0x8A);
			}
			// A null payload is sent as a masked frame of length zero, which is still followed by
			// a mask.
			if (sendArgs.getBinaryMessage() == null) {
				requestBytes.add((byte)(byte)0x80);
			}
			else if (ArrayExtensions.getLength(sendArgs.getBinaryMessage()) < 126) {
				byte length = (byte)ArrayExtensions.getLength(sendArgs.getBinaryMessage());
				requestBytes.add((byte)(0x80 | (byte)length));
			}
			else if (ArrayExtensions.getLength(sendArgs.getBinaryMessage()) <= 65535) {
				requestBytes.add((byte)(byte)0xFE);
				byte[] length = valmebex.BitAssistant.getShortBytesFromIntegerNetwork(ArrayExtensions.getLength(sendArgs.getBinaryMessage()));
				requestBytes.addRange(length);
			}
			else {
				requestBytes.add((byte)(byte)0xFF);
				byte[] length = valmebex.BitAssistant.getLongBytesNetwork(ArrayExtensions.getLength(sendArgs.getBinaryMessage()));
				requestBytes.addRange(length);
			}
			// The mask is taken from the SecureRandom created in the constructor; on little-endian
			// platforms the generated bytes are reversed before use.
			byte[] mask = new byte[4];
			java.util.Random random = _sendingRandomizer;
			valmebex.RandomExtensions.nextBytes(random, mask);
			if (valmebex.BitAssistant.isLittleEndian()) {
				valmebex.BitAssistant.reverse(mask);
			}
			requestBytes.addRange(mask);
			// Masking XORs the caller's byte array in place, so after this call sendArgs holds
			// masked bytes rather than the original message.
			if (sendArgs.getBinaryMessage() != null) {
				for (int i = 0; i < ArrayExtensions.getLength(sendArgs.getBinaryMessage()); i++) {
					uint maskIndex = (uint)(i % 4);
					byte[] message = sendArgs.getBinaryMessage();
					int index = i;
					message[index] = (byte)(message[index] ^ mask[maskIndex]);
				}
				requestBytes.addRange(sendArgs.getBinaryMessage());
			}
			// The frame is built outside the lock, but the decision to queue it or send it, and
			// the setting of _sending, happen inside the lock so that two sends cannot both see
			// the socket as idle.
			lock (_stateLock) {
				if (!getIsOpen() || _opening || _closing) {
					WebSocketSendState nextState = new WebSocketSendState();
					nextState.setSendArgs(sendArgs);
					nextState.setRequestBytes(requestBytes.toArray());
					_sendQueue.add((object)nextState);
					return ;
				}
				if (_sending) {
					WebSocketSendState nextState = new WebSocketSendState();
					nextState.setSendArgs(sendArgs);
					nextState.setRequestBytes(requestBytes.toArray());
					_sendQueue.add((object)nextState);
					return ;
				}
				_sending = true;
			}
			sendNow(sendArgs, requestBytes.toArray());
		}
	}
	/// <summary>
	/// The close-complete event goes to the handler on the close args, not on the open args, and is
	/// skipped when that handler is absent.
	/// </summary>
	private void raiseCloseComplete(valmebex.WebSocketCloseArgs closeArgs, valmebex.WebSocketCloseCompleteArgs args) {
		if (closeArgs != null && closeArgs.getOnComplete() != null) {
			args.setCloseArgs(closeArgs);
			closeArgs.getOnComplete().invoke(args);
		}
	}
	/// <summary>
	/// The public close always sends status Normal with no reason, whatever the caller set on
	/// closeArgs.
	/// </summary>
	public override void close(WebSocketCloseArgs closeArgs) {
		closeArgs.setStatusCode(WebSocketStatusCode.Normal);
		closeArgs.setReason((string)null);
		close(closeArgs, true);
	}
	private void raiseStreamFailure(valmebex.WebSocketOpenArgs openArgs, valmebex.WebSocketStreamFailureArgs args) {
		if (openArgs != null && openArgs.getOnStreamFailure() != null) {
			args.setOpenArgs(openArgs);
			openArgs.getOnStreamFailure().invoke(args);
		}
	}
	private void raiseOpenFailure(valmebex.WebSocketOpenArgs openArgs, valmebex.WebSocketOpenFailureArgs args) {
		if (openArgs != null && openArgs.getOnFailure() != null) {
			args.setOpenArgs(openArgs);
			openArgs.getOnFailure().invoke(args);
		}
	}
	/// <summary>
	/// Builds and sends the HTTP upgrade request. The mock request given to OnRequestCreated
	/// carries an http or https form of the URI and the caller's headers plus
	/// Sec-WebSocket-Protocol. Only the mock's headers reach the wire, because the request line and
	/// Host come from _requestUri.
	/// </summary>
	private void handshakeSend() {
		string resource = valmebex.StringExtensions.concat(valmebex.UriExtensions.getAbsolutePath(_requestUri), valmebex.UriExtensions.getQuery(_requestUri));
		string serverHost = valmebex.UriExtensions.getDnsSafeHost(_requestUri);
		// Only port 80 is left out of the Host header; for a wss URL on the default port the
		// header reads "host:443".
		if (getServerPort() != 80) {
			serverHost = serverHost + $":{getServerPort()}";
		}
		valmebex.WebSocketMockRequest requestMock = new valmebex.WebSocketMockRequest();
		requestMock.setRequestUri(new java.net.URI(_requestUri.toString().Replace("ws://", "http://").Replace("wss://", "https://")));
		requestMock.setMethod("GET");
		if (_openArgs.getHeaders() != null) {
			java.util.Iterator _it = HashMapExtensions.getAllKeys(_openArgs.getHeaders()).iterator();
			while (_it.hasNext()) {
				string header = (string)_it.next();
				HashMapExtensions.getItem(requestMock.getHeaders()).put(header, HashMapExtensions.getItem(_openArgs.getHeaders()).get(header));
			}
		}
		if (!valmebex.StringExtensions.isNullOrEmpty(getProtocol())) {
			HashMapExtensions.getItem(requestMock.getHeaders()).put("Sec-WebSocket-Protocol", getProtocol());
		}
		if (_openArgs.getOnRequestCreated() != null) {
			valmebex.HttpRequestCreatedArgs undefinedArgs = new valmebex.HttpRequestCreatedArgs();
			undefinedArgs.setRequest(requestMock);
			undefinedArgs.setSender(_openArgs.getSender());
			_openArgs.getOnRequestCreated().invoke(undefinedArgs);
		}
		java.lang.StringBuilder requestHeaders = new java.lang.StringBuilder();
		java.util.Iterator headerIterator = HashMapExtensions.getAllKeys(requestMock.getHeaders()).iterator();
		while (headerIterator.hasNext()) {
			string header = (string)headerIterator.next();
			requestHeaders.append(valmebex.StringExtensions.format("{0}: {1}\r\n", header, HashMapExtensions.getItem(requestMock.getHeaders()).get(header)));
		}
		// The fixed headers come first and the mock headers follow; the trailing blank line ends
		// the request.
		string request = "GET " + resource + " HTTP/1.1\r\n" + "Host: " + serverHost + "\r\n" + "Upgrade: websocket\r\n" + "Connection: Upgrade\r\n" + "Sec-WebSocket-Key: " + _secWebSocketKey + "\r\n" + "Sec-WebSocket-Version: 13\r\n" + $"{requestHeaders.toString()}" + "\r\n";
		byte[] requestBytes = valmebex.Encoding.getUTF8().getBytes(request);
		valmebex.TcpSendArgs sendArgs = new valmebex.TcpSendArgs(requestBytes, (object)null, _openArgs.getHandshakeTimeout());
		sendArgs.setOnSuccess(new HandshakeSendSuccessCallback(this, this));
		sendArgs.setOnFailure(new HandshakeSendFailureCallback(this, this));
		_socket.sendAsync(sendArgs);
	}
	public override bool getSecure() {
		return __secure;
	}
	/// <summary>
	/// The URI reports a port of -1 when none is given, so the default is chosen from the scheme:
	/// 443 for wss and 80 for anything else.
	/// </summary>
	private int getServerPort() {
		int port = _requestUri.getPort();
		if (port <= 0) {
			port = !valmebex.Global.equals(_requestUri.getScheme(), "wss") ? 80 : 443;
		}
		return port;
	}
	/// <summary>
	/// Returns the start of the first match of pattern in data, or -1. A matched byte advances
	/// matchIndex and any other byte resets it to 0. Example with pattern "\r\n\r\n" and data
	/// "ab\r\n\r\nx": the match starts at i=2, reaches the last pattern byte at i=5 and returns 2.
	/// </summary>
	private int indexOf(byte[] pattern, byte[] data) {
		int index = -1;
		int i = 0;
		int matchIndex = 0;
		for (i = 0; i < ArrayExtensions.getLength(data); i++) {
			if ((sbyte)data[i] == (sbyte)pattern[matchIndex]) {
				if (matchIndex == 0) {
					index = i;
				}
				if (matchIndex == ArrayExtensions.getLength(pattern) - 1) {
					return index;
				}
				matchIndex++;
			}
			else {
				matchIndex = 0;
			}
		}
		return -1;
	}
	/// <summary>
	/// The status line must match "HTTP/1.1 101 Switching Protocols" exactly. Upgrade, Connection
	/// and Sec-WebSocket-Accept must be present under these exact names, since the map lookups are
	/// case-sensitive, and their values are then compared ignoring case.
	/// </summary>
	private bool handshakeResponseIsValid(string responseLine1, java.util.HashMap responseHeaders) {
		if (!valmebex.Global.equals(responseLine1, "HTTP/1.1 101 Switching Protocols")) {
			return false;
		}
		string upgrade = (string)HashMapExtensions.getItem(responseHeaders).get("Upgrade");
		string connection = (string)HashMapExtensions.getItem(responseHeaders).get("Connection");
		string accept = (string)HashMapExtensions.getItem(responseHeaders).get("Sec-WebSocket-Accept");
		string protocol = (string)HashMapExtensions.getItem(responseHeaders).get("Sec-WebSocket-Protocol");
		if (upgrade == null || connection == null || accept == null) {
			return false;
		}
		if (!valmebex.Global.equals(valmebex.StringExtensions.toLower(upgrade), "websocket") || !valmebex.Global.equals(valmebex.StringExtensions.toLower(connection), "upgrade") || !valmebex.Global.equals(valmebex.StringExtensions.toLower(accept), valmebex.StringExtensions.toLower(_secWebSocketAccept))) {
			return false;
		}
		// A protocol mismatch fails only when both the server and this client name a protocol; if
		// either side gives none, any value is accepted.
		if (protocol != null && getProtocol() != null && !valmebex.Global.equals(valmebex.StringExtensions.toLower(protocol), valmebex.StringExtensions.toLower(getProtocol()))) {
			return false;
		}
		return true;
	}
	private void raiseOpenSuccess(valmebex.WebSocketOpenArgs openArgs, valmebex.WebSocketOpenSuccessArgs args) {
		if (openArgs != null && openArgs.getOnSuccess() != null) {
			args.setOpenArgs(openArgs);
			openArgs.getOnSuccess().invoke(args);
		}
	}
	/// <summary>
	/// Writes one frame to TCP under the timeout of its own send args; completion continues in
	/// sendNowSuccess or sendNowFailure.
	/// </summary>
	private void sendNow(WebSocketSendArgs sendArgs, byte[] requestBytes) {
		valmebex.TcpSendArgs sendArgsTcp = new valmebex.TcpSendArgs(requestBytes, (object)null, sendArgs.getTimeout());
		sendArgsTcp.setOnSuccess(new SendNowSuccessCallback(this, this));
		sendArgsTcp.setOnFailure(new SendNowFailureCallback(this, this));
		_socket.sendAsync(sendArgsTcp);
	}
	/// <summary>
	/// Each receive covers one chunk under the stream timeout; listenSuccess posts the next one,
	/// which keeps the loop running.
	/// </summary>
	private void listen() {
		valmebex.TcpReceiveArgs listenArgs = new valmebex.TcpReceiveArgs((object)null, _openArgs.getStreamTimeout());
		listenArgs.setOnSuccess(new ListenSuccessCallback(this, this));
		listenArgs.setOnFailure(new ListenFailureCallback(this, this));
		_socket.receiveAsync(listenArgs);
	}
	private void handshakeReceive() {
		valmebex.TcpReceiveArgs handshakeArgs = new valmebex.TcpReceiveArgs((object)null, _openArgs.getHandshakeTimeout());
		handshakeArgs.setOnSuccess(new HandshakeReceiveSuccessCallback(this, this));
		handshakeArgs.setOnFailure(new HandshakeReceiveFailureCallback(this, this));
		_socket.receiveAsync(handshakeArgs);
	}
	public virtual string getProtocol() {
		return _protocol;
	}
	/// <summary>
	/// Stores the exception for closeComplete, and uses its message as the close reason, before
	/// closing with the given status.
	/// </summary>
	private void closeWithException(java.lang.Exception ex, valmebex.WebSocketStatusCode statusCode, bool initiateClose) {
		_exception = ex;
		valmebex.WebSocketCloseArgs closeArgs = new valmebex.WebSocketCloseArgs();
		closeArgs.setStatusCode(statusCode);
		closeArgs.setReason(ex.getMessage());
		// The completion handler registered here is what later turns this close into a stream
		// failure report.
		closeArgs.setOnComplete(new CloseCompleteCallback(this, this));
		close(closeArgs, initiateClose);
	}
	/// <summary>
	/// Parses as many complete frames as _receiveBuffer holds and removes each one before handling
	/// it. It returns true when it needs more bytes and false on an error or Close frame, reporting
	/// status, exception and initiate flag through the holders.
	/// </summary>
	private bool processReceiveBuffer(valmebex.Holder statusCode, valmebex.Holder exception, valmebex.BooleanHolder initiateClose) {
		statusCode.setValue(valmebex.WebSocketStatusCode.Normal);
		exception.setValue((java.lang.Exception)null);
		initiateClose.setValue(true);
		while (true) {
			if (_receiveBuffer.getCount() < 2) {
				return true;
			}
			// The sbyte casts sign-extend, but every use below masks off the bits it needs, so the
			// results match the unsigned bytes.
			int b1 = (sbyte)_receiveBuffer.get(0);
			int b2 = (sbyte)_receiveBuffer.get(1);
			bool FIN = (b1 & 0x80) == 0x80;
			uint opcode = (uint)(sbyte)(b1 & 0x0F);
			valmebex.WebSocketFrameType frameType = getFrameType((byte)opcode);
			if (frameType == valmebex.WebSocketFrameType.Unknown) {
				statusCode.setValue(valmebex.WebSocketStatusCode.InvalidType);
				exception.setValue(new java.lang.Exception($"Invalid frame type received (opcode {java.lang.Byte.toString((byte)opcode)})."));
				return false;
			}
			// Frames from the server must not be masked, so the mask bit in the second byte is
			// treated as a protocol error.
			if ((b2 & 0x80) == 0x80) {
				statusCode.setValue(valmebex.WebSocketStatusCode.ProtocolError);
				exception.setValue(new java.lang.Exception("Masked frame received from server."));
				return false;
			}
			long length = (long)b2 & 0x7F;
			int index = 2;
			int lengthBytes = 0;
			// A 7-bit length of 126 means a 2-byte extended length follows and 127 means an 8-byte
			// one; example: header bytes 0x82 0x7E 0x01 0x00 describe a 256-byte binary frame
			// whose payload starts at index 4.
			if (length == 126) {
				lengthBytes = 2;
			}
			else if (length == 127) {
				lengthBytes = 8;
			}
			if (_receiveBuffer.getCount() < lengthBytes + 2) {
				return true;
			}
			if (lengthBytes > 0) {
				byte[] lengthBuffer = _receiveBuffer.getRange(2, lengthBytes);
				if (lengthBytes == 2) {
					length = valmebex.BitAssistant.toIntegerFromShortNetwork(lengthBuffer, 0);
				}
				else if (lengthBytes == 8) {
					length = valmebex.BitAssistant.toLongNetwork(lengthBuffer, 0);
				}
				index += lengthBytes;
			}
			// Payloads above int range are refused, because the length has to fit the int used for
			// the buffer range calls.
			if (length > 2147483647L) {
				statusCode.setValue(valmebex.WebSocketStatusCode.MessageTooLarge);
				exception.setValue(new java.lang.Exception($"Maximum payload size of 2GB was exceeded (actual {java.lang.Long.toString(length)} bytes)."));
				return false;
			}
			int messageLength = (int)length;
			// A frame whose payload has not fully arrived stays in the buffer untouched and is
			// parsed again after the next receive.
			if (_receiveBuffer.getCount() < index + messageLength) {
				return true;
			}
			byte[] payloadData = _receiveBuffer.getRange(index, messageLength);
			_receiveBuffer.removeRange(0, index + messageLength);
			if (!processReceiveFrame(payloadData, FIN, frameType, statusCode, exception, initiateClose)) {
				return false;
			}
		}
	}
	/// <summary>
	/// Maps the low four bits of the first frame byte to a frame type; any opcode other than 0, 1,
	/// 2, 8, 9 or 10 gives Unknown, which the caller rejects.
	/// </summary>
	private valmebex.WebSocketFrameType getFrameType(byte opcode) {
		if (opcode == 0) {
			return valmebex.WebSocketFrameType.Continuation;
		}
		if (opcode == 1) {
			return valmebex.WebSocketFrameType.Text;
		}
		if (opcode == 2) {
			return valmebex.WebSocketFrameType.Binary;
		}
		if (opcode == 8) {
			return valmebex.WebSocketFrameType.Close;
		}
		if (opcode == 9) {
			return valmebex.WebSocketFrameType.Ping;
		}
		if (opcode == 10) {
			return valmebex.WebSocketFrameType.Pong;
		}
		return valmebex.WebSocketFrameType.Unknown;
	}
	/// <summary>
	/// Handles one parsed frame: it joins fragments, answers Ping with Pong, raises receive events
	/// for text and binary messages, and returns false for a Close frame or invalid UTF-8 text.
	/// Pong frames fall through and are ignored.
	/// </summary>
	private bool processReceiveFrame(byte[] payloadData, bool finalFlag, valmebex.WebSocketFrameType frameType, valmebex.Holder statusCode, valmebex.Holder exception, valmebex.BooleanHolder initiateClose) {
		statusCode.setValue(valmebex.WebSocketStatusCode.Normal);
		exception.setValue((java.lang.Exception)null);
		initiateClose.setValue(true);
		// A non-final frame that is not a Continuation starts a new fragment buffer and records
		// its type; a non-final Continuation appends to that buffer.
		if (!finalFlag) {
			if (!valmebex.Global.equals(frameType, valmebex.WebSocketFrameType.Continuation)) {
				_fragmentedMessageBytes = new valmebex.ByteCollection(payloadData);
				_fragmentedMessageType = frameType;
			}
			else {
				_fragmentedMessageBytes.addRange(payloadData);
			}
			return true;
		}
		byte[] messageBytes = null;
		valmebex.WebSocketFrameType messageType = valmebex.WebSocketFrameType.Unknown;
		if (valmebex.Global.equals(frameType, valmebex.WebSocketFrameType.Continuation)) {
			_fragmentedMessageBytes.addRange(payloadData);
			messageBytes = _fragmentedMessageBytes.toArray();
			messageType = _fragmentedMessageType;
		}
		else {
			messageBytes = payloadData;
			messageType = frameType;
		}
		// The Close and Ping checks use the frame's own type, while the Text and Binary checks use
		// messageType, so a final Continuation is delivered as the type of its first fragment.
		if (valmebex.Global.equals(frameType, valmebex.WebSocketFrameType.Close)) {
			lock (_stateLock) {
				_sendQueue.clear();
				// If this side has not already sent a Close, the received payload is echoed back
				// as the reply; errors from that send are swallowed so that closing can go on.
				if (!_closing) {
					try {
						valmebex.WebSocketSendArgs sendArgs = new valmebex.WebSocketSendArgs();
						sendArgs.setBinaryMessage(messageBytes);
						send(sendArgs, valmebex.WebSocketFrameType.Close);
					}
					catch (java.lang.Exception) {
					}
				}
				_closing = true;
			}
			statusCode.setValue(valmebex.WebSocketStatusCode.Unset);
			// A status code is read only when at least 2 payload bytes exist, and a value unknown
			// to WebSocketStatusCode becomes Unset; any bytes after the code are decoded as a
			// UTF-8 reason.
			if (ArrayExtensions.getLength(messageBytes) >= 2) {
				int code = valmebex.BitAssistant.toShortNetwork(messageBytes, 0);
				try {
					statusCode.setValue(valmebex.WebSocketStatusCode.getByAssignedValue(code));
				}
				catch (java.lang.Exception) {
					statusCode.setValue(valmebex.WebSocketStatusCode.Unset);
				}
			}
			string reason = (string)null;
			if (ArrayExtensions.getLength(messageBytes) > 2) {
				try {
					reason = valmebex.Encoding.getUTF8().getString(messageBytes, 2, ArrayExtensions.getLength(messageBytes) - 2);
				}
				catch (java.lang.Exception) {
					reason = "Reason was given, but not in UTF-8 format.";
				}
			}
			exception.setValue(new java.lang.Exception($"Connection closed ({reason})."));
			// initiateClose is false because the peer started the close, so the caller only closes
			// the socket and raises the completion events.
			initiateClose.setValue(false);
			return false;
		}
		else if (valmebex.Global.equals(messageType, valmebex.WebSocketFrameType.Text)) {
			string messageString;
			try {
				messageString = valmebex.Encoding.getUTF8().getString(messageBytes, 0, ArrayExtensions.getLength(messageBytes));
			}
			catch (java.lang.Exception) {
				statusCode.setValue(valmebex.WebSocketStatusCode.InvalidData);
				exception.setValue(new java.lang.Exception("Message of type text was not in UTF-8 format."));
				return false;
			}
			valmebex.WebSocketReceiveArgs receiveArgs = new valmebex.WebSocketReceiveArgs();
			receiveArgs.setTextMessage(messageString);
			raiseReceive(_openArgs, receiveArgs);
		}
		else if (valmebex.Global.equals(messageType, valmebex.WebSocketFrameType.Binary)) {
			valmebex.WebSocketReceiveArgs receiveArgs = new valmebex.WebSocketReceiveArgs();
			receiveArgs.setBinaryMessage(messageBytes);
			raiseReceive(_openArgs, receiveArgs);
		}
		else if (valmebex.Global.equals(frameType, valmebex.WebSocketFrameType.Ping)) {
			// A Ping is answered with a Pong carrying the same payload; failures are ignored so
			// that the receive loop keeps running.
			try {
				valmebex.WebSocketSendArgs sendArgs = new valmebex.WebSocketSendArgs();
				sendArgs.setBinaryMessage(messageBytes);
				send(sendArgs, valmebex.WebSocketFrameType.Pong);
			}
			catch (java.lang.Exception) {
			}
		}
		return true;
	}
	/// <summary>
	/// The receive event is skipped when there are no open args or no OnReceive handler.
	/// </summary>
	private void raiseReceive(valmebex.WebSocketOpenArgs openArgs, valmebex.WebSocketReceiveArgs args) {
		if (openArgs != null && openArgs.getOnReceive() != null) {
			args.setOpenArgs(openArgs);
			openArgs.getOnReceive().invoke(args);
		}
	}
	/// <summary>
	/// Sets up the lock, the random source used for masks and the handshake values; an unparsable
	/// URL is rethrown as an invalid-URL exception.
	/// </summary>
	public WebSocket(string requestUrl, string protocol) {
		_opening = false;
		_closing = false;
		_sending = false;
		_stateLock = new java.lang.Object();
		_handshakeEndOfResponse = valmebex.Encoding.getUTF8().getBytes("\r\n\r\n");
		_sendingRandomizer = new java.security.SecureRandom();
		try {
			_requestUri = new java.net.URI(requestUrl);
		}
		catch (java.lang.Exception ex) {
			throw new java.lang.Exception("Invalid WebSocket request URL.", ex);
		}
		setProtocol(protocol);
		// The key is the base64 of a new GUID's bytes; the expected accept value is computed up
		// front as the base64 SHA-1 of the key joined with the fixed GUID string, the standard
		// WebSocket accept rule.
		_secWebSocketKey = valmebex.Crypto.base64Encode(valmebex.Guid.newGuid().toByteArray());
		_secWebSocketAccept = valmebex.Crypto.base64Encode(valmebex.Crypto.sha1Hash(_secWebSocketKey + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11"));
	}
	private void setProtocol(string value) {
		_protocol = value;
	}
	/// <summary>
	/// This overload logs a close error instead of throwing it.
	/// </summary>
	public override void close() {
		try {
			close(new valmebex.WebSocketCloseArgs());
		}
		catch (java.lang.Exception ex) {
			Log.error("Could not close WebSocket.", ex);
		}
	}
	/// <summary>
	/// Adds up the byte lengths of queued frames, including headers and masks; a frame that is
	/// already being written is not counted.
	/// </summary>
	public override int getBufferedAmount() {
		lock (_stateLock) {
			int totalLength = 0;
			java.util.Iterator _it = _sendQueue.iterator();
			while (_it.hasNext()) {
				WebSocketSendState sendState = (WebSocketSendState)_it.next();
				totalLength += ArrayExtensions.getLength(sendState.getRequestBytes());
			}
			return totalLength;
		}
	}
	public static bool getExists() {
		return true;
	}
	/// <summary>
	/// Opening is refused, through an open failure event and not an exception, while the socket is
	/// open or an open is in progress; otherwise _opening is set under the lock and DNS resolution
	/// starts with openArgs as state.
	/// </summary>
	public override void open(valmebex.WebSocketOpenArgs openArgs) {
		lock (_stateLock) {
			if (getIsOpen()) {
				valmebex.WebSocketOpenFailureArgs failureArgs = new valmebex.WebSocketOpenFailureArgs();
				failureArgs.setException(new java.lang.Exception("Already open."));
				failureArgs.setStatusCode(valmebex.WebSocketStatusCode.Unset);
				raiseOpenFailure(openArgs, failureArgs);
				return ;
			}
			else if (_opening) {
				valmebex.WebSocketOpenFailureArgs failureArgs = new valmebex.WebSocketOpenFailureArgs();
				failureArgs.setException(new java.lang.Exception("Already opening."));
				failureArgs.setStatusCode(valmebex.WebSocketStatusCode.Unset);
				raiseOpenFailure(openArgs, failureArgs);
				return ;
			}
			_opening = true;
		}
		__secure = valmebex.Global.equals(_requestUri.getScheme(), "wss");
		valmebex.Dns.resolve(valmebex.UriExtensions.getDnsSafeHost(_requestUri), new DnsResolveCallback(this, this), openArgs);
	}
	/// <summary>
	/// At least one of text and binary must be set; when both are set the binary message is sent. A
	/// text message is stored back into sendArgs as its UTF-8 bytes before framing.
	/// </summary>
	public override void send(WebSocketSendArgs sendArgs) {
		if (sendArgs.getTextMessage() == null && sendArgs.getBinaryMessage() == null) {
			throw new java.lang.Exception("textMessage and binaryMessage cannot both be null.");
		}
		if (sendArgs.getBinaryMessage() == null) {
			sendArgs.setBinaryMessage(valmebex.Encoding.getUTF8().getBytes(sendArgs.getTextMessage()));
			send(sendArgs, valmebex.WebSocketFrameType.Text);
		}
		else {
			send(sendArgs, valmebex.WebSocketFrameType.Binary);
		}
	}
	public WebSocket(string requestUrl) : this(requestUrl, (string)null) {
	}
	/// <summary>
	/// These static methods expose the private callback targets so that the callback objects can
	/// reach them with the instance they were given.
	/// </summary>
	internal static void invokeConnectSuccess(WebSocket webSocket, TcpConnectSuccessArgs e) {
		webSocket.connectSuccess(e);
	}
	internal static void invokeConnectFailure(WebSocket webSocket, TcpConnectFailureArgs e) {
		webSocket.connectFailure(e);
	}
	internal static void invokeHandshakeReceiveSuccess(WebSocket webSocket, TcpReceiveSuccessArgs e) {
		webSocket.handshakeReceiveSuccess(e);
	}
	internal static void invokeHandshakeReceiveFailure(WebSocket webSocket, TcpReceiveFailureArgs e) {
		webSocket.handshakeReceiveFailure(e);
	}
	internal static void invokeHandshakeSendSuccess(WebSocket webSocket, TcpSendSuccessArgs e) {
		webSocket.handshakeSendSuccess(e);
	}
	internal static void invokeHandshakeSendFailure(WebSocket webSocket, TcpSendFailureArgs e) {
		webSocket.handshakeSendFailure(e);
	}
	internal static void invokeListenSuccess(WebSocket webSocket, TcpReceiveSuccessArgs e) {
		webSocket.listenSuccess(e);
	}
	internal static void invokeListenFailure(WebSocket webSocket, TcpReceiveFailureArgs e) {
		webSocket.listenFailure(e);
	}
	internal static void invokeDnsResolveCallback(WebSocket webSocket, string[] ipAddresses, object state) {
		webSocket.dnsResolveCallback(ipAddresses, state);
	}
	internal static void invokeSendNowSuccess(WebSocket webSocket, TcpSendSuccessArgs e) {
		webSocket.sendNowSuccess(e);
	}
	internal static void invokeSendNowFailure(WebSocket webSocket, TcpSendFailureArgs e) {
		webSocket.sendNowFailure(e);
	}
}

}
