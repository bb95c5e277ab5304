/*
 * Holds one Wi-Fi network record: an SSID, a pre-shared key and an allow flag. Values are set
 * through the three-argument constructor or the setters and read back through the getters. The
 * no-argument constructor starts both strings empty and the flag false, so such an entry returns
 * no null until a setter is given null.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities
{
	public class WifiWBListEntry : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(17)]
		public virtual string getNetworkSSID()
		{
			return this.networkSSID;
		}

		[global::IKVM.Attributes.LineNumberTable(9)]
		public virtual string getNetworkPSK()
		{
			return this.networkPSK;
		}

		[global::IKVM.Attributes.LineNumberTable(16)]
		public virtual void setNetworkPSK(string networkPSK)
		{
			this.networkPSK = networkPSK;
		}

		[global::IKVM.Attributes.LineNumberTable(20)]
		public virtual void setNetworkSSID(string networkSSID)
		{
			this.networkSSID = networkSSID;
		}

		[global::IKVM.Attributes.LineNumberTable(25)]
		public virtual bool isAllow()
		{
			return this.allow;
		}

		[global::IKVM.Attributes.LineNumberTable(29)]
		public virtual void setAllow(bool allow)
		{
			this.allow = allow;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			147,
			105,
			104,
			104,
			107
		})]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WifiWBListEntry(string networkSSID, string psk, bool allow)
		{
			// Arguments are stored as given with no check, so a null or empty SSID or key passes
			// through unchanged.
			this.networkSSID = networkSSID;
			this.networkPSK = psk;
			this.allow = allow;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			140,
			108,
			108,
			104
		})]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WifiWBListEntry()
		{
			this.networkSSID = "";
			this.networkPSK = "";
			this.allow = false;
		}

		internal string networkSSID;

		internal bool allow;

		internal string networkPSK;
	}
}
