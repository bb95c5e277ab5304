/*
 * Mutable holder that adds a byte buffer, an exception, a timed-out flag and a timeout to the
 * inherited socket and state. Unset fields read as null, null, false and 0. The buffer is kept by
 * reference, and each setter works alone, so the flag and the exception are never checked against
 * each other.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.lang;

namespace valmebex
{
	public class TcpSendFailureArgs : TcpOutputArgs
	{
		[LineNumberTable(16)]
		public virtual byte[] getBuffer()
		{
			return this._buffer;
		}

		[LineNumberTable(23)]
		public virtual Exception getException()
		{
			return this._exception;
		}

		[LineNumberTable(30)]
		public virtual bool getTimedOut()
		{
			return this._timedOut;
		}

		[LineNumberTable(37)]
		public virtual int getTimeout()
		{
			return this._timeout;
		}

		[LineNumberTable(new byte[]
		{
			159,
			131,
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
			130,
			162,
			104
		})]
		public virtual void setException(Exception value)
		{
			this._exception = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			128,
			129,
			67,
			104
		})]
		public virtual void setTimedOut(bool value)
		{
			// The value goes to 1 or 0 and back to a bool, so the stored flag is always the value
			// passed in.
			int num = (!value) ? 0 : 1;
			this._timedOut = (num != 0);
		}

		[LineNumberTable(new byte[]
		{
			159,
			126,
			98,
			104
		})]
		public virtual void setTimeout(int value)
		{
			this._timeout = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			125,
			98,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TcpSendFailureArgs() : base()
		{
		}

		private byte[] _buffer;

		private Exception _exception;

		private bool _timedOut;

		private int _timeout;
	}
}
