// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Enum (base of Java enum classes).
using System.Reflection;

namespace java.lang
{
    [global::System.Serializable]
    public abstract class Enum : Object, Comparable
    {
        private readonly string enumName;
        private readonly int enumOrdinal;

        protected Enum(string name, int ordinal)
        {
            enumName = name;
            enumOrdinal = ordinal;
        }

        public string name() => enumName;

        public int ordinal() => enumOrdinal;

        public override string toString() => enumName;

        public sealed override bool equals(object other) => ReferenceEquals(this, other);

        public sealed override int hashCode() => base.hashCode();

        public int compareTo(object o)
        {
            Enum other = (Enum)o;
            if (other.GetType() != GetType())
            {
                throw new ClassCastException();
            }
            return enumOrdinal - other.enumOrdinal;
        }

        public Class getDeclaringClass() => Class.from(GetType());

        /// <summary>The constant of enumType named name, looked up through the enum's values().</summary>
        public static Enum valueOf(Class enumType, string name)
        {
            if (name == null)
            {
                throw new NullPointerException("Name is null");
            }
            MethodInfo values = enumType.getType().GetMethod("values", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, global::System.Type.EmptyTypes, null);
            if (values != null)
            {
                foreach (object o in (global::System.Array)values.Invoke(null, null))
                {
                    if (o is Enum e && e.enumName == name)
                    {
                        return e;
                    }
                }
            }
            throw new IllegalArgumentException("No enum constant " + enumType.getCanonicalName() + "." + name);
        }
    }
}
