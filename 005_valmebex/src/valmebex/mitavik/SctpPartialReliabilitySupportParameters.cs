/*
 * Tracks whether partial reliability can be used in an association. It combines this endpoint's
 * own support flag with whether the remote side indicated lack of support, and it gates the "used"
 * flag on both.
 */
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;
using Math = System.Math;
using StringBuilder = System.Text.StringBuilder;

namespace valmebex.mitavik
{
	internal class SctpPartialReliabilitySupportParameters : Object
	{
		/// <summary>
		/// Read only by getPartialReliabilityUsedInThisAssociation, which also checks the remote
		/// flag again, so a later remote indication hides a flag that is already set.
		/// </summary>
		private bool __partialReliabilityUsedInThisAssociation;

		/// <summary>
		/// Both remote flags are always written together by setRemoteIndicatedLackOfPRSupport. This
		/// one drives the used-in-association logic, while the single-underscore one is what the
		/// getter returns.
		/// </summary>
		private bool __remoteIndicatedLackOfPRSupport;

		private bool _partialReliabilitySupportedByThisEndpoint;

		private bool _remoteIndicatedLackOfPRSupport;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 137, 129, 67, 105, 104, 104, 106
		})]
		public SctpPartialReliabilitySupportParameters(bool partialReliabilitySupportedByThisEndpoint)
		{
			// Only the double-underscore flags are reset here. The single-underscore remote flag
			// keeps the bool default, false.
			__remoteIndicatedLackOfPRSupport = false;
			__partialReliabilityUsedInThisAssociation = false;
			setPartialReliabilitySupportedByThisEndpoint(partialReliabilitySupportedByThisEndpoint);
		}

		[LineNumberTable(new byte[]
		{
			159, 135, 97, 67, 104
		})]
		internal virtual void setPartialReliabilitySupportedByThisEndpoint(bool value)
		{
			_partialReliabilitySupportedByThisEndpoint = value;
		}

		[LineNumberTable(10)]
		public virtual bool getPartialReliabilitySupportedByThisEndpoint()
		{
			return _partialReliabilitySupportedByThisEndpoint;
		}

		[LineNumberTable(14)]
		public virtual bool getPartialReliabilityUsedInThisAssociation()
		{
			// The endpoint support flag is not checked again here, so clearing it later does not
			// clear a used flag that is already set.
			if (__partialReliabilityUsedInThisAssociation && !__remoteIndicatedLackOfPRSupport)
			{
				return true;
			}
			return false;
		}

		[LineNumberTable(18)]
		internal virtual bool getRemoteIndicatedLackOfPRSupport()
		{
			return _remoteIndicatedLackOfPRSupport;
		}

		[LineNumberTable(new byte[]
		{
			159, 134, 97, 67, 113, 138, 136
		})]
		public virtual void setPartialReliabilityUsedInThisAssociation(bool value)
		{
			// The new value is kept only when this endpoint supports partial reliability and
			// __remoteIndicatedLackOfPRSupport is false. Otherwise the flag is cleared.
			if (!__remoteIndicatedLackOfPRSupport && _partialReliabilitySupportedByThisEndpoint)
			{
				__partialReliabilityUsedInThisAssociation = value;
			}
			else
			{
				__partialReliabilityUsedInThisAssociation = false;
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 132, 97, 67, 104
		})]
		internal virtual void setRemoteIndicatedLackOfPRSupport(bool value)
		{
			// For example, if used was set true and this is then called with true, the getter
			// returns false although the stored used flag stays true.
			_remoteIndicatedLackOfPRSupport = value;
			__remoteIndicatedLackOfPRSupport = value;
		}
	}
}
