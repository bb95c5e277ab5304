using System.Runtime.Serialization;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Geo-fence trigger: a circle of radius metres around lat/lon.
	/// </summary>
	[System.Serializable]
	public class TriggerGeo : TriggerRange
	{
		private const long serialVersionUID = 1L;

		internal Double lat;

		internal Double lon;

		internal int radius;

		public TriggerGeo()
		{
		}

		public virtual Double getLat()
		{
			return lat;
		}

		public virtual void setLat(Double lat)
		{
			this.lat = lat;
		}

		public virtual Double getLon()
		{
			return lon;
		}

		public virtual void setLon(Double lon)
		{
			this.lon = lon;
		}

		public virtual int getRadius()
		{
			return radius;
		}

		public virtual void setRadius(int radius)
		{
			this.radius = radius;
		}

		/// <summary>
		/// Changed when the actions, the centre or the radius differ.
		/// </summary>
		public override bool checkIfHasChanges(TriggerData triggerData)
		{
			if (base.checkIfHasChanges(triggerData))
			{
				return true;
			}
			TriggerGeo other = (TriggerGeo)triggerData;
			return !java.util.Objects.equals(lat, other.lat) || !java.util.Objects.equals(lon, other.lon) || radius != other.radius;
		}

		[HideFromJava]
		protected TriggerGeo(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
