/*
 * Carries one HDMI CEC command as a string, and the six constants below name the values the class
 * declares. Its description is fixed and does not mention the command.
 */
using IKVM.Attributes;
using evsazo.security;

namespace com.evsazo.entities.commands

{


	[System.Serializable]
	public class CommandCec : CommandData
	{
		public const string CEC_COMMAND_ONE_TOUCH_PLAY = "CEC_COMMAND_ONE_TOUCH_PLAY";

		public const string CEC_COMMAND_POWER_ON = "CEC_COMMAND_POWER_ON";

		public const string CEC_COMMAND_POWER_OFF = "CEC_COMMAND_POWER_OFF";

		public const string CEC_COMMAND_STANDBY = "CEC_COMMAND_STANDBY";

		public const string CEC_COMMAND_ENABLE_HDMI_CEC_SETTINGS = "CEC_COMMAND_ENABLE_HDMI_CEC_SETTINGS";

		public const string CEC_COMMAND_DISABLE_HDMI_CEC_SETTINGS = "CEC_COMMAND_DISABLE_HDMI_CEC_SETTINGS";

		private string command;

		[LineNumberTable(6)]
		public CommandCec()
		{

		}

		[LineNumberTable(18)]
		public virtual string getCommand()
		{

			return command;
		}

		[LineNumberTable(new byte[]
	{
		159,
		137,
		130,
		104
	})]
		public virtual void setCommand(string command)
		{
			// Stores any string as given; nothing checks it against the constants, so an unlisted
			// value passes through unchanged.
			this.command = command;
		}

		[LineNumberTable(27)]
		public override CommandData genMockData() => null;

		[LineNumberTable(32)]
		public override ACLConsts.PermissionsAC1 getPermission() => ACLConsts.PermissionsAC1.eov;

		/// <summary>
		/// Returns the same text for every command value.
		/// </summary>
		[LineNumberTable(37)]
		public override string createDesc() => "HDMI CEC Command";
	}

}
