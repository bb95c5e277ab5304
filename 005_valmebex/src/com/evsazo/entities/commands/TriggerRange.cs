using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using org.apache.commons.lang3;
using CharSequence = java.lang.CharSequence;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// A trigger with an inside and an outside: onEnterAction runs when the condition starts to
	/// hold (entering the area, connecting, the schedule window opening), onExitAction when it
	/// stops.
	/// </summary>
	[Serializable]
	public class TriggerRange : TriggerData
	{
		private const long serialVersionUID = 1L;

		public const string ACTION_START = "ACTION_START";

		public const string ACTION_STOP = "ACTION_STOP";

		internal string onEnterAction;

		internal string onExitAction;

		public TriggerRange()
		{
		}

		public TriggerRange(string onEnterAction, string onExitAction)
		{
			this.onEnterAction = onEnterAction;
			this.onExitAction = onExitAction;
		}

		public virtual string getOnEnterAction()
		{
			return onEnterAction;
		}

		public virtual void setOnEnterAction(string onEnterAction)
		{
			this.onEnterAction = onEnterAction;
		}

		public virtual string getOnExitAction()
		{
			return onExitAction;
		}

		public virtual void setOnExitAction(string onExitAction)
		{
			this.onExitAction = onExitAction;
		}

		/// <summary>
		/// Changed when the type differs or either action differs (case-sensitive).
		/// </summary>
		public override bool checkIfHasChanges(TriggerData triggerData)
		{
			if (base.checkIfHasChanges(triggerData))
			{
				return true;
			}
			TriggerRange other = (TriggerRange)triggerData;
			return !StringUtils.equals(CharSequence.Cast(onEnterAction), CharSequence.Cast(other.onEnterAction))
				|| !StringUtils.equals(CharSequence.Cast(onExitAction), CharSequence.Cast(other.onExitAction));
		}

		[HideFromJava]
		protected TriggerRange(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
