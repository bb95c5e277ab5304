/*
 * Holds a char with a separate presence flag. The char constructor and setValue fill it, and a
 * null Character leaves it empty. Empty reads fall back to the char with code 0.
 */
namespace valmebex.mitavik
{
	public class NullableCharacter : java.lang.Object
	{
		/// <summary>
		/// Only the filling constructors and setValue set this; no method here clears it.
		/// </summary>
		internal bool _hasValue;
		internal char _value;
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 136, 130, 105, 132, 104, 141
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableCharacter(java.lang.Character value)
		{
			// A null Character leaves _hasValue false and _value at code 0.
			if ((object)value != null)
			{
				_hasValue = true;
				_value = value.charValue();
			}
		}
		[global::IKVM.Attributes.LineNumberTable(41)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 128, 66, 137, 136
		})]
		public virtual char getValueOrDefault()
		{
			if (_hasValue)
			{
				return _value;
			}
			else
			{
				// The default is the char with code 0, which cannot be told apart from a stored
				// one without getHasValue.
				return (char)0;
			}
		}
		[global::IKVM.Attributes.LineNumberTable(13)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.NullableCharacter nullValue()
		{
			return new valmebex.mitavik.NullableCharacter((java.lang.Character)null);
		}
		[global::IKVM.Attributes.LineNumberTable(17)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableCharacter() : 
				base()
		{
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 137, 65, 67, 105, 104, 104
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NullableCharacter(char value)
		{
			char value2 = value;
			_hasValue = true;
			_value = value2;
		}
		[global::IKVM.Attributes.LineNumberTable(36)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool hasValue()
		{
			return getHasValue();
		}
		[global::IKVM.Attributes.LineNumberTable(46)]
		public virtual char getValue()
		{
			// Returns the raw field without checking the flag, so an empty holder gives code 0.
			return _value;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 130, 161, 67, 104
		})]
		public virtual void setValue(char value)
		{
			this._hasValue = true;
			char value2 = value;
			_value = value2;
		}
		[global::IKVM.Attributes.LineNumberTable(65)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Always a one-character string; an empty holder gives the code-0 character, not an
			// empty string.
			return global::java.lang.Character.toString(getValueOrDefault());
		}
	}
}
