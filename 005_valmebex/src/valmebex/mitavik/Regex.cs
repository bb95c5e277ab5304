/*
 * Tests whether a whole string matches a java.util.regex pattern, given per call or stored at
 * construction; each call compiles the pattern again.
 */
using java.util.regex;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
	public class Regex : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Regex(string pattern)
		{
			// Stored uncompiled, so a malformed pattern only throws when isMatch runs.
			this._pattern = pattern;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool isMatch(string input, string pattern)
		{
			return Pattern.compile(pattern).matcher(java.lang.CharSequence.Cast(input)).matches();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isMatch(string input)
		{
			return Pattern.compile(this._pattern).matcher(java.lang.CharSequence.Cast(input)).matches();
		}

		private string _pattern;
	}
}
