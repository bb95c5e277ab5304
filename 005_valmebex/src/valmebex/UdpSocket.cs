/*
 * Wraps a Java DatagramSocket in a callback-driven UDP endpoint. The constructor creates an
 * unbound socket and tunes its buffer sizes, and bind must run before sending or receiving can
 * reach a fixed local address. receiveAsync and sendAsync each queue one task on their own
 * single-thread executor, so receives run one at a time and sends run one at a time, but a receive
 * and a send can overlap. Each task reports its outcome through the raise helpers, which wrap the
 * request in a matching args object and invoke the caller's success or failure callback, then the
 * complete callback. close stops both executors and closes the socket once.
 */
using System;
using java.net;
using java.lang;
using java.util.concurrent;
using java.util;

namespace valmebex {
	public class UdpSocket : java.lang.Object {
		/// <summary>
		/// A pool of one thread runs receives one after another, which lets every receive reuse the
		/// single receiveBuffer.
		/// </summary>
		private ExecutorService execIn = Executors.newFixedThreadPool(1);
		/// <summary>
		/// Sends get their own single thread, so a pending receive never delays a send.
		/// </summary>
		private ExecutorService execOut = Executors.newFixedThreadPool(1);


		private bool isClosed = false;
		/// <summary>
		/// Guards the check-and-set of isClosed in close.
		/// </summary>
		private object isClosedLock = new java.lang.Object();
		private DatagramSocket socket = null;
		/// <summary>
		/// One 65535-byte buffer, the largest UDP payload size, shared by every receive and copied
		/// out after each datagram.
		/// </summary>
		private byte[] receiveBuffer;

		/// <summary>
		/// Only stored and returned here.
		/// </summary>
		private int maxQueuedPackets = 0;
		private bool _ipv6 = false;

		public UdpSocket(bool ipv6)
			: base() {
			this._ipv6 = ipv6;
			try {
				// A null address yields a socket that is not yet bound, which leaves binding to
				// bind.
				socket = new DatagramSocket((SocketAddress)null);

				// Short-circuit evaluation tries each size only if the larger one failed, so the
				// first accepted size wins: if 65536 throws and 32768 succeeds, 16384 and 8192 are
				// never tried.
				if (!setReceiveBufferSize(65536) && !setReceiveBufferSize(32768) && !setReceiveBufferSize(16384) && !setReceiveBufferSize(8192)) {
					Log.debug("Could not set socket receive buffer size.");
				}
				// Logs the size the socket actually reports, which the operating system may have
				// changed from the requested value.
				Log.debug(java.lang.String.format(Locale.getDefault(), "Socket receive buffer size is %d.", java.lang.Integer.valueOf(socket.getReceiveBufferSize())));

				if (!setSendBufferSize(65536) && !setSendBufferSize(32768) && !setSendBufferSize(16384) && !setSendBufferSize(8192)) {
					Log.debug("Could not set socket send buffer size.");
				}
				Log.debug(java.lang.String.format(Locale.getDefault(), "Socket send buffer size is %d.", java.lang.Integer.valueOf(socket.getSendBufferSize())));

			}
			catch (System.Exception) {
			}

			receiveBuffer = new byte[65535];
		}

		public virtual string getLocalIPAddress() {
			return socket.getLocalAddress().getHostAddress();
		}

		/// <summary>
		/// Used when building error messages, so a missing local address prints as null in the
		/// message instead of failing the report.
		/// </summary>
		private string getLocalIPAddressOrNull() {
			InetAddress address = socket.getLocalAddress();
			return address == null ? null : address.getHostAddress();
		}

		public virtual int getLocalPort() {
			return socket.getLocalPort();
		}

		public virtual bool getIsClosed() {
			return isClosed;
		}

		public virtual bool getIPv6() {
			return _ipv6;
		}

		
		public virtual void setMaxQueuedPackets(int maxQueuedPackets) {
			this.maxQueuedPackets = maxQueuedPackets;
		}

		public virtual int getMaxQueuedPackets() {
			return maxQueuedPackets;
		}


		/// <summary>
		/// Passes this instance both as owner and as source of the args.
		/// </summary>
		private void raiseSendFailure(UdpSendArgs sendArgs, java.lang.Exception exception) {
			UdpSocket socket = this;
			if (sendArgs.getOnFailure() != null) {
				sendArgs.getOnFailure().invoke(new SendFailureArgs(this, sendArgs, socket, exception));
			}
		}

