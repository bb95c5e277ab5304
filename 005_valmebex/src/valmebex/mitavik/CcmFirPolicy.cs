/*
 * Defines enum-like FIR policy constants on java.lang.Enum, each carrying an assigned integer. The
 * static constructor builds Disabled and Negotiated, lists them in all and indexes them by value
 * in lookup. values, valueOf and getByAssignedValue search only those two.
 */
using System;
using java.util;

namespace valmebex.mitavik
{
    [Serializable]
    public sealed class CcmFirPolicy : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly CcmFirPolicy Always = new CcmFirPolicy("Always", 2, 3);
        public static readonly CcmFirPolicy Automatic = new CcmFirPolicy("Automatic", 3, 4);
        public static readonly CcmFirPolicy enabled = new CcmFirPolicy("enabled", 4, 5);
        private static readonly CcmFirPolicy disabled;
        private static readonly CcmFirPolicy negotiated;
        private static readonly CcmFirPolicy[] all;

        private readonly int value;

        private static readonly Map lookup;

        static CcmFirPolicy()
        {
            disabled = new CcmFirPolicy("Disabled", 0, 1);
            negotiated = new CcmFirPolicy("Negotiated", 1, 2);
            all = new CcmFirPolicy[] { disabled, negotiated };
            lookup = new HashMap();
            foreach (CcmFirPolicy type in all)
            {
                // Boxed Integer keys compare by value: Disabled goes under 1, Negotiated under 2.
                lookup.put(java.lang.Integer.valueOf(type.getAssignedValue()), type);
            }
        }

        private CcmFirPolicy(string name, int ordinal, int value)
            : base(name, ordinal)
        {
            // The value is kept apart from the ordinal: Disabled has ordinal 0 but value 1.
            this.value = value;
        }

        public static CcmFirPolicy Disabled
        {
            get { return disabled; }
        }

        public static CcmFirPolicy Negotiated
        {
            get { return negotiated; }
        }

        public int getAssignedValue()
        {
            return value;
        }

        public static CcmFirPolicy[] values()
        {
            // Returning a copy keeps callers from altering all.
            return (CcmFirPolicy[])all.Clone();
        }

        public static CcmFirPolicy valueOf(string name)
        {
            if (name == null)
            {
                throw new java.lang.NullPointerException("Name is null");
            }
            foreach (CcmFirPolicy type in all)
            {
                // The match is case-sensitive, so "disabled" finds nothing and throws below.
                if (type.name() == name)
                {
                    return type;
                }
            }
            throw new java.lang.IllegalArgumentException("No enum constant fm.mitavik.CcmFirPolicy." + name);
        }

        public static CcmFirPolicy getByAssignedValue(int value)
        {
            // HashMap.get returns null for a missing key: 2 gives Negotiated, 3 gives null.
            return (CcmFirPolicy)lookup.get(java.lang.Integer.valueOf(value));
        }
    }
}
