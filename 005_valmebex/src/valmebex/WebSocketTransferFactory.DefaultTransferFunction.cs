/*
 * Adapts defaultCreateWebSocketTransfer to the SingleFunction shape. Any exception during creation
 * becomes a null result instead of propagating.
 */
using java.lang;

namespace valmebex
{
	public partial class WebSocketTransferFactory : Object
	{
		internal sealed class DefaultTransferFunction : SingleFunction
		{
			public WebSocketTransfer invoke(string url)
			{
				try
				{
					return WebSocketTransferFactory.defaultCreateWebSocketTransfer(url);
				}
				catch (System.Exception)
				{
					return null;
				}
			}

			internal DefaultTransferFunction()
			{
			}

			public override object invoke(object x0) => this.invoke((string)x0);
		}
	}
}
