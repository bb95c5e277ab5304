/*
 * Defines two integer ACL constants and a Java-style enum of permissions, each carrying an int
 * value meant for bitwise mask tests. PermissionsAC1's static constructor builds 36 declared
 * constants in ordinal order, then the allValues array, then a value-to-constant HashMap. values()
 * and valueOf(int) read those two shared tables. Several constants share a value, so the map keeps
 * only the last-declared constant for each value. A separate name table, filled lazily under a
 * lock, hands out extra zero-valued instances for names outside the declared set, and these never
 * enter allValues or the map.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Object = java.lang.Object;

namespace evsazo.security
{
	/// <summary>
	/// Holds only static state; the public constructor does nothing.
	/// </summary>
	public class ACLConsts : Object
	{
		/// <summary>
		/// Set to 1 by the static constructor; the field is not readonly, so other code can
		/// reassign it after class initialization.
		/// </summary>
		public static int ACL_ALL;

		/// <summary>
		/// Set to 2 by the static constructor, also reassignable.
		/// </summary>
		public static int ACL_ANY;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(6)]
		public ACLConsts()
		{
		}

		/// <summary>
		/// Runs once, before the first use of either field, giving ACL_ALL 1 and ACL_ANY 2.
		/// </summary>
		[LineNumberTable(new byte[]
							 {
								159, 140, 98, 103
							 })]
		static ACLConsts()
		{
			ACL_ALL = 1;
			ACL_ANY = 2;
		}

		/// <summary>
		/// Each constant pairs a name and an ordinal, both passed to java.lang.Enum, with an int
		/// permission value. Most values are single bits from 1 up to int.MinValue (bit 31), REMOTE
		/// is the union of two bits, and several constants reuse the same bit.
		/// </summary>
		[Serializable]
		[InnerClass(null, Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
		[Signature("Ljava/lang/Enum<Lviso/security/ACLConsts$PermissionsAC1;>;")]
		[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Super|Modifiers.Enum)]
		public sealed class PermissionsAC1 : java.lang.Enum
		{
			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 remoteView;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 remoteTouch;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 remote;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 settings;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 power;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 smartRecovery;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 triggerCommand;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 workflow;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 usageReport;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 locate;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 manageApps;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 policies;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 vppInstall;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 message;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 lockDevice;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 remoteExec;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 advMsg;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 adhocSession;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 install;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 wol;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 depProfile;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 files;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 telemetry;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 fotaInstall;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 fotaView;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 deviceListManage;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 packageManage;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 iosCustomPlist;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 commandResults;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 accountConfig;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 wipe;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 billing;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 groupEdit;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 shobZeroTouch;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 manageDeviceUsers;

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			internal static PermissionsAC1 terminal;

			/// <summary>
			/// Permission bits of this constant, fixed at construction and read by getValue() and
			/// by the loop that builds the value map.
			/// </summary>
			private int value;

			/// <summary>
			/// Lookup from value to constant, used by valueOf(int). It is filled once in the static
			/// constructor and ends with 27 keys for 36 constants, because of the shared values.
			/// </summary>
			private static java.util.Map map;

			/// <summary>
			/// Declared constants in ordinal order; undeclared() never adds its instances here.
			/// </summary>
			[Modifiers(Modifiers.Private|Modifiers.Final|Modifiers.Static|Modifiers.Synthetic)]
			private static PermissionsAC1[] allValues;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public static void Initialize()
			{
			}

			/// <summary>
			/// Called only from the static constructor and from undeclared(); str becomes the enum
			/// name and i the ordinal.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Signature("(I)V")]
			[LineNumberTable(new byte[]
								 {
									159, 126, 98, 107, 104
								 })]
			private PermissionsAC1(string str, int i, int value) : base(str, i)
			{
				this.value = value;
				GC.KeepAlive(this);
			}

			/// <summary>
			/// Returns a copy, so callers cannot reorder or replace entries in allValues. The
			/// static constructor itself calls this, so allValues must be assigned before the map
			/// loop runs.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(12)]
			public static PermissionsAC1[] values()
			{
				return (PermissionsAC1[])allValues.Clone();
			}

			/// <summary>
			/// Name lookup is delegated to java.lang.Enum.valueOf with this class's class literal.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(12)]
			public static PermissionsAC1 valueOf(string name)
			{
				return (PermissionsAC1)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<PermissionsAC1>.Value, name);
			}

			/// <summary>
			/// Boxes the int and looks it up in map; an absent key gives null, since HashMap.get
			/// returns null for it. Example: valueOf(3) returns REMOTE, valueOf(4) returns
			/// IOS_CUSTOM_PLIST (the last of seven constants with 4), and valueOf(0) returns null
			/// because no declared constant has value 0.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(79)]
			public static PermissionsAC1 valueOf(int pageType)
			{
				return (PermissionsAC1) map.get(java.lang.Integer.valueOf(pageType));
			}

			/// <summary>
			/// The raw mask, e.g. 3 for REMOTE or int.MinValue for GROUP_EDIT; instances from
			/// undeclared() return 0.
			/// </summary>
			[LineNumberTable(83)]
			public int getValue()
			{
				return value;
			}

			[LineNumberTable(new byte[]
			{
				159, 139, 98, 114, 114, 
				127, 7, 114, 146, 146, 
				146, 147, 118, 119, 119, 
				151, 147, 115, 119, 119, 
				183, 119, 151, 147, 147, 
				119, 151, 119, 119, 119, 
				151, 147, 119, 119, 119, 
				119, 119, 116, 119, 244, 
				14, 255, 160, 233, 122, 
				171, 116, 56, 167
			})]
			static PermissionsAC1()
			{
				// Constants are created in ordinal order 0 through 35, and each ordinal argument
				// matches the constant's position in allValues. REMOTE reads remoteView.value and
				// remoteTouch.value, so those two must be constructed before it.
				remoteView = new PermissionsAC1("REMOTE_VIEW", 0, 1);
				remoteTouch = new PermissionsAC1("REMOTE_TOUCH", 1, 2);
				// 1 | 2 gives 3, so REMOTE carries both the REMOTE_VIEW and REMOTE_TOUCH bits.
				remote = new PermissionsAC1("REMOTE", 2, remoteView.value | remoteTouch.value);
				// Value 4 is shared by SETTINGS, SMARTRECOVERY, TRIGGERCOMMAND, VPP_INSTALL,
				// MESSAGE, DEPPROFILE and IOS_CUSTOM_PLIST, so a mask with bit 4 set matches all
				// seven.
				settings = new PermissionsAC1("SETTINGS", 3, 4);
				power = new PermissionsAC1("POWER", 4, 8);
				smartRecovery = new PermissionsAC1("SMARTRECOVERY", 5, 4);
				triggerCommand = new PermissionsAC1("TRIGGERCOMMAND", 6, 4);
				workflow = new PermissionsAC1("WORKFLOW", 7, 64);
				// USAGEREPORT and TELEMETRY both use 2097152; likewise POWER and WOL share 8, and
				// ADHOCSESSION and DEVICE_LIST_MANAGE share 16777216.
				usageReport = new PermissionsAC1("USAGEREPORT", 8, 2097152);
				locate = new PermissionsAC1("LOCATE", 9, 256);
				manageApps = new PermissionsAC1("MANAGEAPPS", 10, 512);
				policies = new PermissionsAC1("POLICIES", 11, 1024);
				vppInstall = new PermissionsAC1("VPP_INSTALL", 12, 4);
				message = new PermissionsAC1("MESSAGE", 13, 4);
				lockDevice = new PermissionsAC1("LOCK", 14, 8192);
				remoteExec = new PermissionsAC1("REMOTEEXEC", 15, 16384);
				advMsg = new PermissionsAC1("ADVMSG", 16, 32768);
				adhocSession = new PermissionsAC1("ADHOCSESSION", 17, 16777216);
				install = new PermissionsAC1("INSTALL", 18, 131072);
				wol = new PermissionsAC1("WOL", 19, 8);
				depProfile = new PermissionsAC1("DEPPROFILE", 20, 4);
				files = new PermissionsAC1("FILES", 21, 1048576);
				telemetry = new PermissionsAC1("TELEMETRY", 22, 2097152);
				fotaInstall = new PermissionsAC1("FOTA_INSTALL", 23, 4194304);
				fotaView = new PermissionsAC1("FOTA_VIEW", 24, 8388608);
				deviceListManage = new PermissionsAC1("DEVICE_LIST_MANAGE", 25, 16777216);
				packageManage = new PermissionsAC1("PACKAGE_MANAGE", 26, 33554432);
				iosCustomPlist = new PermissionsAC1("IOS_CUSTOM_PLIST", 27, 4);
				commandResults = new PermissionsAC1("COMMAND_RESULTS", 28, 67108864);
				accountConfig = new PermissionsAC1("ACCOUNT_CONFIG", 29, 268435456);
				wipe = new PermissionsAC1("WIPE", 30, 536870912);
				billing = new PermissionsAC1("BILLING", 31, 1073741824);
				// int.MinValue is 1 << 31, the sign bit, so any mask holding GROUP_EDIT is
				// negative. Only a bitwise AND detects it; a greater-than-zero check does not.
				groupEdit = new PermissionsAC1("GROUP_EDIT", 32, int.MinValue);
				shobZeroTouch = new PermissionsAC1("SHOB_ZERO_TOUCH", 33, 16);
				manageDeviceUsers = new PermissionsAC1("MANAGE_DEVICE_USERS", 34, 2048);
				terminal = new PermissionsAC1("TERMINAL", 35, 32);
				// Built after every constant exists, because a null entry here would reach the map
				// loop below and fail on permission.value.
				allValues = new[]
						  {
							  remoteView, remoteTouch, remote, settings, power, smartRecovery, triggerCommand, workflow, usageReport, locate, manageApps, policies, vppInstall, message, lockDevice, remoteExec, advMsg, adhocSession, install, wol, depProfile, files, telemetry, fotaInstall, fotaView, deviceListManage, packageManage, iosCustomPlist, commandResults, accountConfig, wipe, billing, groupEdit, shobZeroTouch, manageDeviceUsers, terminal
						  };
				// Each put overwrites any earlier constant with the same value, so for a shared
				// value the map keeps the one declared last: 4 maps to IOS_CUSTOM_PLIST, 8 to WOL,
				// 2097152 to TELEMETRY and 16777216 to DEVICE_LIST_MANAGE.
				map = new java.util.HashMap();
				// values() clones allValues, so this loop depends on allValues having been
				// assigned on the line above.
				foreach (PermissionsAC1 permission in values())
				{
					map.put(java.lang.Integer.valueOf(permission.value), permission);
				}
			}

			/// <summary>
			/// Each uppercase property returns the matching static field. The names differ from the
			/// fields in case, and for LOCK in spelling as well.
			/// </summary>
			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 REMOTE_VIEW
			{
				[HideFromJava]
				get
				{
					return remoteView;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 REMOTE_TOUCH
			{
				[HideFromJava]
				get
				{
					return remoteTouch;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 REMOTE
			{
				[HideFromJava]
				get
				{
					return remote;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 SETTINGS
			{
				[HideFromJava]
				get
				{
					return settings;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 POWER
			{
				[HideFromJava]
				get
				{
					return power;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 SMARTRECOVERY
			{
				[HideFromJava]
				get
				{
					return smartRecovery;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 TRIGGERCOMMAND
			{
				[HideFromJava]
				get
				{
					return triggerCommand;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 WORKFLOW
			{
				[HideFromJava]
				get
				{
					return workflow;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 USAGEREPORT
			{
				[HideFromJava]
				get
				{
					return usageReport;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 LOCATE
			{
				[HideFromJava]
				get
				{
					return locate;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 MANAGEAPPS
			{
				[HideFromJava]
				get
				{
					return manageApps;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 POLICIES
			{
				[HideFromJava]
				get
				{
					return policies;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 VPP_INSTALL
			{
				[HideFromJava]
				get
				{
					return vppInstall;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 MESSAGE
			{
				[HideFromJava]
				get
				{
					return message;
				}
			}

			/// <summary>
			/// Backed by the field lockDevice, not a field named lock.
			/// </summary>
			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 LOCK
			{
				[HideFromJava]
				get
				{
					return lockDevice;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 REMOTEEXEC
			{
				[HideFromJava]
				get
				{
					return remoteExec;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 ADVMSG
			{
				[HideFromJava]
				get
				{
					return advMsg;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 ADHOCSESSION
			{
				[HideFromJava]
				get
				{
					return adhocSession;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 INSTALL
			{
				[HideFromJava]
				get
				{
					return install;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 WOL
			{
				[HideFromJava]
				get
				{
					return wol;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 DEPPROFILE
			{
				[HideFromJava]
				get
				{
					return depProfile;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 FILES
			{
				[HideFromJava]
				get
				{
					return files;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 TELEMETRY
			{
				[HideFromJava]
				get
				{
					return telemetry;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 FOTA_INSTALL
			{
				[HideFromJava]
				get
				{
					return fotaInstall;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 FOTA_VIEW
			{
				[HideFromJava]
				get
				{
					return fotaView;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 DEVICE_LIST_MANAGE
			{
				[HideFromJava]
				get
				{
					return deviceListManage;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 PACKAGE_MANAGE
			{
				[HideFromJava]
				get
				{
					return packageManage;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 IOS_CUSTOM_PLIST
			{
				[HideFromJava]
				get
				{
					return iosCustomPlist;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 COMMAND_RESULTS
			{
				[HideFromJava]
				get
				{
					return commandResults;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 ACCOUNT_CONFIG
			{
				[HideFromJava]
				get
				{
					return accountConfig;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 WIPE
			{
				[HideFromJava]
				get
				{
					return wipe;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 BILLING
			{
				[HideFromJava]
				get
				{
					return billing;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 GROUP_EDIT
			{
				[HideFromJava]
				get
				{
					return groupEdit;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 SHOB_ZERO_TOUCH
			{
				[HideFromJava]
				get
				{
					return shobZeroTouch;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 MANAGE_DEVICE_USERS
			{
				[HideFromJava]
				get
				{
					return manageDeviceUsers;
				}
			}

			[Modifiers(Modifiers.Public|Modifiers.Final|Modifiers.Static|Modifiers.Enum)]
			public static PermissionsAC1 TERMINAL
			{
				[HideFromJava]
				get
				{
					return terminal;
				}
			}


			/// <summary>
			/// Names the command classes use that this enum does not declare. Each name gets one
			/// instance of its own, kept outside values() and the value map, with no permission
			/// bits (value 0), so a mask test against it never grants anything.
			/// </summary>
			private static java.util.Map undeclaredByName = new java.util.HashMap();

			/// <summary>
			/// Returns the cached instance for name, creating it on the first request. Holding the
			/// lock across both the get and the put means concurrent first requests for one name
			/// share a single instance, so reference comparison between later reads holds.
			/// </summary>
			private static PermissionsAC1 undeclared(string name)
			{
				lock (undeclaredByName)
				{
					PermissionsAC1 permission = (PermissionsAC1)undeclaredByName.get(name);
					// A null from get means this name has not been requested yet.
					if (permission == null)
					{
						// Ordinals continue after the declared ones. With 36 declared constants,
						// the first new name gets 36 and the next 37, since size() is read before
						// the put. Value 0 means getValue() & mask is 0 for every mask.
						permission = new PermissionsAC1(name, allValues.Length + undeclaredByName.size(), 0);
						// The instance is stored only in this table, so valueOf(int) and values()
						// never return it.
						undeclaredByName.put(name, permission);
					}
					return permission;
				}
			}

			/// <summary>
			/// Every read calls undeclared(), which allocates only on the first read of a given
			/// name and afterwards returns the cached instance.
			/// </summary>
			public static PermissionsAC1 ovv
			{
				[HideFromJava]
				get
				{
					return undeclared("ovv");
				}
			}

			public static PermissionsAC1 ouy
			{
				[HideFromJava]
				get
				{
					return undeclared("ouy");
				}
			}

			public static PermissionsAC1 ovj
			{
				[HideFromJava]
				get
				{
					return undeclared("ovj");
				}
			}

			public static PermissionsAC1 ovn
			{
				[HideFromJava]
				get
				{
					return undeclared("ovn");
				}
			}

			public static PermissionsAC1 ouz
			{
				[HideFromJava]
				get
				{
					return undeclared("ouz");
				}
			}

			public static PermissionsAC1 ovr
			{
				[HideFromJava]
				get
				{
					return undeclared("ovr");
				}
			}

			public static PermissionsAC1 epq
			{
				[HideFromJava]
				get
				{
					return undeclared("epq");
				}
			}

			public static PermissionsAC1 eph
			{
				[HideFromJava]
				get
				{
					return undeclared("eph");
				}
			}

			public static PermissionsAC1 ovs
			{
				[HideFromJava]
				get
				{
					return undeclared("ovs");
				}
			}

			public static PermissionsAC1 ovq
			{
				[HideFromJava]
				get
				{
					return undeclared("ovq");
				}
			}

			public static PermissionsAC1 ovi
			{
				[HideFromJava]
				get
				{
					return undeclared("ovi");
				}
			}

			public static PermissionsAC1 eov
			{
				[HideFromJava]
				get
				{
					return undeclared("eov");
				}
			}

			public static PermissionsAC1 ovz
			{
				[HideFromJava]
				get
				{
					return undeclared("ovz");
				}
			}

			public static PermissionsAC1 ovu
			{
				[HideFromJava]
				get
				{
					return undeclared("ovu");
				}
			}

			public static PermissionsAC1 ovk
			{
				[HideFromJava]
				get
				{
					return undeclared("ovk");
				}
			}

			public static PermissionsAC1 owd
			{
				[HideFromJava]
				get
				{
					return undeclared("owd");
				}
			}

			public static PermissionsAC1 ovw
			{
				[HideFromJava]
				get
				{
					return undeclared("ovw");
				}
			}

			public static PermissionsAC1 ovp
			{
				[HideFromJava]
				get
				{
					return undeclared("ovp");
				}
			}

			public static PermissionsAC1 ovl
			{
				[HideFromJava]
				get
				{
					return undeclared("ovl");
				}
			}

			public static PermissionsAC1 ovg
			{
				[HideFromJava]
				get
				{
					return undeclared("ovg");
				}
			}

			public static PermissionsAC1 ovf
			{
				[HideFromJava]
				get
				{
					return undeclared("ovf");
				}
			}

			public static PermissionsAC1 ovc
			{
				[HideFromJava]
				get
				{
					return undeclared("ovc");
				}
			}

			public static PermissionsAC1 epf
			{
				[HideFromJava]
				get
				{
					return undeclared("epf");
				}
			}

			public static PermissionsAC1 epc
			{
				[HideFromJava]
				get
				{
					return undeclared("epc");
				}
			}

			/// <summary>
			/// Works like the short-named properties above; the returned instance's enum name is
			/// CLEARDATA, and its value is 0.
			/// </summary>
			public static PermissionsAC1 CLEARDATA
			{
				[HideFromJava]
				get
				{
					return undeclared("CLEARDATA");
				}
			}

			/// <summary>
			/// Plain .NET enum with one member for each declared constant, in ordinal order. It
			/// lists none of the names served by undeclared().
			/// </summary>
			[Serializable]
			[HideFromJava]
			public enum __Enum
			{
				REMOTE_VIEW,
				REMOTE_TOUCH,
				REMOTE,
				SETTINGS,
				POWER,
				SMARTRECOVERY,
				TRIGGERCOMMAND,
				WORKFLOW,
				USAGEREPORT,
				LOCATE,
				MANAGEAPPS,
				POLICIES,
				VPP_INSTALL,
				MESSAGE,
				LOCK,
				REMOTEEXEC,
				ADVMSG,
				ADHOCSESSION,
				INSTALL,
				WOL,
				DEPPROFILE,
				FILES,
				TELEMETRY,
				FOTA_INSTALL,
				FOTA_VIEW,
				DEVICE_LIST_MANAGE,
				PACKAGE_MANAGE,
				IOS_CUSTOM_PLIST,
				COMMAND_RESULTS,
				ACCOUNT_CONFIG,
				WIPE,
				BILLING,
				GROUP_EDIT,
				SHOB_ZERO_TOUCH,
				MANAGE_DEVICE_USERS,
				TERMINAL
			}
		}
	}
}
