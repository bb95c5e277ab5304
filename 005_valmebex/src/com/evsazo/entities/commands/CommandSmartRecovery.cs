/*
 * Wraps one smart-recovery repository item and turns the action it holds into a readable
 * description. createDesc tests the action against each known action type in turn and returns on
 * the first match. Restore and schedule actions then pick their text from a string code, matched
 * through a hash switch followed by an exact equals. An unrecognised action type or code yields an
 * empty description, while a missing item yields a placeholder text. The permission is fixed.
 */
using System;
using System.Runtime.CompilerServices;
using com.evsazo.entities.smartrecovery;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using org.apache.commons.lang3;
using evsazo.security;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandSmartRecovery : CommandData
	{
		/// <summary>
		/// May be null, which it is after the no-argument constructor; createDesc checks for that
		/// before reading the action.
		/// </summary>
		internal SmartRecoveryItem smartRecoveryItem;

		[LineNumberTable(13)]
		public override CommandData genMockData()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			130,
			105
		})]
		public CommandSmartRecovery()
		{
		}

		[LineNumberTable(22)]
		public virtual SmartRecoveryItem getSmartRecoveryItem()
		{
			return this.smartRecoveryItem;
		}

		[LineNumberTable(new byte[]
		{
			159,
			136,
			130,
			104
		})]
		public virtual void setSmartRecoveryItem(SmartRecoveryItem smartRecoveryItem)
		{
			this.smartRecoveryItem = smartRecoveryItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			135,
			162,
			137,
			135,
			103,
			115,
			103,
			99,
			115,
			103,
			99,
			118,
			114,
			159,
			125,
			103,
			131,
			103,
			131,
			103,
			131,
			127,
			2,
			163,
			120,
			115,
			127,
			3,
			131,
			118,
			115,
			127,
			2,
			223,
			5,
			135,
			99,
			118,
			115,
			159,
			69,
			103,
			131,
			103,
			163,
			117,
			115,
			106,
			137,
			135,
			131
		})]
		public override string createDesc()
		{
			// The null check comes first because every later branch reads the item's action.
			if (this.smartRecoveryItem == null)
			{
				return "( Repository item missing )";
			}
			string desc = "";
			if (this.smartRecoveryItem.getSmartRecoveryAction() is SmartRecoveryUninstallAction)
			{
				desc = "smart recovery uninstall";
				return desc;
			}
			if (this.smartRecoveryItem.getSmartRecoveryAction() is SmartRecoveryPasswordChangeAction)
			{
				desc = "smart recovery change client password";
				return desc;
			}
			if (this.smartRecoveryItem.getSmartRecoveryAction() is SmartRecoveryRestoreAction)
			{
				SmartRecoveryRestoreAction smartRecoveryRestoreAction = (SmartRecoveryRestoreAction)this.smartRecoveryItem.getSmartRecoveryAction();
				string restoreTo = smartRecoveryRestoreAction.getRestoreTo();
				// -1 means no known code. It then matches no case in the second switch, so control
				// leaves the branch and the empty desc is returned.
				int restoreToIndex = -1;
				// The hash only picks a candidate and equals confirms it, so an unknown value that
				// shares a hash still leaves restoreToIndex at -1.
				switch (java.lang.String.instancehelper_hashCode(restoreTo))
				{
				case -1975089061:
					if (!java.lang.String.instancehelper_equals(restoreTo, "RESTORETO_BASELINE"))
					{
						break;
					}
					restoreToIndex = 0;
					break;
				case -128189309:
					if (!java.lang.String.instancehelper_equals(restoreTo, "RESTORETO_CURRENT"))
					{
						break;
					}
					restoreToIndex = 1;
					break;
				case -1150368995:
					if (!java.lang.String.instancehelper_equals(restoreTo, "RESTORETO_LATEST"))
					{
						break;
					}
					restoreToIndex = 2;
					break;
				case -1389576441:
					if (!java.lang.String.instancehelper_equals(restoreTo, "RESTORETO_CUSTOM"))
					{
						break;
					}
					restoreToIndex = 3;
					break;
				}
				// BASELINE, CURRENT and LATEST give fixed texts. CUSTOM appends the action's
				// snapshot name right after the colon with no space, so a name snapA gives "Smart
				// recovery restore system to:snapA".
				switch (restoreToIndex)
				{
				case 0:
					desc = "Smart recovery restore system to baseline";
					return desc;
				case 1:
					desc = "Smart recovery restore system to current snapshot";
					return desc;
				case 2:
					desc = "Smart recovery restore system to latest snapshot";
					return desc;
				case 3:
					desc = new StringBuilder().append("Smart recovery restore system to:").append(smartRecoveryRestoreAction.getSnapshotName()).toString();
					return desc;
				}
			}
			else
			{
				if (this.smartRecoveryItem.getSmartRecoveryAction() is SmartRecoveryRegisterAction)
				{
					SmartRecoveryRegisterAction smartRecoveryRegisterAction = (SmartRecoveryRegisterAction)this.smartRecoveryItem.getSmartRecoveryAction();
					// The organisation name is appended with no separator, so a name X gives
					// "smart recovery registerX".
					desc = new StringBuilder().append("smart recovery register").append(smartRecoveryRegisterAction.getOrgName()).toString();
					return desc;
				}
				if (this.smartRecoveryItem.getSmartRecoveryAction() is SmartRecoverySaveAction)
				{
					SmartRecoverySaveAction smartRecoverySaveAction = (SmartRecoverySaveAction)this.smartRecoveryItem.getSmartRecoveryAction();
					// A null or empty snapshot name drops the ":name" suffix.
					if (StringUtils.isNotEmpty(smartRecoverySaveAction.getSnapshotName()))
					{
						desc = new StringBuilder().append("Smart Recovery save changes to:").append(smartRecoverySaveAction.getSnapshotName()).toString();
					}
					else
					{
						desc = "Smart Recovery save changes";
					}
					return desc;
				}
				if (this.smartRecoveryItem.getSmartRecoveryAction() is SmartRecoveryScheduleAction)
				{
					SmartRecoveryScheduleAction smartRecoveryScheduleAction = (SmartRecoveryScheduleAction)this.smartRecoveryItem.getSmartRecoveryAction();
					string scheduleMode = smartRecoveryScheduleAction.getScheduleMode();
					// Only two schedule codes are known; any other leaves modeIndex at -1, and the
					// method returns the empty desc.
					int modeIndex = -1;
					switch (java.lang.String.instancehelper_hashCode(scheduleMode))
					{
					case 590825684:
						if (!java.lang.String.instancehelper_equals(scheduleMode, "SCHEDULE_MODE_DISABLE"))
						{
							break;
						}
						modeIndex = 0;
						break;
					case -2008399205:
						if (!java.lang.String.instancehelper_equals(scheduleMode, "SCHEDULE_MODE_RESTORE_EVERY_BOOT"))
						{
							break;
						}
						modeIndex = 1;
						break;
					}
					switch (modeIndex)
					{
					case 0:
						// SCHEDULE_MODE_DISABLE is described as manual restore; both schedule
						// texts end with a trailing space.
						desc = "Smart Recovery change restore mode to : manual restore ";
						return desc;
					case 1:
						desc = "Smart Recovery change restore mode to : restore at every boot ";
						return desc;
					}
				}
				else if (this.smartRecoveryItem.getSmartRecoveryAction() is SmartRecoveryInstallationMode)
				{
					SmartRecoveryInstallationMode smartRecoveryInstallationMode = (SmartRecoveryInstallationMode)this.smartRecoveryItem.getSmartRecoveryAction();
					// The flag alone chooses between enter and exit; no other detail of the action
					// is used here.
					if (smartRecoveryInstallationMode.isEnterInstallationMode())
					{
						desc = "Smart Recovery enter installation mode";
					}
					else
					{
						desc = "Smart Recovery exit installation mode";
					}
					return desc;
				}
			}
			// Reached only when a restore or schedule action had an unknown code, or when the
			// action matched none of the types, so desc is still empty.
			return desc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(98)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ouy;
		}
	}
}
