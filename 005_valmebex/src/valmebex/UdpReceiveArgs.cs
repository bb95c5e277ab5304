/*
 * Holds the three callbacks and the caller's state object for one UDP receive request, as plain
 * settable fields. The constructor stores only the state, so all three callbacks stay null until
 * their setters are called. No setter checks its argument, so null can be stored at any time.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public partial class UdpReceiveArgs : Dynamic
	{
		private SingleAction _onSuccess;

		private SingleAction _onFailure;

		private SingleAction _onComplete;

		/// <summary>
		/// Opaque caller value that this class never reads or changes after storing it.
		/// </summary>
		private object _state;

		[LineNumberTable(new byte[] { 159, 126, 98, 104 })]
		public virtual void setState(object value)
		{
			_state = value;
		}

		[Signature("()Lfm/SingleAction<Lfm/UdpReceiveCompleteArgs;>;")]
		[LineNumberTable(16)]
		public virtual SingleAction getOnComplete()
		{
			return _onComplete;
		}

		[Signature("()Lfm/SingleAction<Lfm/UdpReceiveFailureArgs;>;")]
		[LineNumberTable(23)]
		public virtual SingleAction getOnFailure()
		{
			return _onFailure;
		}

		[Signature("()Lfm/SingleAction<Lfm/UdpReceiveSuccessArgs;>;")]
		[LineNumberTable(30)]
		public virtual SingleAction getOnSuccess()
		{
			return _onSuccess;
		}

		[LineNumberTable(37)]
		public virtual object getState()
		{
			return _state;
		}

		[Signature("(Lfm/SingleAction<Lfm/UdpReceiveCompleteArgs;>;)V")]
		[LineNumberTable(new byte[] { 159, 131, 66, 104 })]
		public virtual void setOnComplete(SingleAction value)
		{
			_onComplete = value;
		}

		[Signature("(Lfm/SingleAction<Lfm/UdpReceiveFailureArgs;>;)V")]
		[LineNumberTable(new byte[] { 159, 130, 162, 104 })]
		public virtual void setOnFailure(SingleAction value)
		{
			_onFailure = value;
		}

		[Signature("(Lfm/SingleAction<Lfm/UdpReceiveSuccessArgs;>;)V")]
		[LineNumberTable(new byte[] { 159, 128, 130, 104 })]
		public virtual void setOnSuccess(SingleAction value)
		{
			_onSuccess = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 124, 98, 105, 106 })]
		public UdpReceiveArgs(object state)
		{
			setState(state);
		}
	}
}
