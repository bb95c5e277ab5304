/*
 * Wraps a connected stream socket as one TCP connection, identified by its client and server
 * addresses, and feeds incoming bytes to a receive callback through a circular buffer that
 * persists across reads. The constructor attaches success and failure handlers to the socket.
 * startListening issues the first receive. Each completion, success or failure, issues the next
 * receive while the socket stays open. When the socket is found closed, the close callback is
 * raised at most once, whichever path notices it first.
 */
using System;

namespace valmebex.mitavik
{
	internal class TurnTcpConnection : Dynamic
	{
		private string _id;
		private StreamSocket _socket;
		private TransportAddress _clientAddress;
		private ServerAddress _serverAddress;
		private Object _listeningLock;
		private bool _listening;
		/// <summary>
		/// Every received chunk is appended here, and this same instance is handed to the receive
		/// callback each time, so bytes from earlier reads remain available to it; created with
		/// capacity 2048.
		/// </summary>
		private CircularDataBuffer __receiveBuffer;
		/// <summary>
		/// Serialises the append and the callback invocation, so two completions cannot interleave
		/// their data or run the callback concurrently.
		/// </summary>
		private Object __lock;
		/// <summary>
		/// Guarded by _closeLock and set only once, so onClose fires a single time even though
		/// close, failed receives and closed-socket checks all call raiseClose.
		/// </summary>
		private bool _raisedClose;
		private Object _closeLock;
		private IAction2 _onReceive;
		private IAction1 _onClose;

		public virtual string getId()
		{
			return _id;
		}

		public virtual StreamSocket getSocket()
		{
			return _socket;
		}

		public virtual ServerAddress getServerAddress()
		{
			return _serverAddress;
		}

		public virtual TransportAddress getClientAddress()
		{
			return _clientAddress;
		}

		public virtual bool getIsClosed()
		{
			return this.getSocket().getIsClosed();
		}

		/// <summary>
		/// If a read path has already raised close, the socket is still closed here but onClose is
		/// not invoked again.
		/// </summary>
		public virtual void close()
		{
			this.getSocket().close();
			this.raiseClose();
		}

		public TurnTcpConnection(StreamSocket socket, IAction2 onReceive)
		{
			this._listening = false;
			this._listeningLock = new java.lang.Object();
			this.__receiveBuffer = CircularDataBuffer.create(2048);
			this.__lock = new java.lang.Object();
			this._raisedClose = false;
			this._closeLock = new java.lang.Object();
			this.setSocket(socket);
			// The handlers must be attached before startListening, because receiveAsync in receive
			// reports its results only through them.
			this.getSocket().setOnReceiveSuccess(new TurnTcpConnection.ReceiveSuccessAction(this));
			this.getSocket().setOnReceiveFailure(new TurnTcpConnection.ReceiveFailureAction(this));
			this._onReceive = onReceive;
			this.setClientAddress(new TransportAddress(socket.getRemoteIPAddress(), socket.getRemotePort()));
			this.setServerAddress(new ServerAddress(socket.getLocalIPAddress(), socket.getLocalPort(), socket.getPublicIPAddress()));
			// The id is the client address text, a bar, then the server address text, so it
			// distinguishes connections that share a server address.
			this.setId(StringExtensions.concat(this.getClientAddress().toString(), "|", ((TransportAddress)this.getServerAddress()).toString()));
		}

		public virtual void setOnClose(IAction1 value)
		{
			this._onClose = value;
		}

		/// <summary>
		/// Only the first call starts the receive loop; later calls return without issuing a second
		/// concurrent receive.
		/// </summary>
		public virtual void startListening()
		{
			Object listeningLock = this._listeningLock;
			lock (listeningLock)
			{
				if (this._listening)
				{
					return;
				}
				this._listening = true;
			}
			this.doReceive();
		}

		/// <summary>
		/// Exceptions from processing, including those thrown by the receive callback, are caught
		/// when they map to java.lang.Exception so the loop keeps running; any other exception is
		/// rethrown and ends it.
		/// </summary>
		internal virtual void processReceiveSuccess(DataBuffer buffer)
		{
			try
			{
				this.processBuffer(buffer);
			}
			catch (System.Exception exception1)
			{
				java.lang.Exception ex = global::ikvm.runtime.Util.mapException(exception1) as java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
			}
			if (this.getIsClosed())
			{
				this.raiseClose();
				return;
			}
			this.doReceive();
		}

