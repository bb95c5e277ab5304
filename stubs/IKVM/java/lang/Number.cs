// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Number.
namespace java.lang
{
    [global::System.Serializable]
    public abstract class Number : Object
    {
        public abstract int intValue();

        public abstract long longValue();

        public abstract float floatValue();

        public abstract double doubleValue();

        public virtual short shortValue()
        {
            return (short)intValue();
        }

        public virtual byte byteValue()
        {
            return (byte)intValue();
        }
    }
}
