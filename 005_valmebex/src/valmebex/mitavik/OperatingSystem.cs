/*
 * Defines a fixed set of operating-system constants on top of java.lang.Enum; each carries a name,
 * a zero-based ordinal and a separate assigned integer. The static constructor creates all eight
 * constants, stores them in declaration order and then indexes them by assigned value. Callers can
 * convert in both directions: getAssignedValue gives the number, getByAssignedValue turns a number
 * back into a constant, and valueOf resolves a constant from its name.
 */
using System;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// The operating system that an instance is running on.
    /// </summary>
    [Serializable]
    public sealed class OperatingSystem : java.lang.Enum
    {
        private static OperatingSystem _unknown;
        private static OperatingSystem _windows;
        private static OperatingSystem _android;
        private static OperatingSystem _macOS;
        private static OperatingSystem _iOS;
        private static OperatingSystem _linux;
        private static OperatingSystem _tvOS;
        private static OperatingSystem _watchOS;
        /// <summary>
        /// Assigned integer, separate from the ordinal; for every constant it is ordinal plus one,
        /// so Unknown is 1 and WatchOS is 8.
        /// </summary>
        private readonly int value;
        /// <summary>
        /// Maps boxed assigned values to constants; filled once in the static constructor and only
        /// read afterwards.
        /// </summary>
        private static Map lookup;
        /// <summary>
        /// Constants in ordinal order; values() hands out copies, so callers cannot change this
        /// shared array.
        /// </summary>
        private static OperatingSystem[] _values;

        /// <summary>
        /// Private, so the eight constants made in the static constructor are the only instances;
        /// name and ordinal go to the base enum.
        /// </summary>
        private OperatingSystem(string name, int ordinal, int value)
 : base(name, ordinal)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        public static OperatingSystem[] values()
        {
            // Cloning gives each caller its own array, so reordering or overwriting the result
            // leaves the shared set intact.
            return (OperatingSystem[])OperatingSystem._values.Clone();
        }

        public static OperatingSystem valueOf(string name)
        {
            // Matches by the exact name passed to the constructor, such as "MacOS" or "IOS";
            // java.lang.Enum.valueOf throws for a name that matches no constant.
            return (OperatingSystem)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<OperatingSystem>.Value, name);
        }

        public static OperatingSystem getByAssignedValue(int value)
        {
            // Boxes the number to match the map's keys; a number with no constant, such as 0 or 9,
            // gives null rather than Unknown.
            return (OperatingSystem)OperatingSystem.lookup.get(Integer.valueOf(value));
        }

        static OperatingSystem()
        {
            // Ordinals run 0 to 7 in the same order as the _values array below; the third argument
            // is the assigned value.
            OperatingSystem._unknown = new OperatingSystem("Unknown", 0, 1);
            OperatingSystem._windows = new OperatingSystem("Windows", 1, 2);
            OperatingSystem._android = new OperatingSystem("Android", 2, 3);
            OperatingSystem._macOS = new OperatingSystem("MacOS", 3, 4);
            OperatingSystem._iOS = new OperatingSystem("IOS", 4, 5);
            OperatingSystem._linux = new OperatingSystem("Linux", 5, 6);
            OperatingSystem._tvOS = new OperatingSystem("TvOS", 6, 7);
            OperatingSystem._watchOS = new OperatingSystem("WatchOS", 7, 8);
            OperatingSystem._values = new OperatingSystem[] { OperatingSystem._unknown, OperatingSystem._windows, OperatingSystem._android, OperatingSystem._macOS, OperatingSystem._iOS, OperatingSystem._linux, OperatingSystem._tvOS, OperatingSystem._watchOS };
            // The map is built only after every constant exists, so each of the eight assigned
            // values gets an entry.
            OperatingSystem.lookup = new HashMap();
            var iterator = EnumSet.allOf(ikvm.@internal.ClassLiteral<OperatingSystem>.Value).iterator();
            while (iterator.hasNext())
            {
                var operatingSystem = (OperatingSystem)iterator.next();
                OperatingSystem.lookup.put(Integer.valueOf(operatingSystem.getAssignedValue()), operatingSystem);
            }
        }

        /// <summary>
        /// Unknown.
        /// </summary>
        public static OperatingSystem Unknown
        {
            get { return OperatingSystem._unknown; }
        }

        /// <summary>
        /// Windows.
        /// </summary>
        public static OperatingSystem Windows
        {
            get { return OperatingSystem._windows; }
        }

        /// <summary>
        /// Android.
        /// </summary>
        public static OperatingSystem Android
        {
            get { return OperatingSystem._android; }
        }

        /// <summary>
        /// MacOS.
        /// </summary>
        public static OperatingSystem MacOS
        {
            get { return OperatingSystem._macOS; }
        }

        /// <summary>
        /// iOS.
        /// </summary>
        public static OperatingSystem IOS
        {
            get { return OperatingSystem._iOS; }
        }

        /// <summary>
        /// Linux.
        /// </summary>
        public static OperatingSystem Linux
        {
            get { return OperatingSystem._linux; }
        }

        /// <summary>
        /// tvOS.
        /// </summary>
        public static OperatingSystem TvOS
        {
            get { return OperatingSystem._tvOS; }
        }

        /// <summary>
        /// WatchOS.
        /// </summary>
        public static OperatingSystem WatchOS
        {
            get { return OperatingSystem._watchOS; }
        }
    }
}
