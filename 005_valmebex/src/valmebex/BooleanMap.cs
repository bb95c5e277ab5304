using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.io;
using java.util;

namespace valmebex
{
    /// <summary>
    /// A HashMap whose Signature attribute declares String keys and Boolean values. It adds no
    /// behaviour except the constructors the map needs to be created and deserialized.
    /// </summary>
    [Serializable]
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Boolean;>;")]
    public class BooleanMap : java.util.HashMap
    {
        private const long serialVersionUID = 1L;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(6)]
        public BooleanMap()
        {
        }

        /// <summary>
        /// Needed by .NET serialization to rebuild the map from SerializationInfo. The base HashMap
        /// does the work.
        /// </summary>
        [HideFromJava]
        protected BooleanMap(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
