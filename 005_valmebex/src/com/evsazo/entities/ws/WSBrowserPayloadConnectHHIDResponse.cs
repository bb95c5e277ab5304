/*
 * A data holder with two strings, hhid and hhidConnectionID, built on WSBrowserPayload. Callers
 * either pass both values to the two-argument constructor or create an empty instance and use the
 * setters. The getters return whatever was last stored, which is null if nothing was set.
 */
using java.lang;
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadConnectHHIDResponse : WSBrowserPayload
	{
		/// <summary>
		/// Internal rather than private, so code in the same assembly can read or overwrite it
		/// without going through the accessors.
		/// </summary>
		internal string hhid;

		internal string hhidConnectionID;

		[LineNumberTable(new byte[] { 159, 141, 162, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadConnectHHIDResponse()
		{
		}

		/// <summary>
		/// Calls the parameterless constructor first, so base-class construction finishes before
		/// either field is assigned.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 140, 130, 105, 104, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadConnectHHIDResponse(string hhid, string hhidConnectionID)
			: this()
		{
			this.hhid = hhid;
			this.hhidConnectionID = hhidConnectionID;
		}

		[LineNumberTable(16)]
		public virtual string getHhid()
		{
			return hhid;
		}

		[LineNumberTable(new byte[] { 159, 137, 66, 104 })]
		public virtual void setHhid(string hhid)
		{
			this.hhid = hhid;
		}

		[LineNumberTable(24)]
		public virtual string getHhidConnectionID()
		{
			return hhidConnectionID;
		}

		[LineNumberTable(new byte[] { 159, 135, 66, 104 })]
		public virtual void setHhidConnectionID(string hhidConnectionID)
		{
			this.hhidConnectionID = hhidConnectionID;
		}
	}
}
