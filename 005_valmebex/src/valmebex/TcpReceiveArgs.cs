/*
 * Holds the inputs for a receive: a caller state object, a timeout and three optional callbacks
 * for success, failure and completion. The constructors set only state and timeout, and the
 * callbacks stay null until their setters are called. Nothing here invokes the callbacks.
 * getWillTimeout derives its answer from the timeout.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace valmebex
{
	public partial class TcpReceiveArgs : Dynamic
	{
		/// <summary>
		/// Each callback is a raw SingleAction. The Signature attributes on its getter and setter
		/// name TcpReceiveSuccessArgs, TcpReceiveFailureArgs or TcpReceiveCompleteArgs as its
		/// argument type.
		/// </summary>
		private SingleAction _onSuccess;

		private SingleAction _onFailure;

		private SingleAction _onComplete;

		[Signature("()Lfm/SingleAction<Lfm/TcpReceiveCompleteArgs;>;")]
		[LineNumberTable(17)]
		public virtual SingleAction getOnComplete()
		{
			return this._onComplete;
		}

		[Signature("()Lfm/SingleAction<Lfm/TcpReceiveFailureArgs;>;")]
		[LineNumberTable(24)]
		public virtual SingleAction getOnFailure()
		{
			return this._onFailure;
		}

		[Signature("()Lfm/SingleAction<Lfm/TcpReceiveSuccessArgs;>;")]
		[LineNumberTable(31)]
		public virtual SingleAction getOnSuccess()
		{
			return this._onSuccess;
		}

		[LineNumberTable(38)]
		public virtual object getState()
		{
			return this._state;
		}

		[LineNumberTable(45)]
		public virtual int getTimeout()
		{
			return this._timeout;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(52)]
		public virtual bool getWillTimeout()
		{
			// Only a strictly positive timeout counts: 5 gives true, while 0 or -1 give false. It
			// reads through the virtual getTimeout, so an override of that getter changes this
			// result too.
			return this.getTimeout() > 0;
		}

		[Signature("(Lfm/SingleAction<Lfm/TcpReceiveCompleteArgs;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			128,
			162,
			104
		})]
		public virtual void setOnComplete(SingleAction value)
		{
			this._onComplete = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			126,
			130,
			104
		})]
		[Signature("(Lfm/SingleAction<Lfm/TcpReceiveFailureArgs;>;)V")]
		public virtual void setOnFailure(SingleAction value)
		{
			this._onFailure = value;
		}

		[Signature("(Lfm/SingleAction<Lfm/TcpReceiveSuccessArgs;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			124,
			98,
			104
		})]
		public virtual void setOnSuccess(SingleAction value)
		{
			this._onSuccess = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			122,
			66,
			104
		})]
		public virtual void setState(object value)
		{
			this._state = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			121,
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
			118,
			66,
			105,
			104,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TcpReceiveArgs(object state, int timeout)
		{
			// The virtual setters are used, so a subclass override of setState or setTimeout runs
			// during construction.
			this.setState(state);
			this.setTimeout(timeout);
		}

		/// <summary>
		/// Delegates with a timeout of 0, so getWillTimeout returns false for objects built this
		/// way.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			116,
			130,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TcpReceiveArgs(object state) : this(state, 0)
		{
		}

		private object _state;

		private int _timeout;
	}
}
