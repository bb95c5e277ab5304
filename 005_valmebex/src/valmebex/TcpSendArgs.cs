/*
 * Holds the inputs for a send: a byte buffer, a caller state object, a timeout and optional
 * success, failure and completion callbacks. The three-argument constructor is the only place that
 * rejects a null buffer. The two-argument constructor delegates to it with a timeout of 0.
 * getWillTimeout turns the timeout into a yes or no, and the callbacks stay null until set.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
using java.lang;

namespace valmebex
{
	public partial class TcpSendArgs :Dynamic
	{
		/// <summary>
		/// These are raw SingleAction callbacks. The Signature attributes on the accessors name
		/// TcpSendSuccessArgs, TcpSendFailureArgs and TcpSendCompleteArgs as their argument types.
		/// </summary>
		private SingleAction _onSuccess;

		private SingleAction _onFailure;

		private SingleAction _onComplete;

		[Signature("()Lfm/SingleAction<Lfm/TcpSendCompleteArgs;>;")]
		[LineNumberTable(25)]
		public virtual SingleAction getOnComplete()
		{
			return this._onComplete;
		}

		[Signature("()Lfm/SingleAction<Lfm/TcpSendFailureArgs;>;")]
		[LineNumberTable(32)]
		public virtual SingleAction getOnFailure()
		{
			return this._onFailure;
		}

		[Signature("()Lfm/SingleAction<Lfm/TcpSendSuccessArgs;>;")]
		[LineNumberTable(39)]
		public virtual SingleAction getOnSuccess()
		{
			return this._onSuccess;
		}

		[LineNumberTable(46)]
		public virtual object getState()
		{
			return this._state;
		}

		[LineNumberTable(53)]
		public virtual int getTimeout()
		{
			return this._timeout;
		}

		[LineNumberTable(60)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getWillTimeout()
		{
			// True only for a timeout above zero: 30 gives true, while 0 and any negative value
			// give false.
			return this.getTimeout() > 0;
		}

		[Signature("(Lfm/SingleAction<Lfm/TcpSendCompleteArgs;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			124,
			130,
			104
		})]
		public virtual void setOnComplete(SingleAction value)
		{
			this._onComplete = value;
		}

		[Signature("(Lfm/SingleAction<Lfm/TcpSendFailureArgs;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			122,
			98,
			104
		})]
		public virtual void setOnFailure(SingleAction value)
		{
			this._onFailure = value;
		}

		[Signature("(Lfm/SingleAction<Lfm/TcpSendSuccessArgs;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			120,
			66,
			104
		})]
		public virtual void setOnSuccess(SingleAction value)
		{
			this._onSuccess = value;
		}

		/// <summary>
		/// Delegates with a timeout of 0, so getWillTimeout is false, and a null buffer still
		/// throws from the three-argument constructor.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			111,
			162,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Exception" })]
		public TcpSendArgs(byte[] buffer, object state) : this(buffer, state, 0)
		{
		}

		/// <summary>
		/// Stores any value, null included, and keeps the caller's array rather than a copy. The
		/// null check exists only in the constructor.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			126,
			162,
			104
		})]
		public virtual void setBuffer(byte[] value)
		{
			this._buffer = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			119,
			162,
			104
		})]
		public virtual void setState(object value)
		{
			this._state = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			117,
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
			114,
			66,
			105,
			100,
			145,
			104,
			104,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Exception" })]
		public TcpSendArgs(byte[] buffer, object state, int timeout)
		{
			// Throws java.lang.Exception before any field is set. An empty array passes this
			// check.
			if (buffer == null)
			{
				string message = "buffer cannot be null.";
				throw new Exception(message);
			}
			// The virtual setters run here, so subclass overrides take part in construction.
			this.setBuffer(buffer);
			this.setState(state);
			this.setTimeout(timeout);
		}

		[LineNumberTable(18)]
		public virtual byte[] getBuffer()
		{
			return this._buffer;
		}
		
		private byte[] _buffer;

		private object _state;

		private int _timeout;
	}
}
