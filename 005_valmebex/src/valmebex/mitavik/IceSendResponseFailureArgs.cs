/*
 * Reports a failed response send: the response message, the address, a relay address and the
 * java.lang.Exception that was captured. Like the completion record it derives from Dynamic, fills
 * its fields through internal setters and exposes public getters. All fields start null, so a
 * reader must handle a missing exception or relay.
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
	internal class IceSendResponseFailureArgs : Dynamic
	{
		private TransportAddress _address = null;

		/// <summary>
		/// Holds the failure cause as a java.lang.Exception. It stays null if setException was
		/// never called.
		/// </summary>
		private global::java.lang.Exception _exception = null;

		private Message _response = null;

		private TransportAddress _turnRelay = null;

		[LineNumberTable(10)]
		public virtual TransportAddress getAddress()
		{
			return this._address;
		}

		[LineNumberTable(14)]
		public virtual global::java.lang.Exception getException()
		{
			return this._exception;
		}

		[LineNumberTable(18)]
		public virtual Message getResponse()
		{
			return this._response;
		}

		[LineNumberTable(22)]
		public virtual TransportAddress getTurnRelay()
		{
			return this._turnRelay;
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IceSendResponseFailureArgs()
		{
		}

		[LineNumberTable(new byte[] { 159, 135, 130, 104 })]
		internal virtual void setAddress(TransportAddress value)
		{
			this._address = value;
		}

		[LineNumberTable(new byte[] { 159, 134, 130, 104 })]
		internal virtual void setException(global::java.lang.Exception value)
		{
			// The exception is stored by reference, and nothing here checks for null or a
			// duplicate assignment.
			this._exception = value;
		}

		[LineNumberTable(new byte[] { 159, 133, 130, 104 })]
		internal virtual void setResponse(Message value)
		{
			this._response = value;
		}

		[LineNumberTable(new byte[] { 159, 132, 130, 104 })]
		internal virtual void setTurnRelay(TransportAddress value)
		{
			this._turnRelay = value;
		}
	}
}
