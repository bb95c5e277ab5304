/*
 * Mutable holder for one 64-bit value that lets a long be shared and updated by reference; the
 * parameterless constructor leaves the value at zero.
 */
namespace valmebex.mitavik
{
    using System;
    
    
    public class LongHolder : java.lang.Object
    {
        
        public virtual void setValue(global::System.Int64 value)
        {
            this._value = value;
        }
        
        public LongHolder(global::System.Int64 value) : 
                base()
        {
            this.setValue(value);
        }
        
        public virtual global::System.Int64 getValue()
        {
            return this._value;
        }
        
        public LongHolder() : 
                base()
        {
        }
        
        private global::System.Int64 _value;
    }
}
