/*
 * Wraps a single mutable char so it can be shared and changed through one reference; the
 * parameterless constructor leaves the value at '\0'.
 */
namespace valmebex.mitavik
{
    public class CharacterHolder
    {
        private char _value;
        public CharacterHolder()
        {
        }
        public CharacterHolder(char value)
        {
            setValue(value);
        }
        public virtual char getValue()
        {
            return _value;
        }
        public virtual void setValue(char value)
        {
            int charCode = (int)value;
            this._value = (char)charCode;
        }
    }
}
