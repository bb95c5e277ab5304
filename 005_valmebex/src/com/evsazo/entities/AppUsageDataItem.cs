/*
 * Holds one package's usage count and total time, and adds to them either from another item or
 * from numbers given as strings. The no-argument constructor starts both totals at zero; the
 * three-argument one starts them at the given values. update and add then raise the running totals
 * in place.
 */
namespace com.evsazo.entities
{
	public class AppUsageDataItem : global::java.lang.Object
	{
		internal int numberOfUsages;
		internal long timeUsage;
		/// <summary>
		/// Left null by the no-argument constructor, so code that reads its fields, such as
		/// AppUsageData.missingData, depends on a setter or the three-argument constructor having
		/// supplied it.
		/// </summary>
		internal PackageMetaData packageMetaData;

		[global::IKVM.Attributes.LineNumberTable(14)]
		public virtual int getNumberOfUsages()
		{
			return this.numberOfUsages;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 98, 233, 60, 104, 233, 69 })]
		public AppUsageDataItem()
		{
			this.numberOfUsages = 0;
			this.timeUsage = (long)0;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 130, 104 })]
		public virtual void setNumberOfUsages(int numberOfUsages)
		{
			this.numberOfUsages = numberOfUsages;
		}

		[global::IKVM.Attributes.LineNumberTable(22)]
		public virtual long getTimeUsage()
		{
			return this.timeUsage;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 130, 104 })]
		public virtual void setTimeUsage(long timeUsage)
		{
			this.timeUsage = timeUsage;
		}

		[global::IKVM.Attributes.LineNumberTable(30)]
		public virtual PackageMetaData getPackageMetaData()
		{
			return this.packageMetaData;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 130, 104 })]
		public virtual void setPackageMetaData(PackageMetaData packageMetaData)
		{
			this.packageMetaData = packageMetaData;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 130, 116, 116 })]
		public virtual void update(global::System.String numOfUsages, global::System.String time)
		{
			// Both strings are parsed as decimal integers, and text such as "abc" or null makes
			// parseInt throw NumberFormatException. A bad count string throws before either field
			// changes, but a bad time string throws after the count has already risen. A count of
			// 4 plus "3" gives 7, and a time of 1000 plus "250" gives 1250.
			this.numberOfUsages += global::java.lang.Integer.parseInt(numOfUsages);
			this.timeUsage += global::java.lang.Long.parseLong(time);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 130, 116, 117 })]
		public virtual void add(AppUsageDataItem newAppUsageDataItem)
		{
			// Adds the other item's totals to this one; this item keeps its own package data and
			// the other's is not compared.
			this.numberOfUsages += newAppUsageDataItem.getNumberOfUsages();
			this.timeUsage += newAppUsageDataItem.getTimeUsage();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 66, 233, 21, 104, 233, 107, 104, 104, 104 })]
		public AppUsageDataItem(int numberOfUsages, long timeUsage, PackageMetaData packageMetaData)
		{
			this.numberOfUsages = 0;
			this.timeUsage = (long)0;
			this.numberOfUsages = numberOfUsages;
			this.timeUsage = timeUsage;
			this.packageMetaData = packageMetaData;
		}
	}
}