		/// <summary>
		/// Copies the request's state, buffer, destination and dynamic properties onto the failure
		/// args, so a callback sees what was being sent along with the error.
		/// </summary>
		internal class SendFailureArgs : UdpSendFailureArgs {
			internal UdpSendArgs args;
			internal UdpSocket source;
			internal java.lang.Exception error;
			internal UdpSocket owner;
			internal SendFailureArgs(valmebex.UdpSocket owner, UdpSendArgs args, UdpSocket source, java.lang.Exception error) {
				this.owner = owner; this.args = args; this.source = source; this.error = error;
				setDynamicProperties(args.getDynamicProperties()); setSocket(source); setState(args.getState()); setBuffer(args.getBuffer()); setIPAddress(args.getIPAddress()); setPort(args.getPort()); setException(error);
			}
		}

		private void raiseSendComplete(UdpSendArgs sendArgs) {
			UdpSocket socket = this;
			if (sendArgs.getOnComplete() != null) {
				sendArgs.getOnComplete().invoke(new SendCompleteArgs(this, sendArgs, socket));
			}
		}

		/// <summary>
		/// Carries the same request fields as the failure args but no exception; it is raised after
		/// both success and failure.
		/// </summary>
		internal class SendCompleteArgs : UdpSendCompleteArgs {
			internal UdpSendArgs args;
			internal UdpSocket source;
			internal UdpSocket owner;
			internal SendCompleteArgs(valmebex.UdpSocket owner, UdpSendArgs args, UdpSocket source) {
				this.owner = owner;
				this.args = args;
				this.source = source;
				setDynamicProperties(args.getDynamicProperties()); setSocket(source);
				setState(args.getState()); setBuffer(args.getBuffer());
				setIPAddress(args.getIPAddress()); setPort(args.getPort());
			}
		}

		private void raiseSendSuccess(UdpSendArgs sendArgs) {
			UdpSocket socket = this;
			if (sendArgs.getOnSuccess() != null) {
				sendArgs.getOnSuccess().invoke(new SendSuccessArgs(this, sendArgs, socket));
			}
		}


		internal class SendSuccessArgs : UdpSendSuccessArgs {
			internal UdpSendArgs args;
			internal UdpSocket source;
			internal UdpSocket owner;
			internal SendSuccessArgs(valmebex.UdpSocket owner, UdpSendArgs args, UdpSocket source) {
				this.owner = owner;
				this.args = args;
				this.source = source;
				setDynamicProperties(args.getDynamicProperties()); setSocket(source);
				setState(args.getState()); setBuffer(args.getBuffer());
				setIPAddress(args.getIPAddress()); setPort(args.getPort());
			}
		}

		/// <summary>
		/// Receive args mirror the send args but carry no destination, since a receive has none
		/// until a datagram arrives.
		/// </summary>
		private void raiseReceiveFailure(UdpReceiveArgs receiveArgs, java.lang.Exception exception) {
			UdpSocket socket = this;
			if (receiveArgs.getOnFailure() != null) {
				receiveArgs.getOnFailure().invoke(new ReceiveFailureArgs(this, receiveArgs, socket, exception));
			}
		}

		internal class ReceiveFailureArgs : UdpReceiveFailureArgs {
			internal UdpReceiveArgs args;
			internal UdpSocket source;
			internal java.lang.Exception error;
			internal UdpSocket owner;
			internal ReceiveFailureArgs(valmebex.UdpSocket owner, UdpReceiveArgs args, UdpSocket source, java.lang.Exception error) {
				this.owner = owner;
				this.args = args;
				this.source = source;
				this.error = error;
				setDynamicProperties(args.getDynamicProperties()); setSocket(source); setState(args.getState()); setException(error);
			}
		}

		private void raiseReceiveComplete(UdpReceiveArgs receiveArgs) {
			UdpSocket socket = this;
			if (receiveArgs.getOnComplete() != null) {
				receiveArgs.getOnComplete().invoke(new ReceiveCompleteArgs(this, receiveArgs, socket));
			}
		}

		internal class ReceiveCompleteArgs : UdpReceiveCompleteArgs {
			internal UdpReceiveArgs args;
			internal UdpSocket source;
			internal UdpSocket owner;
			internal ReceiveCompleteArgs(valmebex.UdpSocket owner, UdpReceiveArgs args, UdpSocket source) {
				this.owner = owner; this.args = args; this.source = source;
				setDynamicProperties(args.getDynamicProperties()); setSocket(source); setState(args.getState());
			}
		}

