/*
 * Mutable holder that adds an exception, a timed-out flag and a timeout integer to the inherited
 * socket and state. Unset fields read as null, false and 0. Each setter is independent, so a
 * timed-out flag can be set without an exception, or an exception without the flag.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.lang;

namespace valmebex
{
	public class TcpReceiveFailureArgs : TcpOutputArgs
	{
		[LineNumberTable(15)]
		public virtual Exception getException()
		{
			return this._exception;
		}

		[LineNumberTable(22)]
		public virtual bool getTimedOut()
		{
			return this._timedOut;
		}

		[LineNumberTable(29)]
		public virtual int getTimeout()
		{
			return this._timeout;
		}

		[LineNumberTable(new byte[]
		{
			159,
			133,
			66,
			104
		})]
		public virtual void setException(Exception value)
		{
			this._exception = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			132,
			161,
			67,
			104
		})]
		public virtual void setTimedOut(bool value)
		{
			// True becomes 1 and false becomes 0, and the comparison turns 1 back into true, so
			// the stored flag matches value exactly.
			int num = (!value) ? 0 : 1;
			this._timedOut = (num != 0);
		}

		[LineNumberTable(new byte[]
		{
			159,
			130,
			130,
			104
		})]
		public virtual void setTimeout(int value)
		{
			this._timeout = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			129,
			130,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TcpReceiveFailureArgs() : base()
		{
		}

		private Exception _exception;

		private bool _timedOut;

		private int _timeout;
	}
}
