/*
 * Mutable box for one double, read with getValue and replaced with setValue. A holder made without
 * an argument holds 0.0.
 */
namespace valmebex
{
    public class DoubleHolder : java.lang.Object
    {
        private double _value;

        public virtual void setValue(double value)
        {
            _value = (double)value;
        }

        public DoubleHolder() { }

        public DoubleHolder(double value)
        {
            setValue((double)value);
        }

        public virtual double getValue()
        {
            return _value;
        }
    }
}
