/*
 * Declares an abstract web socket on top of Dynamic, leaving all behaviour to subclasses. Open,
 * send and both close overloads take argument objects or none and may throw Java exceptions. The
 * three getters report buffered amount, open state and security.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;


namespace valmebex
{
	public abstract class BaseWebSocket : Dynamic
	{
		[ThrowsAttribute(new string[]
			{
				"java.lang.Exception"
			})]
		public abstract void close();

		[ThrowsAttribute(new string[]
			{
				"java.lang.Exception"
			})]
		public abstract void close(WebSocketCloseArgs wsca);

		public abstract int getBufferedAmount();

		public abstract bool getIsOpen();

		public abstract bool getSecure();

		[ThrowsAttribute(new string[]
			{
				"java.lang.Exception"
			})]
		public abstract void open(WebSocketOpenArgs wsoa);

		[ThrowsAttribute(new string[]
			{
				"java.lang.Exception"
			})]
		public abstract void send(WebSocketSendArgs wssa);

		/// <summary>
		/// Only subclasses can call this constructor, and it adds no state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				159, 140, 66, 105
			})]
		protected internal BaseWebSocket()
			: base()
		{
		}
	}
}