		/// <summary>
		/// The buffer is a fresh copy sized to the datagram, and the sender's address and port come
		/// from the packet.
		/// </summary>
		private void raiseReceiveSuccess(UdpReceiveArgs receiveArgs, byte[] buffer, string remoteIPAddress, int remotePort) {
			UdpSocket socket = this;
			if (receiveArgs.getOnSuccess() != null) {
				receiveArgs.getOnSuccess().invoke(new ReceiveSuccessArgs(this, receiveArgs, socket, buffer, remoteIPAddress, remotePort));
			}
		}

		internal class ReceiveSuccessArgs : UdpReceiveSuccessArgs {
			internal UdpReceiveArgs args;
			internal UdpSocket source;
			internal byte[] data;
			internal string remoteIPAddress;
			internal int remotePort;
			internal UdpSocket owner;
			internal ReceiveSuccessArgs(valmebex.UdpSocket owner, UdpReceiveArgs args, UdpSocket source, byte[] data, string remoteIPAddress, int remotePort) {
				this.owner = owner;
				this.args = args;
				this.source = source;
				this.data = data;
				this.remoteIPAddress = remoteIPAddress;
				this.remotePort = remotePort;
				setDynamicProperties(args.getDynamicProperties()); setSocket(source); setState(args.getState()); setBuffer(data); setRemoteIPAddress(remoteIPAddress); setRemotePort(remotePort);
			}
		}

		/// <summary>
		/// Returns false on every path: the outcome is only reported through the callbacks, never
		/// completed synchronously, and the holder parameters are not read or written. If queuing
		/// the task throws, for example after close has shut the executor down, failure and
		/// complete are raised right away on the calling thread.
		/// </summary>
		public virtual bool receiveAsync(UdpReceiveArgs receiveArgs, Holder/*<UdpReceiveSuccessArgs>*/ receiveSuccessArgs, Holder/*<UdpReceiveFailureArgs>*/ receiveFailureArgs, Holder/*<UdpReceiveCompleteArgs>*/ receiveCompleteArgs) {

			try {
				execIn.submit(new ReceiveTask(this, receiveArgs));

			}
			catch (System.Exception mapped) {
				raiseReceiveFailure(receiveArgs, new java.lang.Exception(java.lang.String.format("Socket (%s:%d) receive failed.", getLocalIPAddressOrNull(), java.lang.Integer.valueOf(getLocalPort())), mapped));
				raiseReceiveComplete(receiveArgs);
			}

			return false;
		}

		internal class ReceiveTask : java.lang.Object, Runnable {

			public virtual void run() {
				try {
					// The packet spans the whole shared buffer, so any datagram up to 65535 bytes
					// fits.
					DatagramPacket packet = new DatagramPacket(owner.receiveBuffer, owner.receiveBuffer.Length);

					// Blocks this pool thread until a datagram arrives; closing the socket makes
					// it throw, which lands in the catch below.
					owner.socket.receive(packet);

					byte[] buffer = packet.getData();
					int offset = packet.getOffset();
					int len = packet.getLength();
					// Copies only the received bytes: a 1200-byte datagram gives a 1200-byte
					// array, taken from the packet's offset. The copy is required because the next
					// receive overwrites the shared buffer.
					byte[] ret = new byte[len];
					for (int i = 0; i < len; i++) {
						ret[i] = buffer[offset + i];
					}


					string remoteIP = packet.getAddress().getHostAddress();
					int remotePort = packet.getPort();

					// Success is raised before complete, so complete can treat the data as already
					// delivered.
					owner.raiseReceiveSuccess(receiveArgs, ret, remoteIP, remotePort);
					owner.raiseReceiveComplete(receiveArgs);
				}
				catch (System.Exception ex) {
					// The cause is wrapped with the local address and port; complete still
					// follows, so callers can rely on complete ending every receive.
					owner.raiseReceiveFailure(receiveArgs, new java.lang.Exception(java.lang.String.format("Socket (%s:%d) receive failed.", owner.getLocalIPAddressOrNull(), java.lang.Integer.valueOf(owner.getLocalPort())), ex));
					owner.raiseReceiveComplete(receiveArgs);
				}
			}

			internal ReceiveTask(UdpSocket owner, UdpReceiveArgs receiveArgs) { this.owner = owner; this.receiveArgs = receiveArgs; }
			internal UdpReceiveArgs receiveArgs;
			internal UdpSocket owner;
		}




