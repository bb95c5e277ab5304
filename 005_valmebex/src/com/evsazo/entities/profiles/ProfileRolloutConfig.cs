/*
 * Carries the batch rollout settings for a profile as plain fields. Swagger schema annotations
 * describe these fields in the generated API description. The class only stores values: it
 * computes no batch count, runs no timer and checks no threshold, so the code that reads it must
 * apply the settings. All fields are internal and start at 0 or false.
 */
#pragma warning disable 1591

namespace com.evsazo.entities.profiles
{
	[global::io.swagger.v3.oas.annotations.media.Schema(description= @"Batch rollout configuration for profiles. Controls how profiles are gradually distributed to devices in batches with configurable wait times and success thresholds. Enables safe, controlled rollout where the next batch only proceeds if the previous batch meets success criteria.")]
	public class ProfileRolloutConfig : global::java.lang.Object
	{
		
		#region Constructors
		
		[global::IKVM.Attributes.LineNumberTable(18)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ProfileRolloutConfig()
		{
		}
		#pragma warning restore 1591
		
		#endregion

		#region Fields
		/// <summary>
		/// Stored as given; nothing here derives it from batchSize and a device count. For
		/// instance, 500 devices at a batchSize of 50 would make 10 batches, but that 10 must be
		/// stored through setTotalBatches.
		/// </summary>
		[global::io.swagger.v3.oas.annotations.media.Schema(description= @"Total number of batches to divide devices into. Calculated based on batch size and total device count.", example= "10")]
		internal int totalBatches;
		
		[global::io.swagger.v3.oas.annotations.media.Schema(description= @"Number of devices to include in each batch. Defines how many devices receive the profile simultaneously.", example= "50")]
		internal int batchSize;
		
		/// <summary>
		/// The unit is milliseconds per the schema text. The example 3600000 equals 60 × 60 × 1000,
		/// one hour. A long is used, so waits beyond about 24.8 days, the int limit counted in
		/// milliseconds, still fit.
		/// </summary>
		[global::io.swagger.v3.oas.annotations.media.Schema(description= @"Wait time in milliseconds before proceeding to the next batch. Allows monitoring of current batch success before continuing rollout.", example= "3600000")]
		internal long waitTimeUntilNextBatch;
		
		/// <summary>
		/// An int with no range check, so values below 0 or above 100 are stored unchanged. With
		/// the example of 80 and a batch of 50 devices, 80 percent of 50 is 40 successes.
		/// </summary>
		[global::io.swagger.v3.oas.annotations.media.Schema(description= @"Minimum success percentage required before proceeding to next batch. If a batch doesn't meet this threshold, the rollout pauses or stops.", example= "80")]
		internal int minSuccessPercentage;
		
		/// <summary>
		/// Defaults to false, so a new config reports the policy as inactive until
		/// setNextBatchPolicyActive(true) is called.
		/// </summary>
		[global::io.swagger.v3.oas.annotations.media.Schema(description= @"Whether batch rollout policy is active. When true, batch rollout is enabled with the configured settings. When false, profile distributes to all devices immediately.", example= "true")]
		internal bool nextBatchPolicyActive;
		#endregion
		
		#region Methods
		#pragma warning disable 1591

		[global::IKVM.Attributes.LineNumberTable(29)]
		public virtual bool isNextBatchPolicyActive() 
		{
			return nextBatchPolicyActive;
		}
		
		[global::IKVM.Attributes.LineNumberTable(30)]
		public virtual void setNextBatchPolicyActive(bool nextBatchPolicyActive) 
		{
			this.nextBatchPolicyActive = nextBatchPolicyActive;
		}
		
		[global::IKVM.Attributes.LineNumberTable(37)]
		public virtual int getMinSuccessPercentage() 
		{
			return minSuccessPercentage;
		}
		
		[global::IKVM.Attributes.LineNumberTable(38)]
		public virtual void setMinSuccessPercentage(int minSuccessPercentage) 
		{
			this.minSuccessPercentage = minSuccessPercentage;
		}
		
		[global::IKVM.Attributes.LineNumberTable(45)]
		public virtual int getTotalBatches() 
		{
			return totalBatches;
		}
		
		[global::IKVM.Attributes.LineNumberTable(46)]
		public virtual void setTotalBatches(int totalBatches) 
		{
			this.totalBatches = totalBatches;
		}
		
		[global::IKVM.Attributes.LineNumberTable(53)]
		public virtual int getBatchSize() 
		{
			return batchSize;
		}
		
		[global::IKVM.Attributes.LineNumberTable(54)]
		public virtual void setBatchSize(int batchSize) 
		{
			this.batchSize = batchSize;
		}
		
		[global::IKVM.Attributes.LineNumberTable(61)]
		public virtual long getWaitTimeUntilNextBatch() 
		{
			return waitTimeUntilNextBatch;
		}
		
		[global::IKVM.Attributes.LineNumberTable(62)]
		public virtual void setWaitTimeUntilNextBatch(long waitTimeUntilNextBatch) 
		{
			this.waitTimeUntilNextBatch = waitTimeUntilNextBatch;
		}
		#pragma warning restore 1591
		#endregion
	}
}

#pragma warning restore 1591
