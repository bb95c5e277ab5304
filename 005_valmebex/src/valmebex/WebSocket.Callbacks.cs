using java.lang;

namespace valmebex
{
	public partial class WebSocket : BaseWebSocket
	{
		/// <summary>
		/// Wraps the close-complete handler for the socket given at construction. Any exception the
		/// handler throws is swallowed, so it never reaches the code that raised the event.
		/// </summary>
		internal class bmi : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(WebSocketCloseCompleteArgs e)
			{
				try
				{
					WebSocket.yld(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmi(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			/// <summary>
			/// The cast runs outside the try block, so an argument of another type throws
			/// InvalidCastException to the invoker. A null argument passes through as null.
			/// </summary>
			public override void invoke(object x0) => this.invoke((WebSocketCloseCompleteArgs)x0);
		}

		/// <summary>
		/// Forwards name lookup results to ylm. The address array and state object are passed on
		/// unchanged, including a null or empty array.
		/// </summary>
		internal class bmj : DoubleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(string[] ipAddresses, object state)
			{
				try
				{
					WebSocket.ylm(socket, ipAddresses, state);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmj(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			/// <summary>
			/// A non-array first argument fails here, before the handler's try block.
			/// </summary>
			public override void invoke(object x0, object x1) => this.invoke((string[])x0, x1);
		}

		/// <summary>
		/// bmk and bmq both accept TcpSendSuccessArgs but forward to yln and yli, so choose the
		/// adapter by its target handler, not by argument type.
		/// </summary>
		internal class bmk : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpSendSuccessArgs e)
			{
				try
				{
					WebSocket.yln(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmk(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpSendSuccessArgs)x0);
		}

		/// <summary>
		/// Pairs with bmr in the same way: both take TcpSendFailureArgs and forward to ylo and ylj.
		/// </summary>
		internal class bml : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpSendFailureArgs e)
			{
				try
				{
					WebSocket.ylo(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bml(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpSendFailureArgs)x0);
		}

		internal class bmm : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpConnectSuccessArgs e)
			{
				try
				{
					WebSocket.yle(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmm(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpConnectSuccessArgs)x0);
		}

		internal class bmn : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpConnectFailureArgs e)
			{
				try
				{
					WebSocket.ylf(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmn(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpConnectFailureArgs)x0);
		}

		/// <summary>
		/// Pairs with bms: the same receive-success type goes to ylg here and ylk there.
		/// </summary>
		internal class bmo : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpReceiveSuccessArgs e)
			{
				try
				{
					WebSocket.ylg(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmo(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpReceiveSuccessArgs)x0);
		}

		/// <summary>
		/// Pairs with bmt: receive-failure arguments go to ylh here and yll there.
		/// </summary>
		internal class bmp : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpReceiveFailureArgs e)
			{
				try
				{
					WebSocket.ylh(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmp(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpReceiveFailureArgs)x0);
		}

		internal class bmq : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpSendSuccessArgs e)
			{
				try
				{
					WebSocket.yli(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmq(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpSendSuccessArgs)x0);
		}

		internal class bmr : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpSendFailureArgs e)
			{
				try
				{
					WebSocket.ylj(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmr(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpSendFailureArgs)x0);
		}

		internal class bms : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpReceiveSuccessArgs e)
			{
				try
				{
					WebSocket.ylk(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bms(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}
			public override void invoke(object x0) => invoke((TcpReceiveSuccessArgs)x0);
		}

		internal class bmt : SingleAction
		{
			private WebSocket owner;
			private WebSocket socket;

			public virtual void invoke(TcpReceiveFailureArgs e)
			{
				try
				{
					WebSocket.yll(socket, e);
				}
				catch (System.Exception)
				{
				}
			}

			internal bmt(WebSocket owner, WebSocket socket)
			{
				this.owner = owner;
				this.socket = socket;
			}

			public override void invoke(object x0) => this.invoke((TcpReceiveFailureArgs)x0);
		}
	}
}
