/*
 * Supplies random values from one SecureRandom held for the instance's lifetime: bounded and
 * unbounded ints, doubles, byte fills and strings of lowercase letters and digits, with the ranged
 * and string forms built on the single-bound next.
 */
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
	public class Randomizer : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Randomizer()
		{
			this.random = new java.security.SecureRandom();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int next(int maxValue)
		{
			return this.random.nextInt(maxValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int next(int minValue, int maxValue)
		{
			// Shifts a draw from [0, maxValue - minValue) up by minValue: next(5, 10) draws
			// next(5), giving 0..4, and returns 5..9.
			return minValue + this.next(maxValue - minValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int next()
		{
			return this.random.nextInt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void nextBytes(byte[] buffer)
		{
			byte[] array = new byte[buffer.Length];
			this.random.nextBytes(array);
			for (int i = 0; i < array.Length; i++)
			{
				buffer[i] = array[i];
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double nextDouble()
		{
			return this.random.nextDouble();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string randomString(int size)
		{
			int maxValue = "abcdefghijklmnopqrstuvwxyz0123456789".Length;
			java.lang.StringBuilder sb = new java.lang.StringBuilder();
			// A size of zero or below skips the loop and returns an empty string.
			for (int i = 0; i < size; i++)
			{
				sb.append("abcdefghijklmnopqrstuvwxyz0123456789"[this.next(maxValue)]);
			}
			return sb.toString();
		}

		private java.util.Random random;
	}
}
