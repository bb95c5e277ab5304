/*
 * Mutable holder that adds one timeout integer to the socket and state inherited from
 * TcpOutputArgs. Nothing is validated, and the timeout stays 0 until setTimeout runs.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class TcpConnectCompleteArgs : TcpOutputArgs
	{
		[LineNumberTable(13)]
		public virtual int getTimeout()
		{
			return this._timeout;
		}

		[LineNumberTable(new byte[]
		{
			159,
			137,
			66,
			104
		})]
		public virtual void setTimeout(int value)
		{
			this._timeout = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			136,
			66,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TcpConnectCompleteArgs() : base()
		{
		}

		private int _timeout;
	}
}
