/*
 * Holds one package's usage totals: a PackageMetaData, a java.util.Date, an accumulated time and a
 * count. Totals can be merged with other records. Callers build a record with the four-argument
 * constructor, or with the empty one plus setters, and then grow it with addUsageTime or add. The
 * class can be serialized both as a java.io.Serializable object and as a .NET ISerializable. The
 * serialization constructor and GetObjectData both pass the field work to the ikvm internal
 * Serialization helper.
 */
namespace com.evsazo.entities
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class AppUsage : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Java serialization version tag; if it differs from the value in a stored stream, reading
		// that stream back fails with an invalid-class error.
		private const long serialVersionUID = -8094965124612746019L;
		internal PackageMetaData packageMetaData;
		internal global::java.util.Date date;
		internal long usageTime;
		internal int usageCount;
		// Text form of the date, kept apart from date; neither constructor sets it, so it stays
		// null until setDateStr is called, and add never touches it.
		internal global::System.String dateStr;

		[global::IKVM.Attributes.LineNumberTable(60)]
		public virtual int getUsageCount()
		{
			return this.usageCount;
		}

		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual long getUsageTime()
		{
			return this.usageTime;
		}

		[global::IKVM.Attributes.LineNumberTable(21)]
		public virtual PackageMetaData getPackageMetaData()
		{
			return this.packageMetaData;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 98, 104 })]
		public virtual void setPackageMetaData(PackageMetaData packageMetaData)
		{
			this.packageMetaData = packageMetaData;
		}

		[global::IKVM.Attributes.LineNumberTable(29)]
		public virtual global::java.util.Date getDate()
		{
			return this.date;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 98, 104 })]
		public virtual void setDate(global::java.util.Date date)
		{
			this.date = date;
		}

		[global::IKVM.Attributes.LineNumberTable(44)]
		public virtual global::System.String getDateStr()
		{
			return this.dateStr;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 66, 104 })]
		public virtual void setDateStr(global::System.String dateStr)
		{
			this.dateStr = dateStr;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 66, 104 })]
		public virtual void setUsageTime(long usageTime)
		{
			this.usageTime = usageTime;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 126, 66, 104 })]
		public virtual void setUsageCount(int usageCount)
		{
			this.usageCount = usageCount;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 125, 98, 105, 136, 104, 104, 105 })]
		public AppUsage(PackageMetaData packageMetaData, global::java.util.Date date, long usageTime, int usageCount)
		{
			// Stores the given references as they are, so later changes to the passed
			// PackageMetaData or Date object are visible through this record.
			this.packageMetaData = packageMetaData;
			this.date = date;
			this.usageTime = usageTime;
			this.usageCount = usageCount;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 123, 130, 143 })]
		public virtual void addUsageTime(long usageTimeToAdd)
		{
			// Any signed value is added as is; a total of 500 plus -200 gives 300.
			this.usageTime += usageTimeToAdd;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 122, 162, 137, 108, 104, 105, 104 })]
		public AppUsage()
		{
			// Unlike the four-argument constructor, this one creates a fresh PackageMetaData, so
			// getPackageMetaData does not return null on a default-built record; date stays null.
			this.packageMetaData = new PackageMetaData();
			this.date = null;
			this.usageTime = (long)0;
			this.usageCount = 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 66, 116, 116 })]
		public virtual void add(AppUsage appUsage)
		{
			// Only the other record's count and time are merged, while this record keeps its own
			// package data, date and dateStr; count 3 and time 1200 merged with count 2 and time
			// 800 give count 5 and time 2000.
			this.usageCount += appUsage.getUsageCount();
			this.usageTime += appUsage.getUsageTime();
		}

		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The ikvm Serialization helper writes the fields into info, so no entries are added
			// here by hand.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		[global::System.Security.SecurityCritical]
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The explicit interface method forwards to the protected virtual one, so a subclass
			// can override serialization.
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected AppUsage(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Counterpart of GetObjectData, filling the fields from info through the same helper;
			// the defaults set by the public constructors are not applied on this path.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
