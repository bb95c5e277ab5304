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
    /// A HashMap whose Signature attribute declares String keys and Byte values. It adds only the
    /// constructors needed to create it and to rebuild it through .NET serialization.
    /// </summary>
    [Serializable]
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Byte;>;")]
    public class ByteMap : java.util.HashMap
    {
        private const long serialVersionUID = 1L;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(6)]
        public ByteMap()
        {
        }

        [HideFromJava]
        protected ByteMap(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
