using System;
using java.lang;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Shows a short text notice on the device; the hub's handleToast displays it.
	/// </summary>
	[Serializable]
	public class ToastCommand : CommandData
	{
		/// <summary>
		/// How long the notice stays up.
		/// </summary>
		public enum Duration
		{
			LENGTH_SHORT,
			LENGTH_LONG
		}

		internal string message;

		internal Duration duration;

		public ToastCommand()
		{
		}

		public ToastCommand(string message, Duration duration)
		{
			this.message = message;
			this.duration = duration;
		}

		public virtual string getMessage()
		{
			return message;
		}

		public virtual void setMessage(string message)
		{
			this.message = message;
		}

		public virtual Duration getDuration()
		{
			return duration;
		}

		public virtual void setDuration(Duration duration)
		{
			this.duration = duration;
		}

		public override CommandData genMockData()
		{
			return new ToastCommand("toast", Duration.LENGTH_SHORT);
		}

		public override string createDesc()
		{
			return "Toast: " + message;
		}

		public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
		{
			return global::evsazo.security.ACLConsts.PermissionsAC1.ovi;
		}
	}
}
