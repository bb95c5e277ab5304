/*
 * Wraps one mutable char, which is the null char after the no-argument constructor; the other
 * constructor stores its argument through setValue, and getValue reads it back.
 */
namespace valmebex
{
	using java.lang;
	using IKVM.Attributes;
	using IKVM.Runtime;

	public class CharacterHolder : Object
	{
		private char _value;

		[LineNumberTable(new byte[] {159, 133, 65, 67, 104})]
		public virtual void setValue(char value)
		{
			int num = value;
			_value = (char)num;
		}

		[LineNumberTable(new byte[] {159, 139, 98, 105})]
		public CharacterHolder()
		{
		}

		[LineNumberTable(new byte[] {159, 137, 97, 67, 105, 106})]
		public CharacterHolder(char value)
		{
			int num = value;
			setValue((char)num);
		}

		[LineNumberTable(29)]
		public virtual char getValue()
		{
			return _value;
		}
	}
}
