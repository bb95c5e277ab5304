/*
 * HashMap that Java code sees as a map from String to Double through its Signature attribute. The
 * hidden protected constructor lets .NET serialization rebuild it.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.util;

namespace valmebex
{
    [Serializable]
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Double;>;")]
    public class DoubleMap : HashMap
    {
        private const long serialVersionUID = 1L;

        public DoubleMap() { }

        [HideFromJava]
        protected DoubleMap(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
