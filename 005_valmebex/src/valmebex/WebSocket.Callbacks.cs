/*
 * Adapts the socket's static event handlers to the SingleAction and DoubleAction callback shapes
 * used by the TCP and name lookup layers. Each adapter stores the WebSocket it serves. When called
 * through the untyped override, it casts the argument to the expected args type and calls the
 * matching static invoke method with that socket. Any exception thrown by the handler is caught
 * and discarded, so a failing handler never propagates back to whatever raised the callback. The
 * cast in each object overload happens before the try block is entered, so an argument of the
 * wrong type still throws InvalidCastException to the caller.
 */
using java.lang;

namespace valmebex
{
	public partial class WebSocket : BaseWebSocket
	{
		/// <summary>
		/// Forwards close completion to invokeCloseComplete, targeting the socket argument given at
		/// construction rather than owner.
		/// </summary>
		internal class CloseCompleteCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(WebSocketCloseCompleteArgs e)
			{
				// Because the catch is empty, a handler failure leaves no trace here; any
				// reporting must happen inside the static handler itself.
				try
				{
					// The event args pass through unchanged, null included.
					WebSocket.invokeCloseComplete(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			/// <summary>
			/// Both arguments are stored as given with no null check, so a null socket reaches the
			/// static handler on every invoke.
			/// </summary>
			internal CloseCompleteCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			/// <summary>
			/// Casting null yields a null args object rather than an exception; a non-null argument
			/// of any other type throws here.
			/// </summary>
			public override void invoke(object x0) => this.invoke((WebSocketCloseCompleteArgs)x0);
		}

		/// <summary>
		/// Forwards name lookup results to invokeDnsResolveCallback. The address array and state object are passed on
		/// unchanged, including a null or empty array.
		/// </summary>
		internal class DnsResolveCallback : DoubleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(string[] ipAddresses, object state)
			{
				try
				{
					WebSocket.invokeDnsResolveCallback(socket, ipAddresses, state);
				}
				catch (System.Exception)
				{
				}
			}

			internal DnsResolveCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			/// <summary>
			/// An object[] that merely holds strings would fail this cast, because array casts
			/// check the runtime element type.
			/// </summary>
			public override void invoke(object x0, object x1) => this.invoke((string[])x0, x1);
		}

		/// <summary>
		/// SendNowSuccessCallback and HandshakeSendSuccessCallback both accept TcpSendSuccessArgs but forward to invokeSendNowSuccess and invokeHandshakeSendSuccess, so choose the
		/// adapter by its target handler, not by argument type.
		/// </summary>
		internal class SendNowSuccessCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpSendSuccessArgs e)
			{
				try
				{
					WebSocket.invokeSendNowSuccess(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal SendNowSuccessCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpSendSuccessArgs)x0);
		}

		/// <summary>
		/// Pairs with HandshakeSendFailureCallback in the same way: both take TcpSendFailureArgs and forward to invokeSendNowFailure and invokeHandshakeSendFailure.
		/// </summary>
		internal class SendNowFailureCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpSendFailureArgs e)
			{
				try
				{
					WebSocket.invokeSendNowFailure(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal SendNowFailureCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpSendFailureArgs)x0);
		}

		/// <summary>
		/// Handles a completed TCP connect; ConnectFailureCallback below is the counterpart for
		/// attempts that fail.
		/// </summary>
		internal class ConnectSuccessCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpConnectSuccessArgs e)
			{
				try
				{
					WebSocket.invokeConnectSuccess(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal ConnectSuccessCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpConnectSuccessArgs)x0);
		}

		internal class ConnectFailureCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpConnectFailureArgs e)
			{
				try
				{
					WebSocket.invokeConnectFailure(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal ConnectFailureCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpConnectFailureArgs)x0);
		}

		/// <summary>
		/// Pairs with ListenSuccessCallback: the same receive-success type goes to invokeHandshakeReceiveSuccess here and invokeListenSuccess there.
		/// </summary>
		internal class HandshakeReceiveSuccessCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpReceiveSuccessArgs e)
			{
				try
				{
					WebSocket.invokeHandshakeReceiveSuccess(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal HandshakeReceiveSuccessCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpReceiveSuccessArgs)x0);
		}

		/// <summary>
		/// Pairs with ListenFailureCallback: receive-failure arguments go to invokeHandshakeReceiveFailure here and invokeListenFailure there.
		/// </summary>
		internal class HandshakeReceiveFailureCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpReceiveFailureArgs e)
			{
				try
				{
					WebSocket.invokeHandshakeReceiveFailure(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal HandshakeReceiveFailureCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpReceiveFailureArgs)x0);
		}

		/// <summary>
		/// Counterpart of SendNowSuccessCallback for handshake sends; see the note there on
		/// choosing between them.
		/// </summary>
		internal class HandshakeSendSuccessCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpSendSuccessArgs e)
			{
				try
				{
					WebSocket.invokeHandshakeSendSuccess(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal HandshakeSendSuccessCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpSendSuccessArgs)x0);
		}

		/// <summary>
		/// Counterpart of SendNowFailureCallback for handshake sends, taking the same
		/// TcpSendFailureArgs.
		/// </summary>
		internal class HandshakeSendFailureCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpSendFailureArgs e)
			{
				try
				{
					WebSocket.invokeHandshakeSendFailure(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal HandshakeSendFailureCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpSendFailureArgs)x0);
		}

		internal class ListenSuccessCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpReceiveSuccessArgs e)
			{
				try
				{
					WebSocket.invokeListenSuccess(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal ListenSuccessCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}
			/// <summary>
			/// This override calls invoke without the this. prefix that its siblings use. Overload
			/// resolution still picks the typed method, because TcpReceiveSuccessArgs is more
			/// specific than object, so no recursion occurs.
			/// </summary>
			public override void invoke(object x0) => invoke((TcpReceiveSuccessArgs)x0);
		}

		internal class ListenFailureCallback : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpReceiveFailureArgs e)
			{
				try
				{
					WebSocket.invokeListenFailure(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal ListenFailureCallback(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpReceiveFailureArgs)x0);
		}
	}
}
