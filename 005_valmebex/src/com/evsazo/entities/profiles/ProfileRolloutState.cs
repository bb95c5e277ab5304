/*
 * Tracks the progress of one profile rollout. It records devices rolled out so far, successes, the
 * current batch number, three long time values, and a map from Integer batch keys to
 * BatchRolloutState counters. Like the config class, it only stores values through plain getters
 * and setters. Its fields are internal, so same-assembly code may write them directly. All numbers
 * start at 0, and batchStates starts null.
 */
#pragma warning disable 1591

namespace com.evsazo.entities.profiles
{
	public class ProfileRolloutState : global::java.lang.Object
	{
		
		#region Constructors
		
		[global::IKVM.Attributes.LineNumberTable(31)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ProfileRolloutState()
		{
		}
		#pragma warning restore 1591
		
		#endregion

		#region Fields
		internal int rolledOutDeviceCount;
		
		internal int successCount;
		
		/// <summary>
		/// The three time fields are raw longs with no unit fixed here. Each stays 0 until its
		/// setter stores a value.
		/// </summary>
		internal long lastRolloutTime;
		
		internal long batchAvgTime;
		
		internal long lastBatchStartTime;
		
		/// <summary>
		/// A plain int with no link to batchStates, so changing it neither creates nor checks a
		/// matching map entry.
		/// </summary>
		internal int currentBatch;
		
		/// <summary>
		/// Stays null until setBatchStates is called, so code that reads it must handle null or set
		/// a map first. The setter keeps the caller's map instance itself. Per the generic
		/// signature, the map holds Integer keys with BatchRolloutState values.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lcom/evsazo/entities/profiles/BatchRolloutState;>;")]
		internal global::java.util.Map batchStates;
		#endregion
		
		#region Methods
		#pragma warning disable 1591

		[global::IKVM.Attributes.LineNumberTable(17)]
		[global::IKVM.Attributes.Signature("()Ljava/util/Map<Ljava/lang/Integer;Lcom/evsazo/entities/profiles/BatchRolloutState;>;")]
		public virtual global::java.util.Map getBatchStates() 
		{
			return batchStates;
		}
		
		[global::IKVM.Attributes.LineNumberTable(18)]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/Integer;Lcom/evsazo/entities/profiles/BatchRolloutState;>;)V")]
		public virtual void setBatchStates(global::java.util.Map batchStates) 
		{
			this.batchStates = batchStates;
		}
		
		[global::IKVM.Attributes.LineNumberTable(25)]
		public virtual long getLastBatchStartTime() 
		{
			return lastBatchStartTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable(26)]
		public virtual void setLastBatchStartTime(long lastBatchStartTime) 
		{
			this.lastBatchStartTime = lastBatchStartTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable(33)]
		public virtual long getBatchAvgTime() 
		{
			return batchAvgTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable(34)]
		public virtual void setBatchAvgTime(long batchAvgTime) 
		{
			this.batchAvgTime = batchAvgTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable(41)]
		public virtual long getLastRolloutTime() 
		{
			return lastRolloutTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable(42)]
		public virtual void setLastRolloutTime(long lastRolloutTime) 
		{
			this.lastRolloutTime = lastRolloutTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable(49)]
		public virtual int getRolledOutDeviceCount() 
		{
			return rolledOutDeviceCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(50)]
		public virtual void setRolledOutDeviceCount(int rolledOutDeviceCount) 
		{
			this.rolledOutDeviceCount = rolledOutDeviceCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(56)]
		public virtual int getSuccessCount() 
		{
			return successCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(57)]
		public virtual void setSuccessCount(int successCount) 
		{
			this.successCount = successCount;
		}
		
		[global::IKVM.Attributes.LineNumberTable(63)]
		public virtual int getCurrentBatch() 
		{
			return currentBatch;
		}
		
		[global::IKVM.Attributes.LineNumberTable(64)]
		public virtual void setCurrentBatch(int currentBatch) 
		{
			this.currentBatch = currentBatch;
		}
		#pragma warning restore 1591
		#endregion
	}
}

#pragma warning restore 1591
