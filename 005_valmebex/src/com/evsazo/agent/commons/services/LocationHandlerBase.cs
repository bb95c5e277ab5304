using java.lang;

namespace com.evsazo.agent.commons.services
{
	/// <summary>
	/// The location reporter as the hub exposes it. After a location reaches the server the
	/// pending-location window restarts.
	/// </summary>
	public abstract class LocationHandlerBase : Object
	{
		protected internal long pendingLocationSince;

		/// <summary>
		/// Restarts the pending-location window from now.
		/// </summary>
		public virtual void resetPendingLocationInsideTime()
		{
			pendingLocationSince = java.lang.System.currentTimeMillis();
		}
	}
}
