/*
 * Carries a new device name plus an optional map of extra parameters, describes the change as
 * text, and declares which platforms and minimum version may receive it. The no-argument and
 * one-argument constructors start params as an empty HashMap. The two-argument constructor ends
 * with the caller's map instead, which may be null.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using evsazo.security;

namespace com.evsazo.entities.commands

{
	[System.Serializable]
	public class CommandChangeDeviceName : CommandData
	{

		private string deviceName;


		public static string DEFAULT_SETTINGS_KEY = "device_name";

		public static string DEFAULT_SETTINGS_TYPE = "global";
        private HashMap @params;

		[LineNumberTable(new byte[]
	{
		159,
		133,
		66,
		233,
		42,
		236,
		87,
		104
	})]
		public CommandChangeDeviceName(string deviceName)
		{
			@params = new HashMap();
			this.deviceName = deviceName;
		}

		[LineNumberTable(17)]
		public virtual string getDeviceName()
		{
			return deviceName;
		}

		[LineNumberTable(new byte[]
	{
		159,
		137,
		98,
		104
	})]
		public virtual void setDeviceName(string deviceName)
		{
			this.deviceName = deviceName;
		}

		[LineNumberTable(25)]
		public virtual HashMap getParams()
		{
			// Returns the live map, so callers can add entries in place.
			return @params;
		}

		[LineNumberTable(new byte[]
	{
		159,
		135,
		98,
		104
	})]
		public virtual void setParams(HashMap @params)
		{
			this.@params = @params;
		}

		[LineNumberTable(new byte[]
	{
		159,
		134,
		98,
		233,
		45,
		236,
		85
	})]
		public CommandChangeDeviceName()
		{
			@params = new HashMap();
		}

		[LineNumberTable(new byte[]
	{
		159,
		133,
		162,
		233,
		39,
		236,
		90,
		104,
		104
	})]
		public CommandChangeDeviceName(string deviceName, HashMap @params)
		{
			this.@params = new HashMap();
			this.deviceName = deviceName;
			// Overwrites the map created just above; passing null leaves params null.
			this.@params = @params;
		}

		[LineNumberTable(46)]
		public override CommandData genMockData() => new CommandChangeDeviceName("Mock Device Name");

		[LineNumberTable(51)]
		public override ACLConsts.PermissionsAC1 getPermission() => ACLConsts.PermissionsAC1.eov;

		/// <summary>
		/// For "Lobby" this yields "Change device name to Lobby".
		/// </summary>
		[LineNumberTable(56)]
		public override string createDesc() => new StringBuilder().append("Change device name to ").append(deviceName).toString();

        [LineNumberTable(new byte[]
	{
		159,
		127,
		98,
		103,
		127,
		6,
		108
	})]
		public override CommandRequirements getCommandRequirements()
		{

			// A fresh requirements object is built on every call, so a caller can change it
			// without affecting later calls.
			CommandRequirements commandRequirements = new CommandRequirements();
            commandRequirements.setSupportedOS(new string[] {
                "ANDROID", 
                "TIZEN", 
                "WEBOS", 
            });
			// The minimum version is a plain integer, and the three OS names above are the only
			// ones listed as supported.
			commandRequirements.setMinVersion(251106617);
			return commandRequirements;
		}
	}

}
