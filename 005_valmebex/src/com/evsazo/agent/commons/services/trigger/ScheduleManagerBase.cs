namespace com.evsazo.agent.commons.services.trigger
{
	/// <summary>
	/// Schedule triggers: a platform subclass runs each TriggerSchedule's action at its times.
	/// </summary>
	public abstract class ScheduleManagerBase : TriggerManagerBase
	{
		protected internal override string getTriggerType()
		{
			return "TriggerSchedule";
		}
	}
}
