/*
 * Mutable holder that adds one timeout integer to the inherited socket and state. No value is
 * checked, and the timeout reads 0 until setTimeout is called.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class TcpConnectSuccessArgs : TcpOutputArgs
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
		public TcpConnectSuccessArgs() : base()
		{
		}

		private int _timeout;
	}
}
