using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using evsazo.security;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Windows Update command. The mode chooses the scope, the type filter narrows a full install,
	/// and the two flags control reboot and Defender updates.
	/// </summary>
	[Serializable]
	public class CommandWindowsUpdate : CommandData
	{
		/// <summary>
		/// Mode values are matched by exact, case-sensitive string equality in createDesc.
		/// </summary>
		public const string MODE_ALL_UPDATES = "ALL_UPDATES";

		public const string MODE_SPECIFIC_KBS = "SPECIFIC_KBS";

		public const string MODE_DEFENDER_ONLY = "DEFENDER_ONLY";

		/// <summary>
		/// Filter values are compared by string equality. TYPE_FEATURE_UPDATES has no branch in
		/// createDesc, so it is described as a plain full install.
		/// </summary>
		public const string TYPE_ALL = "ALL";

		public const string TYPE_SECURITY_ONLY = "SECURITY_ONLY";

		public const string TYPE_FEATURE_UPDATES = "FEATURE_UPDATES";

		public const string TYPE_EXCLUDE_FEATURES = "EXCLUDE_FEATURES";

		public const string TYPE_DRIVERS_ONLY = "DRIVERS_ONLY";

		public const string TYPE_SOFTWARE_ONLY = "SOFTWARE_ONLY";

		private string updateMode;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private List kbNumbers;

		private string updateTypeFilter;

		/// <summary>
		/// Boxed so it can be null. A null value counts as false in createDesc, though the
		/// constructor sets true.
		/// </summary>
		private java.lang.Boolean autoReboot;

		private java.lang.Boolean includeDefenderUpdates;

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] { 159, 130, 98, 104 })]
		public virtual void setKbNumbers(List kbNumbers)
		{
			this.kbNumbers = kbNumbers;
		}

		[LineNumberTable(53)]
		public virtual string getUpdateTypeFilter()
		{
			return updateTypeFilter;
		}

		[LineNumberTable(new byte[] { 159, 128, 98, 104 })]
		public virtual void setUpdateTypeFilter(string updateTypeFilter)
		{
			this.updateTypeFilter = updateTypeFilter;
		}

		[LineNumberTable(61)]
		public virtual java.lang.Boolean getAutoReboot()
		{
			return autoReboot;
		}

		[LineNumberTable(69)]
		public virtual java.lang.Boolean getIncludeDefenderUpdates()
		{
			return includeDefenderUpdates;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 123, 130, 103, 108, 109, 109 })]
		public override CommandData genMockData()
		{
			CommandWindowsUpdate commandWindowsUpdate = new CommandWindowsUpdate();
			commandWindowsUpdate.setUpdateMode("ALL_UPDATES");
			// The mock turns auto-reboot off, unlike the constructor default of true, so its
			// description carries no reboot tag.
			commandWindowsUpdate.setAutoReboot(java.lang.Boolean.valueOf(false));
			commandWindowsUpdate.setIncludeDefenderUpdates(java.lang.Boolean.valueOf(true));
			return commandWindowsUpdate;
		}

		[LineNumberTable(new byte[]
		{
			159, 121, 162, 140, 127, 9, 125, 115, 146, 109,
			115, 111, 115, 111, 115, 111, 115, 205, 115, 173
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string createDesc()
		{
			StringBuilder stringBuilder = new StringBuilder("Windows Update: ");
			// SPECIFIC_KBS with a null or empty KB list falls through to the type-filter branches
			// and is described as a broader install.
			if (java.lang.String.instancehelper_equals("SPECIFIC_KBS", updateMode) && kbNumbers != null && !kbNumbers.isEmpty())
			{
				// Appends the list's own text form, e.g. "Install KBs [KB123, KB456]".
				stringBuilder.append("Install KBs ").append(kbNumbers);
			}
			else if (java.lang.String.instancehelper_equals("DEFENDER_ONLY", updateMode))
			{
				stringBuilder.append("Update Windows Defender");
			}
			else if (!java.lang.String.instancehelper_equals("SECURITY_ONLY", updateTypeFilter))
			{
				if (java.lang.String.instancehelper_equals("EXCLUDE_FEATURES", updateTypeFilter))
				{
					stringBuilder.append("Install all missing updates (exclude features)");
				}
				else if (java.lang.String.instancehelper_equals("DRIVERS_ONLY", updateTypeFilter))
				{
					stringBuilder.append("Install all missing updates (drivers only)");
				}
				else if (java.lang.String.instancehelper_equals("SOFTWARE_ONLY", updateTypeFilter))
				{
					stringBuilder.append("Install all missing updates (software only)");
				}
				else
				{
					// Covers ALL, FEATURE_UPDATES, null and any value not listed above.
					stringBuilder.append("Install all missing updates");
				}
			}
			else
			{
				stringBuilder.append("Install all missing updates (security only)");
			}
			// Written as TRUE.equals so a null autoReboot is treated as false without an
			// exception.
			if (java.lang.Boolean.TRUE.equals(autoReboot))
			{
				// Example: the defaults give "Windows Update: Install all missing updates
				// [auto-reboot]".
				stringBuilder.append(" [auto-reboot]");
			}
			return stringBuilder.toString();
		}

		[LineNumberTable(115)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.epc;
		}

		[LineNumberTable(120)]
		public override int getTotalSteps()
		{
			// Must equal the length of the array from getStepsDesc.
			return 4;
		}

		[LineNumberTable(125)]
		public override string[] getStepsDesc()
		{
			string[] steps = new string[4];
			steps[0] = "Searching for updates";
			steps[1] = "Downloading updates";
			steps[2] = "Installing updates";
			// The step is listed even when autoReboot is false; its text says the reboot is
			// conditional.
			steps[3] = "Rebooting (if required)";
			return steps;
		}

		[LineNumberTable(37)]
		public virtual string getUpdateMode()
		{
			return updateMode;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitClass()
		{
		}

		[LineNumberTable(45)]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getKbNumbers()
		{
			return kbNumbers;
		}

		[LineNumberTable(new byte[] { 159, 132, 98, 104 })]
		public virtual void setUpdateMode(string updateMode)
		{
			this.updateMode = updateMode;
		}

		[LineNumberTable(new byte[] { 159, 126, 98, 104 })]
		public virtual void setAutoReboot(java.lang.Boolean autoReboot)
		{
			this.autoReboot = autoReboot;
		}

		[LineNumberTable(new byte[] { 159, 124, 98, 104 })]
		public virtual void setIncludeDefenderUpdates(java.lang.Boolean includeDefenderUpdates)
		{
			this.includeDefenderUpdates = includeDefenderUpdates;
		}

		[HideFromJava]
		static CommandWindowsUpdate()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandWindowsUpdate(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		[LineNumberTable(new byte[] { 159, 134, 98, 233, 58, 140, 108, 109, 173 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandWindowsUpdate()
		{
			// Defaults give a full install with all types, auto-reboot on and Defender updates on.
			updateMode = "ALL_UPDATES";
			updateTypeFilter = "ALL";
			autoReboot = java.lang.Boolean.valueOf(true);
			includeDefenderUpdates = java.lang.Boolean.valueOf(true);
		}
	}
}
