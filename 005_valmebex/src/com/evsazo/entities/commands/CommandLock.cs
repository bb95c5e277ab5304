using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;
using com.evsazo.entities;
using com.evsazo.entities.commands;
using java.lang;
using java.util;
using org.apache.commons.lang3;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandLock : CommandData
	{
		[HideFromJava]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void initLock()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(9)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[Throws(new string[] { "java.lang.Exception" })]
		internal static int accessCompareVersions(CommandLock command, string version1, string version2)
		{
			// Lets the nested LockRequirements call the private compareVersions method on the
			// given command; any exception passes through unchanged.
			return command.compareVersions(version1, version2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 115, 98, 109, 141, 107, 106, 120, 120, 108,
			101, 231, 59, 234, 72, 127, 6, 99
		})]
		[Throws(new string[] { "java.lang.Exception" })]
		private int compareVersions(string version1, string version2)
		{
			int result;
			try
			{
				// Splits on literal dots; the pattern escapes the dot because Java's split takes a
				// regular expression.
				string[] parts1 = java.lang.String.instancehelper_split(version1, "\\.");
				string[] parts2 = java.lang.String.instancehelper_split(version2, "\\.");
				int partCount = java.lang.Math.max(parts1.Length, parts2.Length);
				for (int i = 0; i < partCount; i++)
				{
					Integer part1 = Integer.valueOf((i >= parts1.Length) ? 0 : Integer.parseInt(parts1[i]));
					Integer part2 = Integer.valueOf((i >= parts2.Length) ? 0 : Integer.parseInt(parts2[i]));
					int comparison = part1.compareTo(part2);
					if (comparison != 0)
					{
						return comparison;
					}
				}
				result = 0;
			}
			catch (System.Exception ex)
			{
				// A non-numeric part such as "2.x" or a null version throws. Any Java exception is
				// replaced by one with a fixed message and no cause, while exceptions that do not
				// map to a Java exception are rethrown as they are.
				java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
				{
					throw;
				}
				string message = "error compare versions";
				throw new java.lang.Exception(message);
			}
			return result;
		}

		private const long serialVersionUID = 1L;

		/// <summary>
		/// Text to go with the lock; the no-argument constructor sets it to empty rather than null.
		/// </summary>
		private string lock_message;

		/// <summary>
		/// True asks to lock and false asks to unlock; createDesc picks its text from this value.
		/// </summary>
		private bool @lock;

		[LineNumberTable(new byte[] { 159, 131, 162, 104 })]
		public virtual void setLock_message(string lock_message)
		{
			this.lock_message = lock_message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 138, 161, 67, 105, 104, 106 })]
		public CommandLock(bool @lock, string lock_message)
		{
			this.@lock = @lock;
			setLock_message(lock_message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 136, 66, 105, 104, 110 })]
		public CommandLock()
		{
			@lock = false;
			setLock_message("");
		}

		[LineNumberTable(30)]
		public virtual bool isLock()
		{
			return @lock;
		}

		[LineNumberTable(new byte[] { 159, 134, 129, 67, 104 })]
		public virtual void setLock(bool @lock)
		{
			this.@lock = @lock;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(39)]
		public override CommandData genMockData()
		{
			// The mock is an unlock with an empty message, the same state the no-argument
			// constructor produces.
			return new CommandLock(false, "");
		}

		[LineNumberTable(43)]
		public virtual string getLock_message()
		{
			return lock_message;
		}

		[LineNumberTable(new byte[] { 159, 129, 98, 105, 103 })]
		public override string createDesc()
		{
			if (@lock)
			{
				return "Lock device";
			}
			return "Unlock device";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(60)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ovj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 126, 130, 232, 101, 108 })]
		public override CommandRequirements getCommandRequirements()
		{
			// The requirements keep a reference to this command so their firmware test can call
			// compareVersions through it.
			LockRequirements requirements = new LockRequirements(this);
			// Registers the same model string that notSupportModelTest also matches against.
			requirements.addNonSupportedModel("AP9");
			return requirements;
		}

		[HideFromJava]
		static CommandLock()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandLock(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Requirements for CommandLock that add a firmware check for the "AP9" model; each
		/// instance holds the command it was made for.
		/// </summary>
		[EnclosingMethod(null, "getCommandRequirements", "()Lcom.evsazo.entities.commands.CommandRequirements;")]
		[SpecialName]
		internal class LockRequirements : CommandRequirements
		{
			[HideFromJava]
			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public static void initLockRequirements()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(66)]
			internal LockRequirements(CommandLock outer)
			{
				command = outer;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				159, 125, 130, 135, 100, 223, 10, 3, 98, 191,
				6, 159, 24, 113, 125, 118, 116, 156, 117, 134,
				255, 7, 71, 3, 99, 191, 7
			})]
			public override bool notSupportModelTest(Device device)
			{
				// Stays empty if the device is null or reading the model fails, and an empty model
				// never equals "AP9", so such devices are reported as supported.
				string model = "";
				try
				{
					if (device != null)
					{
						model = device.getDeviceSystemInfo().getSystemGeneralInfo().getModel();
					}
				}
				catch (System.Exception ex)
				{
					java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (ex2 == null)
					{
						throw;
					}
					// The failure is logged and the model stays empty, so the test carries on
					// instead of throwing.
					log.error(new StringBuilder().append("Error get model device reason: ").append(ex2).toString());
				}
				if (StringUtils.equalsIgnoreCase((CharSequence)model, (CharSequence)"AP9"))
				{
					try
					{
						// Only reached when the model matched, which needs a non-null device, so
						// device is not null here.
						if (device.getDeviceSystemInfo().getMoreData() != null)
						{
							// firmwareInfo must hold a HashMap whose current entry is a version
							// string; a missing map or key, or an empty version, leaves the device
							// supported.
							HashMap hashMap = (HashMap)device.getDeviceSystemInfo().getMoreData().get("firmwareInfo");
							if (hashMap != null && hashMap.containsKey("current"))
							{
								string current = (string)hashMap.get("current");
								if (StringUtils.isNotEmpty((CharSequence)current) && CommandLock.accessCompareVersions(command, "2.1.0.0", current) > 0)
								{
									return true;
								}
							}
						}
					}
					catch (System.Exception ex)
					{
						java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
						if (ex2 == null)
						{
							throw;
						}
						// Any failure here, including the exception compareVersions throws for a
						// malformed version, is logged, and the device counts as supported.
						log.error(new StringBuilder().append("Error customNonSupportModelTest reason: ").append(ex2).toString());
					}
				}
				return false;
			}

			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal CommandLock command;

			[HideFromJava]
			static LockRequirements()
			{
				CommandRequirements.EnsureClassInitialized();
			}
		}
	}
}
