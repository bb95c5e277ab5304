/*
 * Describes a response to be sent: the response message, a target address, an optional relay
 * address and three callbacks. The constructor alone enforces rules: response and address must
 * both be non-null. The public setters do no checks afterwards, so either can later be set back to
 * null. The callbacks and relay start null and are only stored here; nothing in this class invokes
 * them.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using valmebex.mitavik;
using valmebex.mitavik.stun;
using System.Security.Permissions;

namespace valmebex.mitavik
{
	internal class IceSendResponseArgs : java.lang.Object
	{
		private TransportAddress _address = null;

		/// <summary>
		/// The Signature attribute records that this callback takes IceSendResponseCompleteArgs.
		/// The failure and success callbacks below follow the same pattern with their own argument
		/// types.
		/// </summary>
		[Signature("Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseCompleteArgs;>;")]
		private IAction1 _onComplete = null;

		[Signature("Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseFailureArgs;>;")]
		private IAction1 _onFailure = null;

		[Signature("Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseSuccessArgs;>;")]
		private IAction1 _onSuccess = null;

		private Message _response = null;

		private TransportAddress _turnRelay = null;

		[LineNumberTable(new byte[] { 159, 126, 66, 104 })]
		public virtual void setResponse(Message value)
		{
			this._response = value;
		}

		[LineNumberTable(new byte[] { 159, 130, 66, 104 })]
		public virtual void setAddress(TransportAddress value)
		{
			this._address = value;
		}

		[LineNumberTable(12)]
		public virtual TransportAddress getAddress()
		{
			return this._address;
		}

		[LineNumberTable(16)]
		[Signature("()Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseCompleteArgs;>;")]
		public virtual IAction1 getOnComplete()
		{
			return this._onComplete;
		}

		[LineNumberTable(20)]
		[Signature("()Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseFailureArgs;>;")]
		public virtual IAction1 getOnFailure()
		{
			return this._onFailure;
		}

		[LineNumberTable(24)]
		[Signature("()Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseSuccessArgs;>;")]
		public virtual IAction1 getOnSuccess()
		{
			return this._onSuccess;
		}

		[LineNumberTable(28)]
		public virtual Message getResponse()
		{
			return this._response;
		}

		[LineNumberTable(32)]
		public virtual TransportAddress getTurnRelay()
		{
			return this._turnRelay;
		}

		[LineNumberTable(new byte[]
		{
			159, 133, 66, 105, 100, 150, 100, 150, 104, 106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IceSendResponseArgs(Message response, TransportAddress address)
		{
			// Response is checked before address, so when both are null the exception message
			// names the response.
			if (response == null)
			{
				global::java.lang.Exception t = new global::java.lang.Exception("response cannot be null.");
				// The plain java.lang.Exception is wrapped in a RuntimeException, so the error
				// surfaces as an unchecked exception whose cause carries the message.
				throw new RuntimeException(t);
			}
			if (address == null)
			{
				global::java.lang.Exception t2 = new global::java.lang.Exception("address cannot be null.");
				throw new RuntimeException(t2);
			}
			// The fields are assigned through the virtual setters rather than directly. A subclass
			// that overrides setResponse or setAddress will therefore run its override during
			// construction, before its own constructor body.
			this.setResponse(response);
			this.setAddress(address);
		}

		[LineNumberTable(new byte[] { 159, 129, 66, 104 })]
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseCompleteArgs;>;)V")]
		public virtual void setOnComplete(IAction1 value)
		{
			this._onComplete = value;
		}

		[LineNumberTable(new byte[] { 159, 128, 66, 104 })]
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseFailureArgs;>;)V")]
		public virtual void setOnFailure(IAction1 value)
		{
			this._onFailure = value;
		}

		[LineNumberTable(new byte[] { 159, 127, 66, 104 })]
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/IceSendResponseSuccessArgs;>;)V")]
		public virtual void setOnSuccess(IAction1 value)
		{
			this._onSuccess = value;
		}

		[LineNumberTable(new byte[] { 159, 125, 66, 104 })]
		public virtual void setTurnRelay(TransportAddress value)
		{
			this._turnRelay = value;
		}
	}
}
