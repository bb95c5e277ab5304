/*
 * Wraps Java's wait, notify and notifyAll on this object, so callers must hold its monitor, as
 * ManagedAutoResetEvent does. Interrupts are absorbed rather than thrown.
 */
namespace valmebex.mitavik {
	using System;
	using System.Runtime.CompilerServices;

	public class ManagedCondition : java.lang.Object {

		#region Overloaded Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(6)]
		public ManagedCondition() {
			return;
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 162, 132, 228, 69, 251, 69, 227, 61, 130, 131 })]
		public virtual bool halt(int millisecondsTimeout) {
			if (millisecondsTimeout == 0) {
				millisecondsTimeout = 1;
			}
			try {
				java.lang.Object.instancehelper_wait(this, (long)millisecondsTimeout);
			}
			catch (java.lang.InterruptedException) {
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 130, 66, 105 })]
		public virtual void pulse() {
			java.lang.Object.instancehelper_notify(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 139, 162, 185, 35, 130 })]
		public virtual void halt() {
			try {
				java.lang.Object.instancehelper_wait(this);
			}
			catch (java.lang.InterruptedException) {
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 128, 66, 105 })]
		public virtual void pulseAll() {
			java.lang.Object.instancehelper_notifyAll(this);
		}

		#endregion
	}
}
