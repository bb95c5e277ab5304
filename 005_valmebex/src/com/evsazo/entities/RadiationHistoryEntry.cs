/*
 * Pairs a date with an integer level for one point in a radiation history. Both values are stored
 * as given, and the no-argument constructor leaves the date null and the level at zero.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;

namespace com.evsazo.entities
{
	public class RadiationHistoryEntry
	{
		internal Date entryDate;


		internal int level;


		public RadiationHistoryEntry()
		{
		}

		public virtual Date getEntryDate()
		{
			return entryDate;
		}


		public virtual void setEntryDate(Date entryDate)
		{
			this.entryDate = entryDate;
		}


		public virtual int getLevel()
		{
			return level;
		}


		public virtual void setLevel(int level)
		{
			this.level = level;
		}


		public RadiationHistoryEntry(Date entryDate, int level)
		{
			this.entryDate = entryDate;
			this.level = level;
		}
	}
}
