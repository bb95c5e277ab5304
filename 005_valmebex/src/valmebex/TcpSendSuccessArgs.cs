/*
 * Mutable holder that adds a byte buffer and a timeout to the inherited socket and state. The
 * array is stored and returned by reference without copying, so a later change to it is seen by
 * every holder.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class TcpSendSuccessArgs : TcpOutputArgs
	{
		[LineNumberTable(14)]
		public virtual byte[] getBuffer()
		{
			return this._buffer;
		}

		[LineNumberTable(21)]
		public virtual int getTimeout()
		{
			return this._timeout;
		}

		[LineNumberTable(new byte[]
		{
			159,
			135,
			66,
			104
		})]
		public virtual void setBuffer(byte[] value)
		{
			this._buffer = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			134,
			162,
			104
		})]
		public virtual void setTimeout(int value)
		{
			this._timeout = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			133,
			162,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TcpSendSuccessArgs() : base()
		{
		}

		private byte[] _buffer;

		private int _timeout;
	}
}
