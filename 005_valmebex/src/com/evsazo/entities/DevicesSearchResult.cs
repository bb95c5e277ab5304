/*
 * Carries the outcome of a device search: a list of Device documents and a separate untyped meta
 * list. The class only stores and returns these references, without reading or checking them. Both
 * are null after the parameterless constructor.
 */
namespace com.evsazo.entities
{
    using global::java.lang;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.util;

    public class DevicesSearchResult : Object
    {
        [Signature("Ljava/util/List<Lcom/evsazo/entities/Device;>;")]
        internal global::java.util.List docs;
        /// <summary>
        /// No element type is declared for this list, so readers must cast its elements to whatever
        /// the producer put there.
        /// </summary>
        internal global::java.util.ArrayList meta;

        [LineNumberTable(12)]
        public virtual global::java.util.ArrayList getMeta()
        {
            return this.meta;
        }

        [LineNumberTable(new byte[] { 159, 138, 66, 104 })]
        public virtual void setMeta(global::java.util.ArrayList meta)
        {
            this.meta = meta;
        }

        [LineNumberTable(20)]
        [Signature("()Ljava/util/List<Lcom/evsazo/entities/Device;>;")]
        public virtual global::java.util.List getDocs()
        {
            return this.docs;
        }

        [Signature("(Ljava/util/List<Lcom/evsazo/entities/Device;>;)V")]
        [LineNumberTable(new byte[] { 159, 136, 66, 104 })]
        public virtual void setDocs(global::java.util.List docs)
        {
            this.docs = docs;
        }

        [LineNumberTable(new byte[] { 159, 135, 98, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DevicesSearchResult()
        {
        }
    }
}
