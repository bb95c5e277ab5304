/*
 * Holds an optional char as a presence flag and raw value, unwrapping a java Character when one is
 * given. A null Character, the nullValue factory and the no-argument constructor all leave the
 * flag false. The char constructor and setValue set it, and nothing resets it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using Character = java.lang.Character;
using StringBuffer = java.lang.StringBuffer;

namespace valmebex
{
	public class NullableCharacter:Object
	{
		internal bool _hasValue;
		
		internal char _value;
		
		[LineNumberTable(136)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableCharacter(Character value)
        {
			if (value != null)
			{
				_hasValue = true;
				_value = value.charValue();
			}
		}
		
		[LineNumberTable(41)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		
		[LineNumberTable(128)]
		public virtual char getValueOrDefault()
		{
			if (_hasValue)
				return _value;
            // With no value this returns the NUL character, which cannot be told apart from a
            // stored NUL.
            return '\0';
		}
		
		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableCharacter nullValue()
		{
			return new NullableCharacter( null );
		}
		
		[LineNumberTable(17)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableCharacter()
		{
		}
		
		[LineNumberTable(137)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableCharacter(char value)
        {
			_hasValue = true;
			_value = value;
		}
		
		[LineNumberTable(36)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasValue()
		{
			return getHasValue();
		}
		
		[LineNumberTable(46)]
		public virtual char getValue()
		{
			// Reads the field without checking the flag, so an empty holder also yields NUL here.
			return _value;
		}
		
		[LineNumberTable(130)]
        public virtual void setValue(char value)
        {
            _value = value;
            _hasValue = true;
		}
		
		[LineNumberTable(65)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// An empty holder gives a one-character string holding NUL, not an empty string.
			return Character.toString(getValueOrDefault());
		}
	}
}
