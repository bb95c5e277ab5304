/*
 * Settings item holding a raw property map, with a static helper that builds an identifier from
 * two of its entries.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsItemApn : RemoteSettingsItem
	{
		
		internal HashMap apnProps;


		public virtual HashMap getApnProps()
		{
			return apnProps;
		}


		public virtual void setApnProps(HashMap apnProps)
		{
			this.apnProps = apnProps;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteSettingsItemApn()
		{
		}

		/// <summary>
		/// Joins the map's "name" and "apn" values with an underscore, e.g. name "a" and apn "b"
		/// give "a_b". A missing key appends "null", and a null item or map throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getID(RemoteSettingsItemApn remoteSettingsItemApn)
		{
			StringBuilder stringBuilder;
			
			stringBuilder = new StringBuilder();
			return stringBuilder.append(remoteSettingsItemApn.getApnProps().@get("name")).
				append("_").
				append(remoteSettingsItemApn.getApnProps().@get("apn")).toString();
		}
	}
}
