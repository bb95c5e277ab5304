/*
 * Carries a deviceID, an authToken and a browserSessionID on a WSDevicePayload. The three values
 * are set together by the three-argument constructor, or one at a time through the setters. Each
 * getter returns the stored string unchanged, or null if it was never set.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSDevicePayloadAuth : WSDevicePayload
	{
		/// <summary>
		/// All three fields are internal, so code in the same assembly can read or replace them
		/// without the accessors.
		/// </summary>
		internal string deviceID;

		internal string authToken;

		internal string browserSessionID;

		[LineNumberTable(13)]
		public virtual string getBrowserSessionID()
		{
			return browserSessionID;
		}

		[LineNumberTable(new byte[] { 159, 138, 98, 104 })]
		public virtual void setBrowserSessionID(string browserSessionID)
		{
			this.browserSessionID = browserSessionID;
		}

		[LineNumberTable(21)]
		public virtual string getDeviceID()
		{
			return deviceID;
		}

		[LineNumberTable(new byte[] { 159, 136, 98, 104 })]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}

		[LineNumberTable(29)]
		public virtual string getAuthToken()
		{
			return authToken;
		}

		[LineNumberTable(new byte[] { 159, 134, 98, 104 })]
		public virtual void setAuthToken(string authToken)
		{
			this.authToken = authToken;
		}

		/// <summary>
		/// Chains to the parameterless constructor, then assigns deviceID, authToken and
		/// browserSessionID in that order. None of the values is checked for null or empty.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 133, 66, 105, 104, 104, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSDevicePayloadAuth(string deviceID, string authToken, string browserSessionID)
			: this()
		{
			this.deviceID = deviceID;
			this.authToken = authToken;
			this.browserSessionID = browserSessionID;
		}

		/// <summary>
		/// Leaves all three strings null. Callers that use this constructor must fill the values
		/// through the setters.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 132, 130, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSDevicePayloadAuth()
		{
		}
	}
}
