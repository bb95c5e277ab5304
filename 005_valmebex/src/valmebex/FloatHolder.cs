/*
 * Mutable box for one float that can be updated through setValue and read back through getValue;
 * the default constructor leaves it at 0.0f.
 */
using System;
namespace valmebex
{
    public class FloatHolder : java.lang.Object
    {
        private float _value;
        
        public virtual void setValue(float value)
        {
            this._value = (float) value;
        }
        
        public FloatHolder() : base ()
        {
        }
        
        public FloatHolder(float value) : this()
        {
            this.setValue(value);
        }
        
        public virtual float getValue()
        {
            return this._value;
        }
    }
}
