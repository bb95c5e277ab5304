/*
 * Splits a string on every occurrence of a multi-character delimiter, scanning one character at a
 * time and tracking partial-match progress in offsetCounter. Adjacent or trailing delimiters yield
 * empty parts, so "a--" split on "--" gives ["a", ""], and an empty input gives [""].
 */
using System;

namespace valmebex.mitavik
{
	
	/// <summary>
	/// A string utility.
	/// </summary>
	public class Splitter : java.lang.Object
	{
		public static string[] split(string str, string delimiter)
		{
			if ((object)str == null)
			{
				global::java.lang.Exception exception = new global::java.lang.Exception("str cannot be null.");
				throw new global::java.lang.RuntimeException(exception);
			}
			if ((object)delimiter == null)
			{
				global::java.lang.Exception exception = new global::java.lang.Exception("delimiter cannot be null.");
				throw new global::java.lang.RuntimeException(exception);
			}
			// An empty delimiter can never match, so the whole string is the only part.
			if (StringExtensions.getLength(delimiter) == 0)
				return new string[]{str};
			int partStart = 0;
			int offsetCounter = 0;
			global::java.util.ArrayList parts = new global::java.util.ArrayList();
			for (int i = 0; i < StringExtensions.getLength(str); i++)
			{
				int current = str[i];
				int expected = delimiter[offsetCounter];
				if (current == expected)
				{
					if (offsetCounter == StringExtensions.getLength(delimiter) - 1)
					{
						// The match ended at i, so it began at i - offsetCounter, and the third
						// argument is the part's length. For "a--b" on "--", i = 2 and
						// offsetCounter = 1 give length 1 and part "a", and the next part starts
						// at 3.
						parts.add(StringExtensions.substring(str, partStart, i - offsetCounter - partStart));
						partStart = i + 1;
						offsetCounter = 0;
					}
					else
						offsetCounter++;
				}
				else
				{
					// On a mismatch, rewind to the start of the partial match; the loop's i++ then
					// retries from the next character, so overlapping candidates are not skipped.
					i -= offsetCounter;
					offsetCounter = 0;
				}
			}
			// The text after the last delimiter is always added, even when it is empty.
			parts.add(str.Substring(partStart));
			return (string[])parts.toArray(new string[0]);
		}

		public Splitter()
		{
		}
	}

}
