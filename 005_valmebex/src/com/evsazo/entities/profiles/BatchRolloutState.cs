/*
 * Tallies device outcomes for one rollout batch in nine int counters. The outcomes are success,
 * failed and pending, each split across three groups named active compatible, inactive compatible
 * and inactive incompatible. No active-incompatible group exists among the fields.
 * ProfileRolloutState keeps these objects in its batchStates map under Integer keys, per that
 * map's generic signature. All counters start at 0. No total or percentage is derived here; each
 * counter is stored and returned as is.
 */
#pragma warning disable 1591

namespace com.evsazo.entities.profiles
{
	/// <summary>
	/// Unlike the entities in the osd package, this class does not implement java.io.Serializable,
	/// and it carries no serialVersionUID.
	/// </summary>
	public class BatchRolloutState : global::java.lang.Object
	{
		
		#region Constructors
		
		[global::IKVM.Attributes.LineNumberTable(3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BatchRolloutState()
		{
		}
		#pragma warning restore 1591
		
		#endregion

		#region Fields
		/// <summary>
		/// The fields are internal, so code in the same assembly can change them directly without
		/// the setters. The setters overwrite rather than add, so recording one more success means
		/// reading the counter, adding 1 and setting the result; for example, get 4, then set 5.
		/// </summary>
		internal int successActiveCompatibleCount;
		
		internal int failedActiveCompatibleCount;
		
		internal int pendingActiveCompatibleCount;
		
		internal int successInactiveCompatibleCount;
		
		internal int failedInactiveCompatibleCount;
		
		internal int pendingInactiveCompatibleCount;
		
		/// <summary>
		/// The setters accept any int, including negative values, with no check against the other
		/// counters of the same group or batch.
		/// </summary>
		internal int successInactiveIncompatibleCount;
		
		internal int failedInactiveIncompatibleCount;
		
		internal int pendingInactiveIncompatibleCount;
		#endregion
		
		#region Methods
		#pragma warning disable 1591

		[global::IKVM.Attributes.LineNumberTable(17)]
		public virtual int getSuccessActiveCompatibleCount() 
		{
			return successActiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(18)]
		public virtual void setSuccessActiveCompatibleCount(int successActiveCompatibleCount) 
		{
			this.successActiveCompatibleCount = successActiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(25)]
		public virtual int getFailedActiveCompatibleCount() 
		{
			return failedActiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(26)]
		public virtual void setFailedActiveCompatibleCount(int failedActiveCompatibleCount) 
		{
			this.failedActiveCompatibleCount = failedActiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(33)]
		public virtual int getPendingActiveCompatibleCount() 
		{
			return pendingActiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(34)]
		public virtual void setPendingActiveCompatibleCount(int pendingActiveCompatibleCount) 
		{
			this.pendingActiveCompatibleCount = pendingActiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(41)]
		public virtual int getSuccessInactiveCompatibleCount() 
		{
			return successInactiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(42)]
		public virtual void setSuccessInactiveCompatibleCount(int successInactiveCompatibleCount) 
		{
			this.successInactiveCompatibleCount = successInactiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(49)]
		public virtual int getFailedInactiveCompatibleCount() 
		{
			return failedInactiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(50)]
		public virtual void setFailedInactiveCompatibleCount(int failedInactiveCompatibleCount) 
		{
			this.failedInactiveCompatibleCount = failedInactiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(57)]
		public virtual int getPendingInactiveCompatibleCount() 
		{
			return pendingInactiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(58)]
		public virtual void setPendingInactiveCompatibleCount(int pendingInactiveCompatibleCount) 
		{
			this.pendingInactiveCompatibleCount = pendingInactiveCompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(65)]
		public virtual int getSuccessInactiveIncompatibleCount() 
		{
			return successInactiveIncompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(66)]
		public virtual void setSuccessInactiveIncompatibleCount(int successInactiveIncompatibleCount) 
		{
			this.successInactiveIncompatibleCount = successInactiveIncompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(73)]
		public virtual int getFailedInactiveIncompatibleCount() 
		{
			return failedInactiveIncompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(74)]
		public virtual void setFailedInactiveIncompatibleCount(int failedInactiveIncompatibleCount) 
		{
			this.failedInactiveIncompatibleCount = failedInactiveIncompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(81)]
		public virtual int getPendingInactiveIncompatibleCount() 
		{
			return pendingInactiveIncompatibleCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(82)]
		public virtual void setPendingInactiveIncompatibleCount(int pendingInactiveIncompatibleCount) 
		{
			this.pendingInactiveIncompatibleCount = pendingInactiveIncompatibleCount;
		}
		#pragma warning restore 1591
		#endregion
	}
}

#pragma warning restore 1591
