/*
 * Models the Media Stream Identifier Semantic tokens as a Java-style enum whose only instance is
 * WMS. The static constructor creates WMS with name "Wms", ordinal 0 and assigned value 1, then
 * fills the array behind values() and a map from assigned value to token. Lookups by name
 * (valueOf) and by assigned value (getByAssignedValue) both read state set up once by that
 * constructor.
 */
using System;

namespace valmebex.mitavik.sdp
{
    // Summary:
    //     Defines constants for distinguishing supported Media Stream Identifier Semantic attribute
    //     tokens.
    [Serializable]
    public sealed class MediaStreamIdSemanticToken : java.lang.Enum
    {
        private MediaStreamIdSemanticToken(string str, int i, int value)
            : base(str, i)
        {
            this.value = value;
        }

        internal static valmebex.mitavik.sdp.MediaStreamIdSemanticToken WMS;
        private int value;
        private static java.util.Map lookup;
        private static valmebex.mitavik.sdp.MediaStreamIdSemanticToken[] ENUM_ARRAY;

        /// <summary>Gets all tokens.</summary>
        public static valmebex.mitavik.sdp.MediaStreamIdSemanticToken[] values()
        {
            // Returns a copy, so a caller changing the returned array leaves the shared ENUM_ARRAY
            // intact.
            return (valmebex.mitavik.sdp.MediaStreamIdSemanticToken[])ENUM_ARRAY.Clone();
        }

        /// <summary>Gets the token with the given name.</summary>
        public static valmebex.mitavik.sdp.MediaStreamIdSemanticToken valueOf(string name)
        {
            // Matches the name given to the constructor, so "Wms" finds WMS; Java's Enum.valueOf
            // throws IllegalArgumentException when no constant has that name.
            return (valmebex.mitavik.sdp.MediaStreamIdSemanticToken)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.sdp.MediaStreamIdSemanticToken>.Value, name);
        }

        /// <summary>Gets the token with the given assigned value.</summary>
        public static valmebex.mitavik.sdp.MediaStreamIdSemanticToken getByAssignedValue(int value)
        {
            // Boxes the int to match the map's Integer keys; for example 1 returns WMS, while a
            // value with no entry gives null.
            return (valmebex.mitavik.sdp.MediaStreamIdSemanticToken)lookup.get(java.lang.Integer.valueOf(value));
        }

        /// <summary>Gets the assigned value of the token.</summary>
        public int getAssignedValue()
        {
            return value;
        }

        /// <summary>Gets the WMS token.</summary>
        public static valmebex.mitavik.sdp.MediaStreamIdSemanticToken Wms
        {
            get
            {
                return WMS;
            }
        }

        static MediaStreamIdSemanticToken()
        {
            WMS = new valmebex.mitavik.sdp.MediaStreamIdSemanticToken("Wms", 0, 1);
            ENUM_ARRAY = new valmebex.mitavik.sdp.MediaStreamIdSemanticToken[] { WMS };
            lookup = new java.util.HashMap();
            // Walks every constant so each assigned value gets a map entry; here that is the
            // single pair 1 to WMS.
            var enumerator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.sdp.MediaStreamIdSemanticToken>.Value).iterator();
            while (enumerator.hasNext())
            {
                var enumerated = (valmebex.mitavik.sdp.MediaStreamIdSemanticToken)enumerator.next();
                lookup.put(java.lang.Integer.valueOf(enumerated.getAssignedValue()), enumerated);
            }
        }
    }
}
