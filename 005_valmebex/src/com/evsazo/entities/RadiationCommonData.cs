/*
 * Holds a list of radiation level entries under one identifier as a persisted record. The
 * constructors and setters store the given list reference directly, so callers share it with the
 * entity.
 */
using java.lang;
using java.util;
using org.springframework.data.annotation;

namespace com.evsazo.entities
{
	public class RadiationCommonData
	{
		/// <summary>
		/// Spring Data's Id annotation marks this field as the record's identifier. The list-only
		/// constructor leaves it null until setRadiationCommonDataID is called.
		/// </summary>
		[Id]
		internal string radiationCommonDataID;

		
		internal ArrayList radiationLevelEntries;


		public virtual string getRadiationCommonDataID()
		{
			return radiationCommonDataID;
		}


		public virtual void setRadiationCommonDataID(string radiationCommonDataID)
		{
			this.radiationCommonDataID = radiationCommonDataID;
		}


		public RadiationCommonData(string id, ArrayList radiationLevelEntries)
		{
			radiationCommonDataID = id;
			this.radiationLevelEntries = radiationLevelEntries;
		}


		public virtual void setRadiationLevelEntries(ArrayList radiationLevelEntries)
		{
			this.radiationLevelEntries = radiationLevelEntries;
		}


		public RadiationCommonData()
		{
		}


		public virtual ArrayList getRadiationLevelEntries()
		{
			return radiationLevelEntries;
		}


		public RadiationCommonData(ArrayList radiationLevelEntries)
		{
			this.radiationLevelEntries = radiationLevelEntries;
		}
	}
}
