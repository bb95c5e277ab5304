/*
 * Defines trickle ICE policies as a Java-style enum whose constants pair an ordinal with an
 * assigned value one higher. The static constructor creates the three core constants, stores them
 * in allValues and indexes them by assigned value in lookup. values() and getByAssignedValue read
 * from those two structures, and public properties expose the internally named core fields.
 */
namespace valmebex.mitavik
{
    public sealed class TrickleIcePolicy : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly TrickleIcePolicy Session = new TrickleIcePolicy("Session", 3, 4);
        public static readonly TrickleIcePolicy SessionReflexive = new TrickleIcePolicy("SessionReflexive", 4, 5);
        internal static readonly TrickleIcePolicy notSupported;
        internal static readonly TrickleIcePolicy fullTrickle;
        internal static readonly TrickleIcePolicy halfTrickle;
        /// <summary>
        /// Assigned number kept separate from the ordinal; for example FullTrickle has ordinal 1
        /// and value 2.
        /// </summary>
        private readonly int value;
        private static readonly java.util.Map lookup;
        private static readonly TrickleIcePolicy[] allValues;

        private TrickleIcePolicy(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        public static TrickleIcePolicy[] values()
        {
            return (TrickleIcePolicy[])allValues.Clone();
        }

        /// <summary>
        /// Matches against the name string given to the constructor, such as "FullTrickle", not the
        /// field name fullTrickle.
        /// </summary>
        public static TrickleIcePolicy valueOf(string name)
        {
            return (TrickleIcePolicy)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<TrickleIcePolicy>.Value, name);
        }

        public static TrickleIcePolicy getByAssignedValue(int value)
        {
            // Keyed by assigned value: 3 gives HalfTrickle, and a value with no entry gives null.
            return (TrickleIcePolicy)lookup.get(java.lang.Integer.valueOf(value));
        }

        static TrickleIcePolicy()
        {
            notSupported = new TrickleIcePolicy("NotSupported", 0, 1);
            fullTrickle = new TrickleIcePolicy("FullTrickle", 1, 2);
            halfTrickle = new TrickleIcePolicy("HalfTrickle", 2, 3);
            allValues = new TrickleIcePolicy[] { notSupported, fullTrickle, halfTrickle };
            lookup = new java.util.HashMap();
            foreach (TrickleIcePolicy val in allValues)
            {
                lookup.put(java.lang.Integer.valueOf(val.getAssignedValue()), val);
            }
        }

        /// <summary>
        /// Read-only accessor over the internal field, giving callers the PascalCase name.
        /// </summary>
        public static TrickleIcePolicy NotSupported
        {
            get { return notSupported; }
        }

        public static TrickleIcePolicy FullTrickle
        {
            get { return fullTrickle; }
        }

        public static TrickleIcePolicy HalfTrickle
        {
            get { return halfTrickle; }
        }
    }
}
