// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.EnumSet (a set of the constants of one enum, in ordinal order).
namespace java.util
{
    public class EnumSet : AbstractSet, java.lang.Cloneable
    {
        private readonly global::System.Collections.Generic.SortedDictionary<int, java.lang.Enum> elements =
            new global::System.Collections.Generic.SortedDictionary<int, java.lang.Enum>();

        private readonly java.lang.Class elementType;

        private EnumSet(java.lang.Class elementType)
        {
            this.elementType = elementType;
        }

        /// <summary>Every constant of elementType, read through the enum's values().</summary>
        public static EnumSet allOf(java.lang.Class elementType)
        {
            EnumSet set = new EnumSet(elementType);
            global::System.Reflection.MethodInfo values = elementType.getType().GetMethod("values",
                global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static,
                null, global::System.Type.EmptyTypes, null);
            if (values == null)
            {
                throw new java.lang.ClassCastException(elementType.getName() + " is not an enum");
            }
            foreach (object o in (global::System.Array)values.Invoke(null, null))
            {
                set.add(o);
            }
            return set;
        }

        public static EnumSet noneOf(java.lang.Class elementType) => new EnumSet(elementType);

        public override Iterator iterator()
        {
            ArrayList snapshot = new ArrayList();
            foreach (java.lang.Enum e in elements.Values)
            {
                snapshot.add(e);
            }
            return snapshot.iterator();
        }

        public override int size() => elements.Count;

        public override bool contains(object o) => o is java.lang.Enum e && elements.TryGetValue(e.ordinal(), out java.lang.Enum found) && ReferenceEquals(found, e);

        public override bool add(object o)
        {
            java.lang.Enum e = (java.lang.Enum)o;
            if (e == null)
            {
                throw new java.lang.NullPointerException();
            }
            if (!elementType.isInstance(e))
            {
                throw new java.lang.ClassCastException(e.GetType() + " != " + elementType.getName());
            }
            if (elements.ContainsKey(e.ordinal()))
            {
                return false;
            }
            elements[e.ordinal()] = e;
            return true;
        }

        public override bool remove(object o) => contains(o) && elements.Remove(((java.lang.Enum)o).ordinal());

        public override void clear() => elements.Clear();

        public virtual object clone()
        {
            EnumSet copy = new EnumSet(elementType);
            foreach (global::System.Collections.Generic.KeyValuePair<int, java.lang.Enum> entry in elements)
            {
                copy.elements[entry.Key] = entry.Value;
            }
            return copy;
        }
    }
}
