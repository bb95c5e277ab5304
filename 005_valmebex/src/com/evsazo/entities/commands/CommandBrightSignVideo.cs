/*
 * Describes a video command as an action code plus an optional value, and maps the known codes to
 * readable descriptions. Only the "change-mode" action reads value; the power-save actions ignore
 * it.
 */
using IKVM.Attributes;
using java.lang;
using evsazo.security;

namespace com.evsazo.entities.commands

{


	[System.Serializable]
	public class CommandBrightSignVideo : CommandData
	{
		private const long serialVersionUID = 1L;

		private string action;
		private string value;

		[LineNumberTable(new byte[]
	{
		159, 133, 66, 105, 104, 104
	})]
		public CommandBrightSignVideo(string action, string value)
		{
			this.action = action;
			this.value = value;
		}

		[LineNumberTable(new byte[]
	{
		159, 134, 98, 105
	})]
		public CommandBrightSignVideo()
		{

		}

		[LineNumberTable(41)]
		public virtual string getAction()
		{

			return action;
		}

		[LineNumberTable(42)]
		public virtual void setAction(string action)
		{
			this.action = action;
		}

		[LineNumberTable(43)]
		public virtual string getValue()
		{

			return value;
		}

		[LineNumberTable(44)]
		public virtual void setValue(string value)
		{
			this.value = value;
		}

		/// <summary>
		/// The sample uses a power-save action, so a null value is enough.
		/// </summary>
		[LineNumberTable(48)]
		public override CommandData genMockData() => new CommandBrightSignVideo("power-save-off", null);

		[LineNumberTable(new byte[]
	{
		159, 129, 98, 111, 127, 90, 103, 135,
		127, 25, 103
	})]
		public override string createDesc()
		{
			// A missing action yields just "Video".
			if (action == null)
			{
				return "Video";
			}
			switch (action)
			{
				case "power-save-on":
					return "Enable HDMI power-save";
				case "power-save-off":
					return "Disable HDMI power-save";
				case "change-mode":
					// Both null and empty values fall back to the generic text; value "X" gives
					// "Change video mode to X".
					if (value != null && !String.instancehelper_isEmpty(value))
					{
						return new StringBuilder().append("Change video mode to ").append(value).toString();
					}
					return "Change video mode";
				default:
					// An unknown action such as "reboot" gives "Video: reboot", and value is
					// ignored.
					return new StringBuilder().append("Video: ").append(action).toString();
			}
		}

		[LineNumberTable(68)]
		public override ACLConsts.PermissionsAC1 getPermission() => ACLConsts.PermissionsAC1.eov;
	}

}
