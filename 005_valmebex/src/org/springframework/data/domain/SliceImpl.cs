/*
 * Represents one slice of query results: a content list, the Pageable that requested it, and a
 * flag saying whether another slice follows. The constructor stores the flag and the request,
 * while content handling, sorting and paging navigation come from Chunk. Most public members here
 * forward to the Chunk implementation without adding logic. map is the one operation that builds a
 * new SliceImpl, carrying the same request and flag over converted content. equals and hashCode
 * combine the flag with Chunk's own equality, and toString reports the slice number and the
 * runtime class of the first element.
 */
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
using java.util.function;
using java.util.stream;
using org.springframework.data.util;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace org.springframework.data.domain
{
    /// <summary>
    /// The Signature attribute records the generic form Chunk&lt;T&gt;, but the C# type itself is
    /// not generic, so nothing here checks element types in the content list.
    /// </summary>
    [Serializable]
    [Signature("<T:Ljava/lang/Object;>Lorg/springframework/data/domain/Chunk<TT;>;")]
    public class SliceImpl : Chunk
    {
        /// <summary>
        /// Version identifier for Java serialization; changing it makes previously serialized
        /// slices incompatible with this class.
        /// </summary>
        private const long serialVersionUID = 867755909294344406L;

        /// <summary>
        /// Main constructor. base(content, pageable) runs before the body, so Chunk's own handling
        /// of content and request happens before the flag is stored. The caller supplies hasNext,
        /// and nothing here checks it against the content size or the page size.
        /// </summary>
        [LineNumberTable(new byte[] {
        159, 131, 129, 67, 139, 104, 104
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Ljava/util/List<TT;>;Lorg/springframework/data/domain/Pageable;Z)V")]
        public SliceImpl(List content, Pageable pageable, bool hasNext) : base(content, pageable)
        {
            // The bool is turned into 0 or 1 and then compared with zero again, so the net effect
            // is that hasNextSlice equals hasNext.
            int local;
            if (hasNext)
                local = 1;
            else
                local = 0;

            var val = this;

            val.hasNextSlice = local != 0;
            // Keeps a separate copy of the request. map reads this field, while getPageable
            // returns whatever Chunk holds.
            this.pageable = pageable;
        }

        /// <summary>
        /// This member and the others marked Bridge | Synthetic return the Chunk result unchanged
        /// and contain no logic of their own.
        /// </summary>
        [LineNumberTable((ushort)30)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        public override List getContent()
        {
            return base.getContent();
        }

        [LineNumberTable((ushort)30)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        public override int getNumber()
        {
            return base.getNumber();
        }

        /// <summary>
        /// Produces a slice of converted elements with the same paging metadata, so converting
        /// entities to other objects keeps the slice navigable.
        /// </summary>
        [LineNumberTable((ushort)76)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("<U:Ljava/lang/Object;>(Ljava/util/function/Function<-TT;+TU;>;)Lorg/springframework/data/domain/Slice<TU;>;")]
        public override Slice map(Function converter)
        {
            // The converter is applied through getConvertedContent, which reaches Chunk's
            // conversion of the current content list.
            var content = getConvertedContent(converter);
            var pageable = this.pageable;
            var hasNext = hasNextSlice;
            // For example, a slice with hasNext true and request page 2, size 10, mapped to
            // another element type, still reports hasNext true and page 2; only the content
            // changes.
            return new SliceImpl(content, pageable, hasNext);
        }

        /// <summary>
        /// Constructor for content without paging. It passes Pageable.unpaged() and false, so a
        /// slice built this way always reports that no slice follows.
        /// </summary>
        [LineNumberTable(new byte[]
    {
        159, 128, 162, 112
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Ljava/util/List<TT;>;)V")]
        public SliceImpl(List content) : this(content, Pageable.unpaged(), false)
        {
        }

        /// <summary>
        /// Returns only the stored flag and never inspects content or the request, so an empty
        /// slice still reports true if it was constructed with true.
        /// </summary>
        [LineNumberTable(67)]
        public override bool hasNext()
        {
            return hasNextSlice;
        }

        /// <summary>
        /// Builds a short description from the slice number and the class of the first element.
        /// </summary>
        [LineNumberTable(new byte[] {
        159, 121, 130, 103, 136, 106, 179
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string toString()
        {
            var text = "UNKNOWN";
            var content = getContent();

            // Empty content leaves the text as "UNKNOWN". Only the first element is examined, so
            // with mixed element types the description names whichever class comes first.
            if (content.size() > 0)
            {
                text = java.lang.Object.instancehelper_getClass(content.get(0)).getName();
            }

            // For example, slice number 2 holding strings yields "Slice 2 containing
            // java.lang.String instances", because getName returns the fully qualified class name.
            return java.lang.String.format("Slice %d containing %s instances", new object[] { Integer.valueOf(getNumber()), text });
        }

        /// <summary>
        /// Two slices are equal only when their next-slice flags match and Chunk's equality also
        /// holds.
        /// </summary>
        [LineNumberTable(new byte[] {
        159, 117, 162, 101, 163, 105, 163, 136
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals([DynamicAnnotation(new object[]
        {
            (byte)64,
            "Lorg/springframework/lang/Nullable;"
        })] object obj)
        {
            if (this == obj)
                return true;

            // The is test rejects null, because null is not a SliceImpl. It accepts subclasses of
            // SliceImpl.
            if (!(obj is SliceImpl))
                return false;

            var that = (SliceImpl)obj;
            // The cheap flag comparison runs first. Slices with equal content but different flags
            // are unequal, and base.equals then applies whatever Chunk compares.
            return hasNextSlice == that.hasNextSlice && base.equals(obj);
        }

        /// <summary>
        /// Combines the flag and Chunk's hash, matching the two parts that equals compares, so
        /// equal slices give equal hashes.
        /// </summary>
        [LineNumberTable(new byte[]
    {
        159, 112, 162, 132, 115, 141
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            var num = 17;
            // Worked example: with the flag true and a base hash of 5, the result is 17 + 31 = 48,
            // then 48 + 31 * 5 = 203. With the flag false, it is 17 + 155 = 172. Large base hashes
            // wrap around in the default unchecked int arithmetic.
            num += 31 * (hasNextSlice ? 1 : 0);
            return num + 31 * base.hashCode();
        }

        [LineNumberTable((ushort)30)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        public override Iterator iterator()
        {
            return base.iterator();
        }

        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [LineNumberTable((ushort)30)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Sort getSort()
        {
            return base.getSort();
        }

        [LineNumberTable((ushort)30)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Pageable getPageable()
        {
            return base.getPageable();
        }

        [LineNumberTable((ushort)30)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool hasContent()
        {
            return base.hasContent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [LineNumberTable((ushort)30)]
        public override Pageable previousPageable()
        {
            return base.previousPageable();
        }

        [LineNumberTable((ushort)30)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Pageable nextPageable()
        {
            return base.nextPageable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [LineNumberTable((ushort)30)]
        public override bool isLast()
        {
            return base.isLast();
        }

        [LineNumberTable((ushort)30)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool isFirst()
        {
            return base.isFirst();
        }

        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort)30)]
        public override bool hasPrevious()
        {
            return base.hasPrevious();
        }

        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [LineNumberTable((ushort)30)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int getNumberOfElements()
        {
            return base.getNumberOfElements();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort)30)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        public override int getSize()
        {
            return base.getSize();
        }

        /// <summary>
        /// Returns map(converter) typed as Streamable, so a caller through this member receives a
        /// SliceImpl with the same flag and request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable((ushort)30)]
        public virtual Streamable __necb7ce032813dd9a3c7623da(Function converter)
        {
            return map(converter);
        }

        /// <summary>
        /// Deserialization constructor. It hands all restoring to Chunk's constructor, and the body
        /// sets neither field.
        /// </summary>
        [HideFromJava]
        protected SliceImpl(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Each public member from here on has a base-prefixed companion. The public member calls
        /// through a Chunk-typed reference, and the companion calls base directly.
        /// </summary>
        [NameSig("<accessstub>0|getConvertedContent", "(Ljava.util.function.Function;)Ljava.util.List;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        protected internal List getConvertedContent(Function A_1)
        {
            return ((Chunk)this).getConvertedContent(A_1);
        }

        /// <summary>
        /// Calls Chunk's conversion directly, bypassing anything declared on SliceImpl for the same
        /// name.
        /// </summary>
        [HideFromJava]
        protected internal List baseGetConvertedContent(Function a)
        {
            return base.getConvertedContent(a);
        }

        /// <summary>
        /// Gives each element of the content to the consumer, using Chunk's iteration.
        /// </summary>
        [NameSig("<accessstub>1|forEach", "(Ljava.util.function.Consumer;)V")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public void forEach(Consumer A_1)
        {
            ((Chunk)this).forEach(A_1);
        }

        [HideFromJava]
        protected internal void baseForEach(Consumer A_1)
        {
            base.forEach(A_1);
        }

        /// <summary>
        /// Returns a spliterator from Chunk's implementation, with no slice-specific behaviour
        /// added.
        /// </summary>
        [NameSig("<accessstub>2|spliterator", "()Ljava.util.Spliterator;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Spliterator spliterator()
        {
            return ((Chunk)this).spliterator();
        }

        [HideFromJava]
        protected internal Spliterator baseSpliterator()
        {
            return base.spliterator();
        }

        /// <summary>
        /// Java-visible get returning object, as declared by NameSig. It is distinct from the
        /// Stream-returning getStream further down.
        /// </summary>
        [NameSig("<accessstub>3|get", "()Ljava.lang.Object;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public object @get()
        {
            return ((Chunk)this).@get();
        }

        [HideFromJava]
        protected internal object baseGet()
        {
            return base.@get();
        }

        /// <summary>
        /// Streams the content through Chunk's implementation; the next-slice flag plays no part.
        /// </summary>
        [NameSig("<accessstub>4|stream", "()Ljava.util.stream.Stream;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Stream stream()
        {
            return ((Chunk)this).stream();
        }

        [HideFromJava]
        protected internal Stream baseStream()
        {
            return base.stream();
        }

        /// <summary>
        /// flatMap and filter return Streamable results from Chunk, not SliceImpl, so their results
        /// carry no paging metadata or next-slice flag.
        /// </summary>
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        [NameSig("<accessstub>5|flatMap", "(Ljava.util.function.Function;)Lorg.springframework.data.util.Streamable;")]
        public Streamable flatMap(Function A_1)
        {
            return ((Chunk)this).flatMap(A_1);
        }

        [HideFromJava]
        protected internal Streamable baseFlatMap(Function a)
        {
            return base.flatMap(a);
        }

        /// <summary>
        /// Filters content through Chunk's filter with the given predicate.
        /// </summary>
        [NameSig("<accessstub>6|filter", "(Ljava.util.function.Predicate;)Lorg.springframework.data.util.Streamable;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Streamable filter(Predicate A_1)
        {
            return ((Chunk)this).filter(A_1);
        }

        [HideFromJava]
        protected internal Streamable baseFilter(Predicate a)
        {
            return base.filter(a);
        }

        /// <summary>
        /// Reports emptiness through Chunk, independent of hasNextSlice, so isEmpty and hasNext can
        /// both be true.
        /// </summary>
        [NameSig("<accessstub>7|isEmpty", "()Z")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public bool isEmpty()
        {
            return ((Chunk)this).isEmpty();
        }

        [HideFromJava]
        protected internal bool baseIsEmpty()
        {
            return base.isEmpty();
        }

        /// <summary>
        /// The four and overloads are told apart by parameter type: Supplier, object array,
        /// Iterable or Streamable. Each forwards to the matching Chunk overload.
        /// </summary>
        [NameSig("<accessstub>8|and", "(Ljava.util.function.Supplier;)Lorg.springframework.data.util.Streamable;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Streamable and(Supplier A_1)
        {
            return ((Chunk)this).and(A_1);
        }

        [HideFromJava]
        protected internal Streamable baseAndSupplier(Supplier a)
        {
            return base.and(a);
        }

        /// <summary>
        /// Overload for an element array; it goes to Chunk's and(object[]).
        /// </summary>
        [NameSig("<accessstub>9|and", "([Ljava.lang.Object;)Lorg.springframework.data.util.Streamable;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Streamable and(object[] A_1)
        {
            return ((Chunk)this).and(A_1);
        }

        [HideFromJava]
        protected internal Streamable baseAndElements(object[] elements)
        {
            return base.and(elements);
        }

        /// <summary>
        /// Overload for any Iterable source; it goes to Chunk's and(Iterable).
        /// </summary>
        [NameSig("<accessstub>10|and", "(Ljava.lang.Iterable;)Lorg.springframework.data.util.Streamable;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Streamable and(Iterable A_1)
        {
            return ((Chunk)this).and(A_1);
        }

        [HideFromJava]
        protected internal Streamable baseAndIterable(Iterable elements)
        {
            return base.and(elements);
        }

        /// <summary>
        /// Overload for another Streamable; it goes to Chunk's and(Streamable).
        /// </summary>
        [NameSig("<accessstub>11|and", "(Lorg.springframework.data.util.Streamable;)Lorg.springframework.data.util.Streamable;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Streamable and(Streamable A_1)
        {
            return ((Chunk)this).and(A_1);
        }

        [HideFromJava]
        protected internal Streamable baseAndStreamable(Streamable other)
        {
            return base.and(other);
        }

        /// <summary>
        /// Collects the content into a List through Chunk.
        /// </summary>
        [NameSig("<accessstub>12|toList", "()Ljava.util.List;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public List toList()
        {
            return ((Chunk)this).toList();
        }

        [HideFromJava]
        protected internal List baseToList()
        {
            return base.toList();
        }

        /// <summary>
        /// Collects the content into a Set through Chunk, so duplicate elements may collapse
        /// according to that set's rules.
        /// </summary>
        [NameSig("<accessstub>13|toSet", "()Ljava.util.Set;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Set toSet()
        {
            return ((Chunk)this).toSet();
        }

        [HideFromJava]
        protected internal Set baseToSet()
        {
            return base.toSet();
        }

        /// <summary>
        /// Exposed to Java under the name get with a Stream result, as NameSig declares, next to
        /// the object-returning get above.
        /// </summary>
        [NameSig("<accessstub>14|get", "()Ljava.util.stream.Stream;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Stream getStream()
        {
            return ((Chunk)this).@get();
        }

        [HideFromJava]
        protected internal Stream baseGetStream()
        {
            return base.@get();
        }

        /// <summary>
        /// Both this member and previousOrFirstPageable delegate to Chunk; SliceImpl adds no
        /// navigation rules of its own.
        /// </summary>
        [NameSig("<accessstub>15|nextOrLastPageable", "()Lorg.springframework.data.domain.Pageable;")]
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        public Pageable nextOrLastPageable()
        {
            return ((Chunk)this).nextOrLastPageable();
        }

        [HideFromJava]
        protected internal Pageable baseNextOrLastPageable()
        {
            return base.nextOrLastPageable();
        }

        /// <summary>
        /// Returns Chunk's choice between the previous request and the first request.
        /// </summary>
        [HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
        [NameSig("<accessstub>16|previousOrFirstPageable", "()Lorg.springframework.data.domain.Pageable;")]
        public Pageable previousOrFirstPageable()
        {
            return ((Chunk)this).previousOrFirstPageable();
        }

        [HideFromJava]
        protected internal Pageable basePreviousOrFirstPageable()
        {
            return base.previousOrFirstPageable();
        }

        /// <summary>
        /// Set once in the main constructor. It drives hasNext, equals and hashCode, and map copies
        /// it into every mapped slice.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private bool hasNextSlice;

        /// <summary>
        /// Set alongside the Chunk request in the main constructor; within this class, only map
        /// reads it.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private Pageable pageable;
    }
}
