namespace com.evsazo.agent.commons.services.trigger
{
	/// <summary>
	/// Startup triggers: a platform subclass runs each TriggerStartup's action when the agent starts.
	/// </summary>
	public abstract class TriggerStartupBase : TriggerManagerBase
	{
		protected internal override string getTriggerType()
		{
			return "TriggerStartup";
		}
	}
}
