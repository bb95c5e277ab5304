/*
 * Stores a list of per-package usage items and a start date as a document in the "appusagedatas"
 * MongoDB collection, on top of the fields inherited from DeviceData. The item list is kept as the
 * ArrayList that was passed in. missingData scans that list and reports whether any item with a
 * positive package version still has no label.
 */
namespace com.evsazo.entities
{
	[global::org.springframework.data.mongodb.core.mapping.Document(collection = "appusagedatas")]
	public class AppUsageData : DeviceData
	{
		/// <summary>
		/// Only the two-argument constructor and setStartDate set this; the other constructors
		/// leave it null.
		/// </summary>
		internal global::java.util.Date startDate;
		[global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Lcom/evsazo/entities/AppUsageDataItem;>;")]
		internal global::java.util.ArrayList appUsages;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 98, 137 })]
		public AppUsageData()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 98, 105, 104, 104 })]
		[global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lcom/evsazo/entities/AppUsageDataItem;>;Ljava/util/Date;)V")]
		public AppUsageData(global::java.util.ArrayList appUsageDataItems, global::java.util.Date date)
		{
			this.appUsages = appUsageDataItems;
			this.startDate = date;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 98, 105, 104 })]
		[global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lcom/evsazo/entities/AppUsageDataItem;>;)V")]
		public AppUsageData(global::java.util.ArrayList dataItems)
		{
			// Keeps the caller's list itself, so items added to it later also appear here;
			// startDate stays null.
			this.appUsages = dataItems;
		}

		[global::IKVM.Attributes.LineNumberTable(30)]
		public virtual global::java.util.Date getStartDate()
		{
			return this.startDate;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 130, 104 })]
		public virtual void setStartDate(global::java.util.Date startDate)
		{
			this.startDate = startDate;
		}

		[global::IKVM.Attributes.LineNumberTable(38)]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/evsazo/entities/AppUsageDataItem;>;")]
		public virtual global::java.util.List getAppUsages()
		{
			// Returns the stored ArrayList itself typed as List, so changes made through the
			// result change this object's items.
			return this.appUsages;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 130, 104 })]
		[global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lcom/evsazo/entities/AppUsageDataItem;>;)V")]
		public virtual void setAppUsages(global::java.util.ArrayList appUsages)
		{
			this.appUsages = appUsages;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 130, 159, 2, 159, 0, 152, 131, 99 })]
		public virtual bool missingData()
		{
			// Returns at the first matching item; with an empty list the loop never runs and the
			// result is false.
			global::java.util.Iterator iterator = appUsages.iterator();
			while (iterator.hasNext())
			{
				AppUsageDataItem appUsageDataItem = (AppUsageDataItem)iterator.next();
				// An item counts only when its version is above zero and StringUtils.isEmpty finds
				// its label null or ""; version 12 with label "" returns true, while version 0
				// with an empty label is skipped.
				if (appUsageDataItem.packageMetaData.packageVersion.intValue() > 0
					&& global::org.apache.commons.lang3.StringUtils.isEmpty(global::java.lang.CharSequence.Cast(appUsageDataItem.packageMetaData.packageLabel)))
				{
					return true;
				}
			}
			return false;
		}
	}
}
