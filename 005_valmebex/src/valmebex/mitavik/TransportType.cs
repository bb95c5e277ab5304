/*
 * Defines eight transport kinds as a Java-style enum, each carrying an ordinal and a separate
 * assigned value one higher than it. The static constructor builds every constant, gathers them in
 * allValues, and then indexes them by assigned value in lookup, so the array must exist before the
 * loop runs. getByAssignedValue reads that map, and values() hands out a copy of the array.
 */
namespace valmebex.mitavik
{
    internal sealed class TransportType : java.lang.Enum
    {
        public static readonly TransportType Gatherer;
        public static readonly TransportType IceTransport;
        public static readonly TransportType DtlsTransport;
        public static readonly TransportType SctpTransport;
        public static readonly TransportType ReliableDataTransport;
        public static readonly TransportType SrtpTransport;
        public static readonly TransportType Unset;
        public static readonly TransportType MediaTransport;
        /// <summary>
        /// The externally assigned number, distinct from the ordinal passed to the base:
        /// IceTransport has ordinal 1 and value 2.
        /// </summary>
        private readonly int value;
        private static readonly java.util.Map lookup;
        private static readonly TransportType[] allValues;

        private TransportType(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        public static TransportType[] values()
        {
            // Returns a clone so callers cannot reorder or replace entries in the shared array.
            return (TransportType[])allValues.Clone();
        }

        public static TransportType valueOf(string name)
        {
            return (TransportType)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<TransportType>.Value, name);
        }

        public static TransportType getByAssignedValue(int value)
        {
            // Looks up by assigned value, not ordinal: 2 yields IceTransport, while 0 or 9 has no
            // entry and yields null.
            return (TransportType)lookup.get(java.lang.Integer.valueOf(value));
        }

        static TransportType()
        {
            Gatherer = new TransportType("Gatherer", 0, 1);
            IceTransport = new TransportType("IceTransport", 1, 2);
            DtlsTransport = new TransportType("DtlsTransport", 2, 3);
            SctpTransport = new TransportType("SctpTransport", 3, 4);
            ReliableDataTransport = new TransportType("ReliableDataTransport", 4, 5);
            SrtpTransport = new TransportType("SrtpTransport", 5, 6);
            Unset = new TransportType("Unset", 6, 7);
            MediaTransport = new TransportType("MediaTransport", 7, 8);
            allValues = new TransportType[] { Gatherer, IceTransport, DtlsTransport, SctpTransport, ReliableDataTransport, SrtpTransport, Unset, MediaTransport };
            lookup = new java.util.HashMap();
            foreach (TransportType val in allValues)
            {
                lookup.put(java.lang.Integer.valueOf(val.getAssignedValue()), val);
            }
        }
    }
}
