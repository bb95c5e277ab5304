/*
 * Pairs a name with an integer level, set through the two-argument constructor or the setters. The
 * no-argument constructor leaves the name null and the level at zero.
 */
using System.Runtime.CompilerServices;
using java.lang;

namespace com.evsazo.entities
{
	public class RadiationLevelEntry
	{
		internal string name;


		internal int level;


		public RadiationLevelEntry(string name, int level)
		{
			this.name = name;
			this.level = level;
		}

		public RadiationLevelEntry()
		{
		}

		public virtual string getName()
		{
			return name;
		}


		public virtual void setName(string name)
		{
			this.name = name;
		}


		public virtual int getLevel()
		{
			return level;
		}


		public virtual void setLevel(int level)
		{
			this.level = level;
		}
	}
}
