/*
 * Builds an iOS command from two string-keyed maps, props and metaData, and works out a request
 * type from them to describe the command and pick its permission. createDesc and getPermission run
 * the same lookup in the same order. A RequestType inside the Command map of props is read first,
 * a type entry in metaData overrides it, and a vpp key in metaData takes priority over both. The
 * type is matched, ignoring case, against a fixed list of names, and an unknown type falls back to
 * a generic text and a null permission.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;
using com.evsazo.entities.commands;
using java.io;
using java.lang;
using java.util;
using org.apache.commons.lang3;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandIOSPlist : CommandData
	{
		[HideFromJava]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void initIOSPlist()
		{
		}

		/// <summary>
		/// Holds the command payload; only its Command entry is read here, and that entry counts
		/// only when its value is a Map.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap props;

		/// <summary>
		/// Extra data: its type entry overrides the type found in props, and the mere presence of a
		/// vpp key marks the command as an app install or uninstall.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap metaData;

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(18)]
		public virtual HashMap getMetaData()
		{
			return metaData;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[] { 159, 137, 130, 104 })]
		public virtual void setMetaData(HashMap metaData)
		{
			this.metaData = metaData;
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(26)]
		public virtual HashMap getProps()
		{
			return props;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[] { 159, 135, 130, 104 })]
		public virtual void setProps(HashMap props)
		{
			this.props = props;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 134, 98, 105 })]
		public CommandIOSPlist()
		{
		}

		[LineNumberTable(39)]
		public override CommandData genMockData()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 131, 66, 103, 123, 114, 105, 104, 110, 242,
			69, 123, 183, 123, 167, 127, 21, 135, 127, 19,
			135, 127, 21, 135, 127, 19, 167, 127, 21, 167,
			127, 19, 135, 127, 21, 167
		})]
		public override string createDesc()
		{
			// Starts empty, so with no maps or keys the type matches nothing and the generic
			// description is returned.
			string typeName = "";
			if (props != null && props.containsKey("Command"))
			{
				object command = props.get("Command");
				if (command is Map)
				{
					Map map = (Map)command;
					if (map.containsKey("RequestType"))
					{
						// The cast assumes a string value, so a value of another type makes the
						// cast fail; a null value leaves typeName null.
						typeName = (string)map.get("RequestType");
					}
				}
			}
			if (metaData != null && metaData.containsKey("type"))
			{
				// This runs after the props lookup, so metaData wins: a props RequestType of
				// "DeviceLock" with a metaData type of "EraseDevice" gives "Wipe data from
				// device".
				typeName = (string)metaData.get("type");
			}
			// This is tested before any type match, so a vpp key returns this text even when the
			// type is, say, RestartDevice; the key's value is never read.
			if (metaData != null && metaData.containsKey("vpp"))
			{
				return "Vpp Install / Uninstall";
			}
			CharSequence requestType = (CharSequence)typeName;
			// StringUtils.equalsIgnoreCase treats a null type as no match, so a null from either
			// map falls through to "IOS Command"; "restartdevice" matches just as "RestartDevice"
			// does.
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"RestartDevice"))
			{
				return "Restart the device";
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"EnableLostMode"))
			{
				return "Enable Lost Mode";
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"DisableLostMode"))
			{
				return "Disable Lost Mode";
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"EraseDevice"))
			{
				return "Wipe data from device";
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"ClearPasscode"))
			{
				return "Clear Passcode";
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"DeviceLock"))
			{
				return "Lock device";
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"InstallApplication"))
			{
				return "Install Packages";
			}
			// Reached for any type not listed above, including the empty default.
			return "IOS Command";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 119, 66, 103, 123, 114, 105, 104, 110, 242,
			69, 123, 183, 123, 135, 127, 21, 135, 127, 19,
			135, 127, 21, 135, 127, 19, 167, 127, 21, 167,
			127, 19, 135, 127, 21, 135
		})]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Same lookup as createDesc; the two must stay in step so that each description lines
			// up with its permission.
			string typeName = "";
			if (props != null && props.containsKey("Command"))
			{
				object command = props.get("Command");
				if (command is Map)
				{
					Map map = (Map)command;
					if (map.containsKey("RequestType"))
					{
						typeName = (string)map.get("RequestType");
					}
				}
			}
			if (metaData != null && metaData.containsKey("type"))
			{
				typeName = (string)metaData.get("type");
			}
			if (metaData != null && metaData.containsKey("vpp"))
			{
				// This is the same permission that InstallApplication and CommandIOSInstallApp
				// return.
				return ACLConsts.PermissionsAC1.ovn;
			}
			CharSequence requestType = (CharSequence)typeName;
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"RestartDevice"))
			{
				return ACLConsts.PermissionsAC1.ouz;
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"EnableLostMode"))
			{
				// EnableLostMode, DisableLostMode, ClearPasscode and DeviceLock all share this
				// permission, which CommandLock also returns.
				return ACLConsts.PermissionsAC1.ovj;
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"DisableLostMode"))
			{
				return ACLConsts.PermissionsAC1.ovj;
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"EraseDevice"))
			{
				return ACLConsts.PermissionsAC1.ovz;
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"ClearPasscode"))
			{
				return ACLConsts.PermissionsAC1.ovj;
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"DeviceLock"))
			{
				return ACLConsts.PermissionsAC1.ovj;
			}
			if (StringUtils.equalsIgnoreCase(requestType, (CharSequence)"InstallApplication"))
			{
				return ACLConsts.PermissionsAC1.ovn;
			}
			// Unknown or missing types get no permission, so callers must allow for null.
			return null;
		}

		[HideFromJava]
		static CommandIOSPlist()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandIOSPlist(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
