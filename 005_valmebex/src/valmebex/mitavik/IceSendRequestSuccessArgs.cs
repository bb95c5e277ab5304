/*
 * Holds the outcome of a request send that succeeded: the response message, a remote address, the
 * scheduled item involved, and whether the exchange was relayed. setRemoteAddress and setResponse
 * are internal, but setRelayed and setItem are public. Code outside the assembly can therefore
 * change only the flag and the item. All references start null and the flag starts false.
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
	internal class IceSendRequestSuccessArgs : java.lang.Object
	{
		private ScheduledItem _item = null;

		/// <summary>
		/// Stays false until setRelayed is called, so a result built without that call reads as not
		/// relayed.
		/// </summary>
		private bool _relayed = false;

		private TransportAddress _remoteAddress = null;

		private Message _response = null;

		[LineNumberTable(22)]
		public virtual Message getResponse()
		{
			return this._response;
		}

		[LineNumberTable(10)]
		public virtual ScheduledItem getItem()
		{
			return this._item;
		}

		[LineNumberTable(18)]
		public virtual TransportAddress getRemoteAddress()
		{
			return this._remoteAddress;
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IceSendRequestSuccessArgs()
		{
		}

		[LineNumberTable(new byte[] { 159, 133, 130, 104 })]
		internal virtual void setRemoteAddress(TransportAddress value)
		{
			this._remoteAddress = value;
		}

		[LineNumberTable(new byte[] { 159, 132, 130, 104 })]
		internal virtual void setResponse(Message value)
		{
			this._response = value;
		}

		[LineNumberTable(new byte[] { 159, 134, 129, 67, 104 })]
		public virtual void setRelayed(bool value)
		{
			// The bool is turned into an int and back, which leaves it unchanged: true becomes 1,
			// and 1 != 0 gives true again.
			int num = (value ? 1 : 0);
			this._relayed = num != 0;
		}

		[LineNumberTable(14)]
		public virtual bool getRelayed()
		{
			return this._relayed;
		}

		[LineNumberTable(new byte[] { 159, 135, 130, 104 })]
		public virtual void setItem(ScheduledItem value)
		{
			// Public, unlike the address and response setters, so code outside the assembly can
			// also replace the item.
			this._item = value;
		}
	}
}
