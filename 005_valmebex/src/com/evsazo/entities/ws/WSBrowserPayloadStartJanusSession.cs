/*
 * Gathers the settings needed to start a Janus session for one device: a base address, an integer
 * endpoint id, a session id and the device id. It also holds optional maps for properties and ICE
 * data. The four core values come from the constructor. The remaining maps start null and are
 * attached through setters.
 */
using java.lang;
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadStartJanusSession : WSBrowserPayload
	{
		internal string janusBaseAddr;

		/// <summary>
		/// A primitive int, so it reads 0 rather than null when an instance is created without the
		/// four-argument constructor.
		/// </summary>
		internal int endpointID;

		internal string sessionID;

		/// <summary>
		/// This payload has its own deviceID field because it derives from WSBrowserPayload, not
		/// from WSBrowserToDevicePayload.
		/// </summary>
		internal string deviceID;

		internal HashMap props;

		/// <summary>
		/// The Signature attribute records the element type as HashMap. The field itself is a raw
		/// ArrayList, so storing other element types is not prevented at runtime.
		/// </summary>
		[Signature("Ljava/util/ArrayList<Ljava/util/HashMap;>;")]
		internal ArrayList iceServers;

		internal HashMap ice;

		[LineNumberTable(new byte[] { 159, 137, 66, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadStartJanusSession()
		{
		}

		/// <summary>
		/// Chains to the empty constructor, then fills the four core values. props, iceServers and
		/// ice stay null. For example, arguments ("a", 7, "s", "d") give getEndpointID() 7 and
		/// getIce() null.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 137, 162, 105, 104, 104, 104, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadStartJanusSession(string janusBaseAddr, int endpointID, string sessionID, string deviceID)
			: this()
		{
			this.janusBaseAddr = janusBaseAddr;
			this.endpointID = endpointID;
			this.sessionID = sessionID;
			this.deviceID = deviceID;
		}

		[LineNumberTable(31)]
		public virtual HashMap getProps()
		{
			return props;
		}

		[LineNumberTable(new byte[] { 159, 134, 162, 104 })]
		public virtual void setProps(HashMap props)
		{
			this.props = props;
		}

		[LineNumberTable(39)]
		public virtual string getDeviceID()
		{
			return deviceID;
		}

		[LineNumberTable(new byte[] { 159, 132, 162, 104 })]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}

		[LineNumberTable(47)]
		public virtual string getJanusBaseAddr()
		{
			return janusBaseAddr;
		}

		[LineNumberTable(new byte[] { 159, 130, 162, 104 })]
		public virtual void setJanusBaseAddr(string janusBaseAddr)
		{
			this.janusBaseAddr = janusBaseAddr;
		}

		[LineNumberTable(55)]
		public virtual int getEndpointID()
		{
			return endpointID;
		}

		[LineNumberTable(new byte[] { 159, 128, 162, 104 })]
		public virtual void setEndpointID(int endpointID)
		{
			this.endpointID = endpointID;
		}

		[LineNumberTable(63)]
		public virtual string getSessionID()
		{
			return sessionID;
		}

		[LineNumberTable(new byte[] { 159, 126, 162, 104 })]
		public virtual void setSessionID(string sessionID)
		{
			this.sessionID = sessionID;
		}

		/// <summary>
		/// Returns the stored list itself, so callers that change it change this payload.
		/// </summary>
		[Signature("()Ljava/util/ArrayList<Ljava/util/HashMap;>;")]
		[LineNumberTable(71)]
		public virtual ArrayList getIceServers()
		{
			return iceServers;
		}

		[Signature("(Ljava/util/ArrayList<Ljava/util/HashMap;>;)V")]
		[LineNumberTable(new byte[] { 159, 124, 162, 104 })]
		public virtual void setIceServers(ArrayList iceServers)
		{
			this.iceServers = iceServers;
		}

		[LineNumberTable(79)]
		public virtual HashMap getIce()
		{
			return ice;
		}

		[LineNumberTable(new byte[] { 159, 122, 162, 104 })]
		public virtual void setIce(HashMap ice)
		{
			this.ice = ice;
		}
	}
}
