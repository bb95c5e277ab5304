/*
 * Holds one mutable long that callers read with getValue and replace with setValue, with no
 * synchronization of its own.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class LongHolder : java.lang.Object
	{
		///<signature>J</signature>
		private long _value;
		///<signature>(J)V</signature>
		[LineNumberTable(new byte[]
		{
			159, 133, 66, 104
		})]
		public virtual void setValue(long value)
		{
			_value = value;
		}

		///<signature>()J</signature>
		[LineNumberTable(13)]
		public virtual long getValue()
		{
			return _value;
		}

		[LineNumberTable(new byte[]
		{
			159, 137, 66, 105
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public LongHolder()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 135, 66, 105, 106
		})]
		///<signature>(J)V</signature>
		public LongHolder(long value)
		{
			// This calls the virtual setter, so a subclass override of setValue runs here, before
			// that subclass's own constructor body.
			setValue(value);
		}
	}
}
