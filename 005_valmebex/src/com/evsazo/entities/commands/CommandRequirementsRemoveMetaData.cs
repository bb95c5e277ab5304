/*
 * Carries a device into CommandRequirements.test and holds what the check sets: the command's data
 * and a rejection reason.
 */
using System;
using ikvm.runtime;
namespace com.evsazo.entities.commands
{
	using Device = com.evsazo.entities.Device;
	public class CommandRequirementsRemoveMetaData
	{
		public CommandRequirementsRemoveMetaData(Device device)
		{
			this.device = device;
		}

		public CommandRequirementsRemoveMetaData(Device device, System.String removeReason)
		{
			this.device = device;
			this.removeReason = removeReason;
		}

		public virtual Device getDevice()
		{
			return device;
		}
		
		public virtual void  setDevice(Device device)
		{
			this.device = device;
		}

		public virtual System.String getRemoveReason()
		{
			return removeReason;
		}

		public virtual void  setRemoveReason(System.String removeReason)
		{
			this.removeReason = removeReason;
		}
		internal Device device;
		/// <summary>
		/// test writes this only when it rejects a device for OS, version or model; a passing check
		/// leaves any earlier value in place.
		/// </summary>
		internal System.String removeReason;
		
		// Adding some metadata
		public CommandData commandData;
	}
}
