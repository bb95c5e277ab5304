/*
 * Carries a list of directory strings and an optional unit for a cache-clearing command; the
 * description mentions only the unit, never the directories.
 */
using IKVM.Attributes;
using java.util;
using evsazo.security;

namespace com.evsazo.entities.commands

{


	[System.Serializable]
	public class CommandClearCache : CommandData
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Null until set, since the no-argument constructor fills nothing in.
		/// </summary>
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private List dirs;

		private string unit;

		[LineNumberTable(new byte[]
	{
		159,
		136,
		162,
		105
	})]
		public CommandClearCache()
		{

		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[LineNumberTable(31)]
		public virtual List getDirs()
		{

			return dirs;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[]
	{
		159,
		134,
		162,
		104
	})]
		public virtual void setDirs(List dirs)
		{
			this.dirs = dirs;
		}

		[LineNumberTable(39)]
		public virtual string getUnit()
		{

			return unit;
		}

		[LineNumberTable(new byte[]
	{
		159,
		132,
		162,
		104
	})]
		public virtual void setUnit(string unit)
		{
			this.unit = unit;
		}

		/// <summary>
		/// The sample has neither dirs nor unit, so its description is plain "Clear cache".
		/// </summary>
		[LineNumberTable(48)]
		public override CommandData genMockData() => new CommandClearCache();

		/// <summary>
		/// Unit "app" gives "Clear cache (app)", null gives "Clear cache", and an empty string
		/// gives "Clear cache ()".
		/// </summary>
		[LineNumberTable(53)]
		public override string createDesc() => "Clear cache" + ((unit == null) ? "" : (" (" + unit + ")"));

		[LineNumberTable(58)]
		public override ACLConsts.PermissionsAC1 getPermission() => ACLConsts.PermissionsAC1.eph;
	}

}
