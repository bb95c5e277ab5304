/*
 * Carries the details of a request send that failed: the error, an address, a candidate pair id
 * and a relay address. Code in the same assembly fills it in through the internal setters, and
 * anyone can read it through the public getters. Every field stays null until its setter runs, and
 * each getter returns whatever was last stored, with no checks.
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
	internal class IceSendRequestFailureArgs : java.lang.Object
	{
		private TransportAddress _address = null;

		private string _candidatePairId = null;

		/// <summary>
		/// Unlike the other fields it has no explicit initializer, but as a reference field it
		/// still starts as null.
		/// </summary>
		private Error _error;

		private TransportAddress _turnRelay = null;

		[LineNumberTable(18)]
		public virtual Error getError()
		{
			return this._error;
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IceSendRequestFailureArgs()
		{
		}

		[LineNumberTable(new byte[] { 159, 134, 130, 104 })]
		internal virtual void setCandidatePairId(string value)
		{
			// There is no validation here, so null or an empty string is stored as given and
			// getCandidatePairId returns it unchanged.
			this._candidatePairId = value;
		}

		[LineNumberTable(new byte[] { 159, 133, 130, 104 })]
		internal virtual void setError(Error value)
		{
			this._error = value;
		}

		[LineNumberTable(new byte[] { 159, 135, 130, 104 })]
		internal virtual void setAddress(TransportAddress value)
		{
			this._address = value;
		}

		[LineNumberTable(new byte[] { 159, 132, 130, 104 })]
		internal virtual void setTurnRelay(TransportAddress value)
		{
			// A null argument is kept as is, so callers reading getTurnRelay must handle null when
			// no relay was ever set.
			this._turnRelay = value;
		}

		[LineNumberTable(10)]
		public virtual TransportAddress getAddress()
		{
			return this._address;
		}

		[LineNumberTable(14)]
		public virtual string getCandidatePairId()
		{
			return this._candidatePairId;
		}

		[LineNumberTable(22)]
		public virtual TransportAddress getTurnRelay()
		{
			return this._turnRelay;
		}
	}
}
