using java.lang;

namespace com.evsazo.agent.commons.model
{
	/// <summary>
	/// A device position as the platform location handlers report it: latitude and longitude in
	/// degrees.
	/// </summary>
	public class LocationCommon : Object
	{
		internal double latitude;

		internal double longitude;

		public LocationCommon()
		{
		}

		public LocationCommon(double latitude, double longitude)
		{
			this.latitude = latitude;
			this.longitude = longitude;
		}

		public virtual double getLatitude()
		{
			return latitude;
		}

		public virtual void setLatitude(double latitude)
		{
			this.latitude = latitude;
		}

		public virtual double getLongitude()
		{
			return longitude;
		}

		public virtual void setLongitude(double longitude)
		{
			this.longitude = longitude;
		}
	}
}
