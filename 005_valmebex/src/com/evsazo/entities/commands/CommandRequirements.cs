/*
 * Holds the rules that decide whether a command may go to a device: allowed operating systems, a
 * minimum agent version and excluded models. test checks a device against them and records the
 * command data and any rejection reason in a CommandRequirementsRemoveMetaData, while merge folds
 * another rule set into this one so both must hold. When child requirements exist, test uses only
 * the children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ikvm.runtime;
namespace com.evsazo.entities.commands
{
	using Device = com.evsazo.entities.Device;
	using StringUtils = org.apache.commons.lang3.StringUtils;

	public class CommandRequirements
	{
		// Class-init trigger that subclasses' static constructors call: running it runs this
		// class's static initialisation first.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EnsureClassInitialized()
		{
		}

		/// <summary>
		/// Leaves every set null and minVersion 0, so test applies no rule.
		/// </summary>
		public CommandRequirements()
		{
			minVersion = 0;
		}

		public static CommandRequirements createALL()
		{
			return new CommandRequirements(new System.String[]{"ANDROID", "WINDOWS", "CHROMEOS", "MACOS", "IOS"});
		}

		public static CommandRequirements createANDROID()
		{
			return new CommandRequirements(new System.String[]{"ANDROID"});
		}

		/// <summary>
		/// No arguments give an empty set, which test treats as no OS restriction since it only
		/// checks non-empty sets.
		/// </summary>
		public CommandRequirements(params System.String[] oss)
		{
			minVersion = 0;
			setSupportedOS(oss);
		}

		public virtual int getMinVersion()
		{
			return minVersion;
		}

		public virtual void  setMinVersion(int minVersion)
		{
			this.minVersion = minVersion;
		}

		public virtual java.util.HashSet getSupportedOS()
		{
			return supportedOS;
		}

		public virtual void  setSupportedOS(java.util.HashSet supportedOS)
		{
			this.supportedOS = supportedOS;
		}

		public virtual void  setSupportedOS(params System.String[] oss)
		{
			this.supportedOS = new java.util.HashSet(java.util.Arrays.asList((object[]) oss));
		}

		public virtual java.util.HashSet getSupportedPermissions()
		{
			return supportedPermissions;
		}

		public virtual void  setSupportedPermissions(java.util.HashSet supportedPermissions)
		{
			this.supportedPermissions = supportedPermissions;
		}

		public virtual void  addNonSupportedModel(System.String model)
		{
			if (notSupportedModels == null)
			{
				notSupportedModels = new java.util.HashSet();
			}
			notSupportedModels.add(model);
		}

		public virtual bool test(CommandRequirementsRemoveMetaData commandRequirementsRemoveMetaData)
		{
			// Set first so the metadata carries this command's data even on rejection; each child
			// then overwrites it with its own.
			commandRequirementsRemoveMetaData.commandData = commandData;
			// Children are ANDed and this object's own rules are ignored; the first failing child
			// stops the loop with its reason kept, and an empty child list passes.
			if (childrenCommandRequirements != null)
			{
				java.util.Iterator iter = childrenCommandRequirements.iterator();
				while (iter.hasNext())
				{
					CommandRequirements child = (CommandRequirements) iter.next();
					bool result = child.test(commandRequirementsRemoveMetaData);
					if (result == false)
					{
						return false;
					}
				}
				return true;
			}
			
			Device device = commandRequirementsRemoveMetaData.device;
			if (device == null)
				return false;
			
			if (supportedOS != null && supportedOS.size() > 0)
			{
				System.String os = device.getOs();

				// A device reporting no OS passes; a non-empty OS outside the set fails, e.g.
				// 'MACOS' against {ANDROID} is rejected.
				if (StringUtils.isNotEmpty(os) && !supportedOS.contains(device.getOs()))
				{
					commandRequirementsRemoveMetaData.removeReason = "'" + device.getOs() + "' OS is not supported";
					return false;
				}
			}
			
			if (minVersion > 0)
			{
				System.String version = device.getVersion();
				// An empty version string skips the check, so the device passes it.
				if (StringUtils.isNotEmpty(version))
				{
					if (!device.isMinVersionByBuildAndRevisionAndMinor(minVersion))
					{
						if (device.getVersionInt() < 250000000)
						{
							// For now assume all agents < 25.0.0 are not supported.
							commandRequirementsRemoveMetaData.removeReason = "Agent version not supported";
						}
						else
						{
							commandRequirementsRemoveMetaData.removeReason = "Minimum version is " + minVersion;
						}
						return false;
					}
				}
			}

			// Applies only when some model is excluded and both system info levels exist; an empty
			// model passes.
			if (notSupportedModels != null && notSupportedModels.size() > 0 && device.getDeviceSystemInfo() != null && device.getDeviceSystemInfo().getSystemGeneralInfo() != null)
			{
				System.String deviceModel = device.getDeviceSystemInfo().getSystemGeneralInfo().getModel();

				if (StringUtils.isNotEmpty(deviceModel) && notSupportModelTest(device))
				{
					System.String model = device.getDeviceSystemInfo().getSystemGeneralInfo().getModel();
					commandRequirementsRemoveMetaData.removeReason = "Device model '" + model + "', is not supported";
					return false;
				}
			}

			return true;
		}

		public virtual bool notSupportModelTest(Device device)
		{
			System.String model = device.getDeviceSystemInfo().getSystemGeneralInfo().getModel();
			return notSupportedModels.contains(model);
		}

		public virtual void  merge(CommandRequirements commandRequirementsOther)
		{
			if (commandRequirementsOther == null)
				return ;
			
			// min version
			if (commandRequirementsOther.minVersion > 0 && commandRequirementsOther.minVersion > minVersion)
			{
				minVersion = commandRequirementsOther.minVersion;
			}
			
			// Merge not supported models
			
			if (commandRequirementsOther.notSupportedModels != null)
			{
				if (notSupportedModels == null)
				{
					notSupportedModels = new java.util.HashSet();
				}
				
				// Excluded models are unioned, so a model barred by either side stays barred.
				notSupportedModels.addAll(commandRequirementsOther.notSupportedModels);
			}
			
			//////////// Supported OS
			
			if (commandRequirementsOther.supportedOS != null)
			{
				if (supportedOS == null)
				{
					supportedOS = new java.util.HashSet(java.util.Arrays.asList((object[]) new System.String[]{"ANDROID", "WINDOWS", "CHROMEOS", "MACOS", "IOS"}));
				}
				
				// Intersects allowed systems; a null set here starts as all five, so null merged
				// with {ANDROID, IOS} gives {ANDROID, IOS}. retainAll changes this set in place,
				// including one handed in through setSupportedOS(HashSet).
				supportedOS.retainAll(commandRequirementsOther.supportedOS);
				
				// An empty set would make test skip the OS check, so the placeholder keeps it
				// non-empty and rejects any device reporting a real OS; {WINDOWS} merged with
				// {ANDROID} becomes {NONE}.
				if (supportedOS.size() == 0)
				{
					supportedOS.add("NONE");
				}
			}
		}
		internal int minVersion;
		internal java.util.HashSet supportedOS;
		internal java.util.HashSet supportedPermissions;
		internal java.util.HashSet notSupportedModels;
		internal java.util.ArrayList childrenCommandRequirements;

		public CommandData commandData;
		
		internal static org.slf4j.Logger log = org.slf4j.LoggerFactory.getLogger(ikvm.@internal.ClassLiteral<CommandRequirements>.Value);
	}
}
