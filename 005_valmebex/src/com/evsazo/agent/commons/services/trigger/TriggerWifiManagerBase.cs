namespace com.evsazo.agent.commons.services.trigger
{
	/// <summary>
	/// Wi-Fi triggers: a platform subclass watches the connected network against each TriggerWifi's SSID.
	/// </summary>
	public abstract class TriggerWifiManagerBase : TriggerManagerBase
	{
		protected internal override string getTriggerType()
		{
			return "TriggerWifi";
		}
	}
}
