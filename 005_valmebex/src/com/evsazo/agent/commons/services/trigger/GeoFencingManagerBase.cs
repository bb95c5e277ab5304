namespace com.evsazo.agent.commons.services.trigger
{
	/// <summary>
	/// Geo-fencing triggers: a platform subclass watches the device position against each TriggerGeo's circle.
	/// </summary>
	public abstract class GeoFencingManagerBase : TriggerManagerBase
	{
		protected internal override string getTriggerType()
		{
			return "TriggerGeo";
		}
	}
}
