/*
 * Wraps a java.net datagram socket behind the library's DatagramSocket API. The constructor
 * creates an unbound socket and sizes its buffers, and bind then fixes the local endpoint and
 * tunes the socket. send is synchronous and returns a byte count or -1. receiveAsync queues a
 * ReceiveRunnable on a one-thread executor, so receives run one at a time in submission order.
 * Each runnable blocks on the socket and reports through the success or failure callback. close is
 * idempotent: it stops both executors and closes the socket, so a blocked receive ends through
 * onFailure. attemptDscp is static and shared by every instance.
 */
using java.lang;
using java.util;
using java.util.concurrent;
using bindException = java.net.BindException;
using inetAddress = java.net.InetAddress;
using datagramSocket = java.net.DatagramSocket;
using datagramPacket = java.net.DatagramPacket;
using inetSocketAddress = java.net.InetSocketAddress;

namespace valmebex.mitavik
{
	public class UdpSocket : DatagramSocket
	{
		/// <summary>
		/// Each receiveAsync call becomes one task on this single-thread pool, so only one receive
		/// is ever pending on the socket at a time.
		/// </summary>
		private ExecutorService execIn;
		private ExecutorService execOut;
		private bool isClosed;
		/// <summary>
		/// Guards the check-and-set of isClosed in close, so that only the first caller goes on to
		/// shut everything down.
		/// </summary>
		private Object isClosedLock;
        private datagramSocket socket;
		private byte[] receiveBuffer;
		private int maxQueuedPackets;
		private bool _ipv6;
		private string _LocalIPAddress;
		private int _LocalPort;
        /// <summary>
        /// Shared by all instances: once any socket fails to set its traffic class, later binds
        /// skip the attempt until setAttemptDscp(true) turns it back on.
        /// </summary>
        private static bool attemptDscp;

        public UdpSocket(bool ipv6)
            : base()
		{
			execIn = Executors.newFixedThreadPool(1);
			execOut = Executors.newFixedThreadPool(1);
			isClosedLock = new Object();
			_ipv6 = ipv6;
			// Wildcard defaults that the getters return until a live socket can be asked, or when
			// asking it throws.
			if (ipv6) { _LocalIPAddress = "::"; }
			else { _LocalIPAddress = "0.0.0.0"; }
			_LocalPort = 9;

			try {
				// The socket is created unbound (null address) so that buffer sizes can be set
				// before bind chooses the endpoint. If creation throws, the catch below leaves
				// socket null and the getters keep the defaults above.
				socket = new datagramSocket((java.net.SocketAddress)null);
				// The && chain stops at the first size that succeeds: if 65536 throws, 32768 is
				// tried, then 16384 and 8192. The summary is logged only when all four fail.
				if (
					!setReceiveBufferSize(65536) &&
					!setReceiveBufferSize(32768) &&
					!setReceiveBufferSize(16384) &&
					!setReceiveBufferSize(8192))
                {
					Log.debug("Could not set socket receive buffer size.");
				}
				if (
					!setSendBufferSize(65536) &&
					!setSendBufferSize(32768) &&
					!setSendBufferSize(16384) &&
					!setSendBufferSize(8192))
                {
					Log.debug("Could not set socket send buffer size.");
				}
			} catch (Exception ex) {

			}
			receiveBuffer = new byte[65535];
		}

		public override string getLocalIPAddress() {
			if (socket != null) {
				try {
					// Refreshes the cache from the socket; if the lookup throws, the last cached
					// value is returned instead.
					_LocalIPAddress = socket.getLocalAddress().getHostAddress();
				} catch (Exception ex) {

				}
			}
			return _LocalIPAddress;
		}

		public override int getLocalPort() {
			if (socket != null) {
				try {
					_LocalPort = socket.getLocalPort();
				} catch (Exception ex) {

				}
			}
			return _LocalPort;
		}

		/// <summary>
		/// Returns false rather than throwing, so that the constructor can step down through
		/// smaller sizes.
		/// </summary>
		private bool setReceiveBufferSize(int size) {
			try
            {
				socket.setReceiveBufferSize(size);
				return true;
			} catch (Exception e) {
				Log.debug(String.format(Locale.getDefault(), "Could not set socket receive buffer size to %d.", Integer.valueOf(size)));
			}
			return false;
		}

		private bool setSendBufferSize(int size) {
			try
            {
				socket.setSendBufferSize(size);
				return true;
			} catch (Exception e) {
				Log.debug(String.format(Locale.getDefault(), "Could not set socket send buffer size to %d.", Integer.valueOf(size)));
			}
			return false;
		}

		public override bool getIPv6() {
			return _ipv6;
		}

        /// <summary>
        /// Called after every successful bind. A failure clears the static flag, so later sockets
        /// stop trying.
        /// </summary>
        private static void tuneSocket(datagramSocket socket)
        {
            if (UdpSocket.attemptDscp)
            {
                try
                {
                    socket.setTrafficClass(46);
                }
                catch (Exception ex)
                {
                    UdpSocket.attemptDscp = false;
                    Log.debug("Could not enable DSCP for UDP. Disabling for future sockets.", ex);
                }
            }
        }

