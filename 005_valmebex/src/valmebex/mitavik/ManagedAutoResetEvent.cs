/*
 * Provides wait/signal calls over one ManagedCondition. Each call takes that condition's monitor
 * around the matching wait or notify, because Java wait and notify throw
 * IllegalMonitorStateException unless the caller holds the monitor.
 */
namespace valmebex.mitavik {
	using System;
	using System.Threading;
	using System.Runtime.CompilerServices;

	public class ManagedAutoResetEvent : java.lang.Object {
		private valmebex.mitavik.ManagedCondition __condition;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 162, 110, 108, 112 })]
		public virtual void @set() {
			valmebex.mitavik.ManagedCondition a;
			Monitor.Enter(a = this.__condition);
			try {
				this.__condition.pulseAll();
			}
			finally {
				Monitor.Exit(a);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 130, 110, 108, 112 })]
		public virtual void waitOne() {
			valmebex.mitavik.ManagedCondition a;
			Monitor.Enter(a = this.__condition);
			try {
				this.__condition.halt();
			}
			finally {
				Monitor.Exit(a);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 138, 98, 105, 108 })]
		public ManagedAutoResetEvent() {
			this.__condition = new valmebex.mitavik.ManagedCondition();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 130, 130, 110, 115 })]
		public virtual bool waitOne(int millisecondsTimeout) {
			valmebex.mitavik.ManagedCondition a;
			Monitor.Enter(a = this.__condition);
			bool flag;
			try {
				flag = this.__condition.halt(millisecondsTimeout);
			}
			finally {
				Monitor.Exit(a);
			}
			return flag;
		}
	}
}
