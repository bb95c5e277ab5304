/*
 * Holds the requested outbound stream count, the maximum incoming stream count and the advertised
 * receiver window. The constructor sets all three, and only getters are exposed, so the values
 * cannot change afterwards.
 */
namespace valmebex.mitavik
{
	internal class SctpCapabilities : java.lang.Object
	{
		private long __advertisedReceiverWindow;
		private int __maxIncomingStreams;
		private int __requestedOutboundStreams;

		public virtual long getAdvertisedReceiverWindow()
		{
			return __advertisedReceiverWindow;
		}
		public virtual int getMaxIncomingStreams()
		{
			return __maxIncomingStreams;
		}
		public virtual int getRequestedOutboundStreams()
		{
			return __requestedOutboundStreams;
		}

		public SctpCapabilities(int requestedOutboundStreams, int maxIncomingStreams, long advertisedReceiverWindow)
		{
			__requestedOutboundStreams = requestedOutboundStreams;
			__maxIncomingStreams = maxIncomingStreams;
			__advertisedReceiverWindow = advertisedReceiverWindow;
		}
	}
}
