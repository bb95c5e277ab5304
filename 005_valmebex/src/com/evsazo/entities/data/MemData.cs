/*
 * Holds two memory figures, available and total, as longs.
 */
using java.lang;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
	public class MemData : Object
	{
		[LineNumberTable(10)]
		public virtual long getAvailableMegs()
		{
			return this.availableMegs;
		}

		[LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			104
		})]
		public virtual void setAvailableMegs(long availableMegs)
		{
			this.availableMegs = availableMegs;
		}

		[LineNumberTable(18)]
		public virtual long getTotalMegs()
		{
			return this.totalMegs;
		}

		[LineNumberTable(new byte[]
		{
			159,
			137,
			130,
			104
		})]
		public virtual void setTotalMegs(long totalMegs)
		{
			this.totalMegs = totalMegs;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			136,
			98,
			137
		})]
		public MemData()
		{

		}

		/// <summary>
		/// These fields are public and default to 0, so they can be written directly as well as
		/// through the setters. Nothing checks available against total or derives a used figure:
		/// total 4096 and available 1024 give 3072 only if a caller subtracts.
		/// </summary>
		public long availableMegs;

		public long totalMegs;
	}
}
