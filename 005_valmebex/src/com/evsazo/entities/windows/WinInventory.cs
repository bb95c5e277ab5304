/*
 * Holds a snapshot of a Windows machine's inventory as untyped HashMaps, whose keys and values are
 * whatever the producer put in them. BIOS, processor, manufacturer and model, operating system and
 * power plan are each a single map. Hotfixes, disks, logged-on users, missing updates and
 * antivirus products are arrays of maps, with one map per item. The class also keeps a local time
 * string and a boxed firewall flag. It only stores and returns references, and every field stays
 * null after construction until its setter is called.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.windows
{
	public class WinInventory : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			16,
			159,
			128,
			104
		})]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WinInventory()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(28)]
		public virtual global::java.util.HashMap getBios()
		{
			return this.bios;
		}

		[global::IKVM.Attributes.LineNumberTable(32)]
		public virtual void setBios(global::java.util.HashMap bios)
		{
			this.bios = bios;
		}

		[global::IKVM.Attributes.LineNumberTable(36)]
		public virtual global::java.util.HashMap getProcessor()
		{
			return this.processor;
		}

		[global::IKVM.Attributes.LineNumberTable(40)]
		public virtual void setProcessor(global::java.util.HashMap processor)
		{
			this.processor = processor;
		}

		[global::IKVM.Attributes.LineNumberTable(44)]
		public virtual global::java.util.HashMap getManufactureModel()
		{
			return this.manufactureModel;
		}

		[global::IKVM.Attributes.LineNumberTable(48)]
		public virtual void setManufactureModel(global::java.util.HashMap manufactureModel)
		{
			this.manufactureModel = manufactureModel;
		}

		/// <summary>
		/// The array and its maps are returned without copying, so a caller that edits them changes
		/// this object's state; the same holds for the other array and map getters.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual global::java.util.HashMap[] getHotfixes()
		{
			return this.hotfixes;
		}

		[global::IKVM.Attributes.LineNumberTable(56)]
		public virtual void setHotfixes(global::java.util.HashMap[] hotfixes)
		{
			this.hotfixes = hotfixes;
		}

		[global::IKVM.Attributes.LineNumberTable(60)]
		public virtual global::java.util.HashMap getOs()
		{
			return this.os;
		}

		[global::IKVM.Attributes.LineNumberTable(64)]
		public virtual void setOs(global::java.util.HashMap os)
		{
			this.os = os;
		}

		[global::IKVM.Attributes.LineNumberTable(68)]
		public virtual global::java.util.HashMap[] getDisks()
		{
			return this.disks;
		}

		[global::IKVM.Attributes.LineNumberTable(72)]
		public virtual void setDisks(global::java.util.HashMap[] disks)
		{
			this.disks = disks;
		}

		[global::IKVM.Attributes.LineNumberTable(76)]
		public virtual global::java.util.HashMap[] getLoggedonUsers()
		{
			return this.loggedonUsers;
		}

		[global::IKVM.Attributes.LineNumberTable(80)]
		public virtual void setLoggedonUsers(global::java.util.HashMap[] loggedonUsers)
		{
			this.loggedonUsers = loggedonUsers;
		}

		/// <summary>
		/// The local time is kept as the string received; nothing here parses it or checks its
		/// format.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(84)]
		public virtual string getLocalTime()
		{
			return this.localTime;
		}

		[global::IKVM.Attributes.LineNumberTable(88)]
		public virtual void setLocalTime(string localTime)
		{
			this.localTime = localTime;
		}

		[global::IKVM.Attributes.LineNumberTable(91)]
		public virtual global::java.util.HashMap[] getMissingUpdates()
		{
			return this.missingUpdates;
		}

		[global::IKVM.Attributes.LineNumberTable(95)]
		public virtual void setMissingUpdates(global::java.util.HashMap[] missingUpdates)
		{
			this.missingUpdates = missingUpdates;
		}

		[global::IKVM.Attributes.LineNumberTable(99)]
		public virtual global::java.util.HashMap getCurrentPowerPlan()
		{
			return this.CurrentPowerPlan;
		}

		[global::IKVM.Attributes.LineNumberTable(103)]
		public virtual void setCurrentPowerPlan(global::java.util.HashMap CurrentPowerPlan)
		{
			this.CurrentPowerPlan = CurrentPowerPlan;
		}

		[global::IKVM.Attributes.LineNumberTable(107)]
		public virtual global::java.util.HashMap[] getAntivirus()
		{
			return this.antivirus;
		}

		[global::IKVM.Attributes.LineNumberTable(111)]
		public virtual void setAntivirus(global::java.util.HashMap[] antivirus)
		{
			this.antivirus = antivirus;
		}

		/// <summary>
		/// The flag is a boxed Boolean with three states: true, false, or null when never set.
		/// Callers must check for null before unboxing it.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(115)]
		public virtual global::java.lang.Boolean getIsFirewallEnabled()
		{
			return this.IsFirewallEnabled;
		}

		[global::IKVM.Attributes.LineNumberTable(119)]
		public virtual void setIsFirewallEnabled(global::java.lang.Boolean IsFirewallEnabled)
		{
			this.IsFirewallEnabled = IsFirewallEnabled;
		}

		internal global::java.util.HashMap bios;

		internal global::java.util.HashMap processor;

		internal global::java.util.HashMap manufactureModel;

		internal global::java.util.HashMap[] hotfixes;

		internal global::java.util.HashMap os;

		internal global::java.util.HashMap[] disks;

		internal global::java.util.HashMap[] loggedonUsers;

		internal global::java.util.HashMap[] missingUpdates;

		internal global::java.util.HashMap[] antivirus;

		internal global::java.util.HashMap CurrentPowerPlan;

		internal string localTime;

		internal global::java.lang.Boolean IsFirewallEnabled;
	}
}
