/*
 * Reports a successful response send. It has the same three fields as the completion record: the
 * response message, the address and a relay address. It derives from Dynamic, fills its fields
 * through internal setters and exposes public getters. Each field is null until set.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using valmebex.mitavik;
using valmebex.mitavik.stun;
using System.Security.Permissions;

namespace valmebex.mitavik
{
	internal class IceSendResponseSuccessArgs : Dynamic
	{
		private TransportAddress _address = null;

		private Message _response = null;

		private TransportAddress _turnRelay = null;

		[LineNumberTable(9)]
		public virtual TransportAddress getAddress()
		{
			return this._address;
		}

		[LineNumberTable(13)]
		public virtual Message getResponse()
		{
			return this._response;
		}

		[LineNumberTable(17)]
		public virtual TransportAddress getTurnRelay()
		{
			// Gives back whatever setTurnRelay last stored, or null if it never ran.
			return this._turnRelay;
		}

		[LineNumberTable(new byte[] { 159, 137, 98, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IceSendResponseSuccessArgs()
		{
		}

		[LineNumberTable(new byte[] { 159, 136, 98, 104 })]
		internal virtual void setAddress(TransportAddress value)
		{
			// No validation; a null address is stored and returned by getAddress.
			this._address = value;
		}

		[LineNumberTable(new byte[] { 159, 135, 98, 104 })]
		internal virtual void setResponse(Message value)
		{
			this._response = value;
		}

		[LineNumberTable(new byte[] { 159, 134, 98, 104 })]
		internal virtual void setTurnRelay(TransportAddress value)
		{
			this._turnRelay = value;
		}
	}
}
