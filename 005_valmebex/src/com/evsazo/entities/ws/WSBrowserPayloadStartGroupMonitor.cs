/*
 * Names a groupID and carries a sessionData map on a WSBrowserPayload. Both start null and are
 * filled only through the setters.
 */
using java.lang;
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadStartGroupMonitor : WSBrowserPayload
	{
		internal string groupID;

		/// <summary>
		/// A raw HashMap with no declared key or value types. The setter keeps the caller's map by
		/// reference, so later changes to that map show here.
		/// </summary>
		internal HashMap sessionData;

		[LineNumberTable(11)]
		public virtual HashMap getSessionData()
		{
			return sessionData;
		}

		[LineNumberTable(new byte[] { 159, 139, 162, 104 })]
		public virtual void setSessionData(HashMap sessionData)
		{
			this.sessionData = sessionData;
		}

		[LineNumberTable(new byte[] { 159, 138, 130, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadStartGroupMonitor()
		{
		}

		[LineNumberTable(22)]
		public virtual string getGroupID()
		{
			return groupID;
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 104 })]
		public virtual void setGroupID(string groupID)
		{
			this.groupID = groupID;
		}
	}
}