		public override bool getIsClosed() {
			return isClosed;
		}

		public override void setMaxQueuedPackets(int maxQueuedPackets) {
			this.maxQueuedPackets = maxQueuedPackets;
		}

        public override int getMaxQueuedPackets()
        {
            return this.maxQueuedPackets;
        }

        public static bool getAttemptDscp()
        {
            return UdpSocket.attemptDscp;
        }

        public static void setAttemptDscp(bool dscp)
        {
            UdpSocket.attemptDscp = dscp;
        }

        public override bool bind(string ipAddress, int port, BooleanHolder addressInUse) {
			// The flag is cleared first, so it ends up true only for a BindException whose message
			// contains "in use". Any other failure returns false with the flag false.
			addressInUse.setValue(false);
			try {
				inetAddress localAddress;
				if (getIPv6()) {
					localAddress = inetAddress.getByName(ipAddress);
				}
                else {
					localAddress = inetAddress.getByName(ipAddress);
				}
				socket.bind(new inetSocketAddress(localAddress, port));
                UdpSocket.tuneSocket(socket);
				return true;
			}
            catch (bindException ex) {
				addressInUse.setValue(ex.getMessage().Contains("in use"));
				return false;
			}
            catch (Exception ex) {
				
			}
			return false;
		}

        public override void receiveAsync(IAction3 onSuccess, IAction1 onFailure)
        {
            try
            {
                // This only queues the work, and the result arrives later on the executor thread.
                // If submission throws, for example after close has shut the executor down, the
                // failure is raised at once on the caller's thread.
                execIn.submit(new ReceiveRunnable(this, onSuccess, onFailure));
            }
            catch (Exception ex)
            {
                Exception innerEx = ex;
                raiseReceiveFailure(onFailure, new Exception(String.format("Socket (%s:%d) receive failed.", getLocalIPAddress(), Integer.valueOf(getLocalPort())), innerEx));
            }
        }

        public override int send(DataBuffer buffer, string ipAddress, int port) {
			try {
				inetAddress remoteAddress;
				if (getIPv6()) {
					remoteAddress = inetAddress.getByName(ipAddress);
				}
                else {
					remoteAddress = inetAddress.getByName(ipAddress);
				}
				// Sends the buffer's window, starting at getIndex and running for getLength bytes.
				// Success returns that length, and any failure, including address lookup, yields
				// -1.
				socket.send(new datagramPacket(buffer.getData(), buffer.getIndex(), buffer.getLength(), new inetSocketAddress(remoteAddress, port)));
				return buffer.getLength();
			}
            catch (Exception ex) {
				
			}
			return -1;
		}

        public override void close()
        {
            // Only the first call gets past this block. Closing the socket after the executors
            // makes a receive that is blocked in socket.receive throw, and the runnable reports
            // that through onFailure.
            lock (isClosedLock)
            {
                if (isClosed)
                {
                    return;
                }
                isClosed = true;
            }
            execIn.shutdownNow();
            execOut.shutdownNow();
            socket.close();
        }

        internal class ReceiveRunnable : Object, Runnable
        {
            private UdpSocket udpSocket;
            private IAction3 onSuccess;
            private IAction1 onFailure;

            internal ReceiveRunnable(UdpSocket udpSocket, IAction3 onSuccess, IAction1 onFailure)
            {
                this.udpSocket = udpSocket;
                this.onSuccess = onSuccess;
                this.onFailure = onFailure;
            }

            public virtual void run()
            {
                // Each receive borrows a pooled buffer via take(2048). The finally block frees it
                // after whichever callback has been raised, on success or failure alike.
                DataBuffer data = DataBufferPool.getInstance().take(2048);
                try
                {
                    // The packet spans the buffer's own window, so its offset equals
                    // data.getIndex() and the subset starts at 0. For example, a 1200-byte
                    // datagram yields subset(0, 1200). Bytes beyond the window are discarded by
                    // the socket.
                    datagramPacket packet = new datagramPacket(data.getData(), data.getIndex(), data.getLength());
                    // Get the packet.
                    udpSocket.socket.receive(packet);
                    // Raise success.
                    udpSocket.raiseReceiveSuccess(onSuccess, data.subset(packet.getOffset() - data.getIndex(), packet.getLength()), packet.getAddress().getHostAddress(), packet.getPort());
                }
                catch (Exception ex)
                {
                    Exception innerEx = ex;
                    udpSocket.raiseReceiveFailure(onFailure, new Exception(String.format("Socket (%s:%d) receive failed.", udpSocket.getLocalIPAddress(), Integer.valueOf(udpSocket.getLocalPort())), innerEx));
                }
                finally
                {
                    // Free the data buffer.
                    data.free();
                }
            }
        }
	}
}