		/// <summary>
		/// Returns true only for the caller that actually raised close; the callback is read and
		/// invoked after the lock is released.
		/// </summary>
		private bool raiseClose()
		{
			Object closeLock = this._closeLock;
			lock (closeLock)
			{
				if (this._raisedClose)
				{
					return false;
				}
				this._raisedClose = true;
			}
			IAction1 onClose = this.getOnClose();
			if (onClose != null)
			{
				onClose.invoke(this);
			}
			return true;
		}

		/// <summary>
		/// A synchronous failure to start a receive is treated as fatal: the socket is closed and
		/// close is raised, which ends the loop.
		/// </summary>
		private void receive()
		{
			try
			{
				this.getSocket().receiveAsync(0);
			}
			catch (System.Exception exception1)
			{
				java.lang.Exception ex = global::ikvm.runtime.Util.mapException(exception1) as java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				else
				{
					if (Log.getIsDebugEnabled())
					{
						Log.debug(StringExtensions.format("Could not receive on server TCP socket. {0}", java.lang.Throwable.instancehelper_getMessage(ex)));
					}
					this.getSocket().close();
					this.raiseClose();
					return;
				}
			}
		}

		private void doReceive()
		{
			if (!this.getIsClosed())
			{
				this.receive();
				return;
			}
			else
			{
				this.raiseClose();
				return;
			}
		}

		/// <summary>
		/// Closed state is re-checked after the callback, in case the socket was closed while the
		/// data was being handled.
		/// </summary>
		private void processBuffer(DataBuffer buffer)
		{
			Object lockObject = this.__lock;
			lock (lockObject)
			{
				this.__receiveBuffer.appendDataBuffer(buffer);
				this._onReceive.invoke(this, this.__receiveBuffer);
			}
			if (this.getIsClosed())
			{
				this.raiseClose();
			}
		}

		public virtual IAction1 getOnClose()
		{
			return this._onClose;
		}

		private void setSocket(StreamSocket value)
		{
			this._socket = value;
		}

		private void setClientAddress(TransportAddress value)
		{
			this._clientAddress = value;
		}

		private void setServerAddress(ServerAddress value)
		{
			this._serverAddress = value;
		}

		private void setId(string value)
		{
			this._id = value;
		}

		/// <summary>
		/// A failed or timed-out read does not close the connection; the loop simply re-arms unless
		/// the socket is already closed.
		/// </summary>
		internal virtual void processReceiveFailure(java.lang.Exception exception, bool timedOut)
		{
			if (this.getIsClosed())
			{
				this.raiseClose();
				return;
			}
			this.doReceive();
		}

		/// <summary>
		/// Adapts the socket's one-argument success callback to this connection; the untyped invoke
		/// casts its argument to DataBuffer.
		/// </summary>
		internal class ReceiveSuccessAction : java.lang.Object, IActionDelegate1, IAction1
		{
			internal TurnTcpConnection connection;

			public virtual void invoke(DataBuffer buffer)
			{
				this.connection.processReceiveSuccess(buffer);
			}

			internal ReceiveSuccessAction(TurnTcpConnection connection)
			{
				this.connection = connection;
			}

			public virtual string getId()
			{
				return "fm.mitavik.TurnTcpConnection.processReceiveSuccess";
			}

			public virtual void invoke(object obj)
			{
				this.invoke((DataBuffer)obj);
			}
		}

		/// <summary>
		/// Adapts the two-argument failure callback, casting the arguments and unboxing the
		/// timed-out flag before forwarding.
		/// </summary>
		internal class ReceiveFailureAction : java.lang.Object, IActionDelegate2, IAction2
		{
			internal TurnTcpConnection connection;

			internal ReceiveFailureAction(TurnTcpConnection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(java.lang.Exception exception, java.lang.Boolean timedOut)
			{
				this.connection.processReceiveFailure(exception, timedOut.booleanValue());
			}

			public virtual string getId()
			{
				return "fm.mitavik.TurnTcpConnection.processReceiveFailure";
			}

			public virtual void invoke(object obj1, object obj2)
			{
				this.invoke((java.lang.Exception)obj1, (java.lang.Boolean)obj2);
			}
		}
	}
}
