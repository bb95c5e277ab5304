/*
 * A stop-application command naming the package to stop, described as "Stop application : "
 * followed by that name.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using evsazo.security;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandStopPackage : CommandData
	{
		/// <summary>
		/// Written by the one-argument constructor and by setPackageID, despite that setter's
		/// different name. It is null after the no-argument constructor.
		/// </summary>
		internal string packageName;

		private const long serialVersionUID = 1L;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			136,
			130,
			105,
			136
		})]
		public CommandStopPackage(string packagename) : base()
		{
			this.packageName = packagename;
		}

		[LineNumberTable(10)]
		public virtual string getPackageName()
		{
			return this.packageName;
		}

		[LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			104
		})]
		public virtual void setPackageID(string packageID)
		{
			this.packageName = packageID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			137,
			130,
			137
		})]
		public CommandStopPackage()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(34)]
		public override CommandData genMockData()
		{
			// The sample text is stored as the package name, so its description reads "Stop
			// application : package name i.e com.example.student".
			return new CommandStopPackage("package name i.e com.example.student");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(39)]
		public override string createDesc()
		{
			// A null name is printed as "null" by the string builder rather than causing a
			// failure, so a no-argument instance reads "Stop application : null".
			return new StringBuilder().append("Stop application : ").append(this.packageName).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(44)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ovv;
		}
	}
}