		/// <summary>
		/// Each call queues a task on execOut, so sends leave in the order they were submitted.
		/// </summary>
		public virtual void sendAsync(UdpSendArgs sendArgs) {

			try {
				execOut.submit(new SendTask(this, sendArgs));

			}
			catch (System.Exception mapped) {
				raiseSendFailure(sendArgs, new java.lang.Exception(java.lang.String.format("Socket (%s:%d) send failed.", getLocalIPAddressOrNull(), java.lang.Integer.valueOf(getLocalPort())), mapped));
				raiseSendComplete(sendArgs);
			}
		}

		internal class SendTask : java.lang.Object, Runnable {

			public virtual void run() {
				try {
					// Runs the blocking send on the pool thread; any exception, including a failed
					// address lookup, goes to the failure path.
					owner.send(sendArgs.getBuffer(), sendArgs.getIPAddress(), (int)sendArgs.getPort());
					owner.raiseSendSuccess(sendArgs);
					owner.raiseSendComplete(sendArgs);
				}
				catch (System.Exception ex) {
					owner.raiseSendFailure(sendArgs, new java.lang.Exception(java.lang.String.format("Socket (%s:%d) send failed.", owner.getLocalIPAddressOrNull(), java.lang.Integer.valueOf(owner.getLocalPort())), ex));
					owner.raiseSendComplete(sendArgs);
				}
			}

			internal SendTask(UdpSocket owner, UdpSendArgs sendArgs) { this.owner = owner; this.sendArgs = sendArgs; }
			internal UdpSendArgs sendArgs;
			internal UdpSocket owner;
		}







		/// <summary>
		/// The flag is cleared first, so it reads true only after a bind failed for an address in
		/// use. That case returns normally and lets the caller try another port; any other
		/// BindException is rethrown.
		/// </summary>
		public virtual void bind(string ipAddress, int port, BooleanHolder addressInUse) {
			addressInUse.setValue(false);
			try {
				InetAddress address;
				if (getIPv6()) {
					// Name resolution here can throw, and only BindException is handled in this
					// method.
					address = InetAddress.getByName(ipAddress);
				}
				else {
					address = InetAddress.getByName(ipAddress);
				}
				socket.bind(new InetSocketAddress(address, port));
			}
			catch (BindException ex) {
				// Matches on the exception message text, because the in-use case has no separate
				// exception type here.
				if (ex.getMessage().Contains("in use")) {
					addressInUse.setValue(true);
				}
				else {
					throw;
				}
			}
		}

		/// <summary>
		/// Returns false instead of throwing, which lets the constructor chain fall back to smaller
		/// sizes.
		/// </summary>
		private bool setReceiveBufferSize(int size) {
			try {
				socket.setReceiveBufferSize(size);
				return true;
			}
			catch (System.Exception) {
				Log.debug(java.lang.String.format(Locale.getDefault(), "Could not set socket receive buffer size to %d.", java.lang.Integer.valueOf(size)));
			}
			return false;
		}

		private bool setSendBufferSize(int size) {
			try {
				socket.setSendBufferSize(size);
				return true;
			}
			catch (System.Exception) {
				Log.debug(java.lang.String.format(Locale.getDefault(), "Could not set socket send buffer size to %d.", java.lang.Integer.valueOf(size)));
			}
			return false;
		}

		/// <summary>
		/// Resolves the host on every call and sends the whole buffer as one datagram. The return
		/// value is the buffer length, not a count reported by the socket.
		/// </summary>
		public virtual int send(byte[] buffer, string ipAddress, int port) {
			InetAddress address;
			if (getIPv6()) {
				address = InetAddress.getByName(ipAddress);
			}
			else {
				address = InetAddress.getByName(ipAddress);
			}
			socket.send(new DatagramPacket(buffer, buffer.Length, new InetSocketAddress(address, port)));
			return buffer.Length;
		}

		public virtual void close() {
			// Only the first call gets past this lock; later calls return without touching the
			// executors or socket.
			lock(isClosedLock) {
				if (isClosed) {
					return;
				}
				else {
					isClosed = true;
				}
			}

			// Interrupts and drops queued tasks; a receive blocked in the socket is ended by the
			// socket close that follows.
			execIn.shutdownNow();
			execOut.shutdownNow();
			socket.close();
		}
	}
}
