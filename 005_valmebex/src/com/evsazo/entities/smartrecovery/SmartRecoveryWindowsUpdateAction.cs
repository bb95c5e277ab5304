/*
 * Configures a smart recovery action with two boolean flags on top of the shared action base. Each
 * flag is read and written through its own accessor pair.
 */
using System.Runtime.CompilerServices;
using com.evsazo.entities.smartrecovery;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.smartrecovery
{
	public class SmartRecoveryWindowsUpdateAction : SmartRecoveryActionBase
	{
		/// <summary>
		/// Defaults to false, so the action stays off until setEnabled(true) is called.
		/// </summary>
		private bool enabled;

		private bool failIfOnAutoRecovery;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 140, 162, 9, 168})]
		public SmartRecoveryWindowsUpdateAction()
		{
			// Unlike enabled, this flag starts true. A newly built action has failIfOnAutoRecovery
			// set unless a caller clears it.
			this.failIfOnAutoRecovery = true;
		}

		[LineNumberTable(15)]
		public virtual bool isEnabled()
		{
			return this.enabled;
		}

		[LineNumberTable(new byte[] {159, 138, 161, 67, 104})]
		public virtual void setEnabled(bool enabled)
		{
			this.enabled = enabled;
		}

		[LineNumberTable(23)]
		public virtual bool isFailIfOnAutoRecovery()
		{
			return this.failIfOnAutoRecovery;
		}

		[LineNumberTable(new byte[] {159, 136, 161, 67, 104})]
		public virtual void setFailIfOnAutoRecovery(bool failIfOnAutoRecovery)
		{
			this.failIfOnAutoRecovery = failIfOnAutoRecovery;
		}
	}
}
