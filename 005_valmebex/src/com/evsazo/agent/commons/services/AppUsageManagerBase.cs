using java.lang;

namespace com.evsazo.agent.commons.services
{
	/// <summary>
	/// The app-usage collector as the hub exposes it: a platform subclass sends the usage again
	/// on request.
	/// </summary>
	public abstract class AppUsageManagerBase : Object
	{
		/// <summary>
		/// Sends all stored app usage to the server again.
		/// </summary>
		public abstract void resyncall();
	}
}
